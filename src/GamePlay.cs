using UnityEngine;

public class GamePlay : MonoBehaviour {

    public GameObject PausePanel;

    public void PausedGamePlayUI()
    {
        PausePanel.SetActive(true);
    }

    public void ResumeGamePlayUI()
    {
        PausePanel.SetActive(false);
    }
}
