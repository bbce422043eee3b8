using UnityEngine;
using UnityEngine.UI;

public class LevelProgressStatus : MonoBehaviour {

    string[] levelName;
    
    int index;
    public GameObject[] levelButtons ;
	// Use this for initialization
	void Start () {

        // Sized from the inspector array, so levelButtons needs at least as many entries as there
        // are levels.
        levelName = new string[levelButtons.Length];

        for (int element = 0; element < GameEnvironment.Instance.SceneManager.Levels.Length; element++)
        {
            // Buttons line up with levels by index, so button order must match level order.
            SMLevelStatus level = GameEnvironment.Instance.SceneManager.LevelProgress.GetLevelStatus(GameEnvironment.Instance.SceneManager.Levels[element]);

            if (level == SMLevelStatus.Locked)
            {
                levelButtons[element].GetComponent<Button>().interactable = false;
            }

            else if (level == SMLevelStatus.Open || level == SMLevelStatus.Visited  || level == SMLevelStatus.Done)
            {
                levelButtons[element].GetComponentInChildren<Button>().interactable = true;
            }
            
        }
	}
	
}
