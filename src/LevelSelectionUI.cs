/*
 * Drives the level-select screen by starting either the first level or the clicked one. Each load
 * hides the background and back button and shows the loading panel. It then fills a spinning bar
 * from the asynchronous load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelectionUI : MonoBehaviour {

    public GameObject LoadingScene;
    public Image LoadingBar;
    public int zRoation;


    //On First Launch
    public void LoadFirstLevel()
    {
        GameEnvironment.Instance.SceneManager.LoadFirstLevel();
        // CurrentLevelId is read after LoadFirstLevel has run, so the scene loaded is whatever
        // that call left as current.
        StartCoroutine(LevelCoroutine(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId));
    }

    public void LoadNextLevel()
    {
        // Must be called from a UI button click: the selected object's name is used as the scene
        // name for both the coroutine and SceneManager.LoadLevel.
        StartCoroutine(LevelCoroutine(EventSystem.current.currentSelectedGameObject.name));
        
        GameEnvironment.Instance.SceneManager.LoadLevel(EventSystem.current.currentSelectedGameObject.name);

    }

    public void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }


    IEnumerator LevelCoroutine(string levelName)
    {
        GameObject.Find("BG").SetActive(false);
        GameObject.Find("BackBtn").SetActive(false);
        LoadingScene.SetActive(true);
        AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
        while (!async.isDone)
        {
            // Progress halts at 0.9 until activation; for example, 0.45 fills half the bar.
            LoadingBar.fillAmount = async.progress / 0.9f;
            RectTransform rectTransform = LoadingBar.GetComponent<RectTransform>();
            rectTransform.Rotate(new Vector3(0, 0, 45));
            yield return null;

        }

    }
}
