/*
 * Shows the loading panel and loads build-index scene 1 asynchronously, filling LoadingBar from
 * the load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {

    public GameObject LoadingScene;
    public Image LoadingBar;
    public int zRoation;

    public void LoadLevel()
    {
        StartCoroutine(LevelCoroutine());
    }

    IEnumerator LevelCoroutine()
    {
        LoadingScene.SetActive(true);
        AsyncOperation async = Application.LoadLevelAsync(1);
        while (!async.isDone)
        {
            // Progress halts at 0.9 until activation, so dividing by 0.9 maps that point to a full
            // bar.
            LoadingBar.fillAmount = async.progress / 0.9f;
            RectTransform rectTransform = LoadingBar.GetComponent<RectTransform>();
            rectTransform.Rotate(new Vector3(0,0,45));
            yield return null;

        }
            
    }
	 // Update is called once per frame
	void Update () {
        // This spin by zRoation runs every frame, on top of the 45-degree step the coroutine adds
        // while loading.
        RectTransform rectTransform = LoadingBar.GetComponent<RectTransform>();
        rectTransform.Rotate(new Vector3(0, 0, zRoation));

    }
}
