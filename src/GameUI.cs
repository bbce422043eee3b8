/*
 * Runs the in-game menu actions: pause, resume, restart, return to the main menu, and level
 * loading. Pausing sets the shared GameObjective.PausedGamePlay flag, disables the
 * GameController's GameObjective, mutes audio and hides the radar canvas. Resuming undoes each of
 * these and restores the saved volume. Start must run first, since it finds the tagged object
 * whose GamePlay component swaps the pause UI. Some level loads switch scenes directly; others run
 * a coroutine that drives a loading bar from async progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using AppAdvisory.Ads;
using UnityEngine.UI;
using System;

public class GameUI : MonoBehaviour {

    GameObject pausedBtn;
    /// <summary>
    /// Holds the current scene load, whose progress LevelCoroutine reads each frame to fill the
    /// bar.
    /// </summary>
    AsyncOperation async;
    // Use this for initialization
    void Start()
    {
        GameObjective.PausedGamePlay = false;
        pausedBtn = GameObject.FindGameObjectWithTag("PausedUI");
    }

    public void PausedGame()
    {
        Singleton<AdsManager>.instance.ShowInterstitial();
        GameObjective.PausedGamePlay = true;
        pausedBtn.GetComponent<GamePlay>().PausedGamePlayUI();
        GameObject.Find("GameController").GetComponent<GameObjective>().enabled = false;
        // Volume 0 silences the AudioListener globally; ResumeGame sets it again.
        AudioListener.volume = 0;
        GameObject.Find("Radar").GetComponent<Canvas>().enabled = false;
    }

    public void ResumeGame()
    {
        GameObjective.PausedGamePlay = false;
        pausedBtn.GetComponent<GamePlay>().ResumeGamePlayUI();  
        GameObject.Find("GameController").GetComponent<GameObjective>().enabled = true;
        GameObject.Find("Radar").GetComponent<Canvas>().enabled = true;
        // With no saved SoundValue the read gives an empty string, so volume is 1; otherwise the
        // stored text, such as "0.5", is parsed into the volume.
        if (PlayerPrefs.GetString("SoundValue").Equals(string.Empty))
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = float.Parse(PlayerPrefs.GetString("SoundValue"));
        }

    }

    //Restart Game

    public void RestartGame()
    {
        // GameObjective's static state outlives scene loads, so it is reset before the reload.
        GameObjective.ResetStaticVariable();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    //Return To Main Menu
    public void ReturnToMenu()
    {
        GameObjective.ResetStaticVariable();
        SceneManager.LoadScene("MMenu");
    }

    /////Load Next Level
    public void LoadNextLevel()
    {

        GameObject.Find("LoadingCanvas").GetComponent<Canvas>().enabled = true;
        GameObject.Find("LoadingCanvas").GetComponent<CanvasScaler>().enabled = true;
        GameEnvironment.Instance.SceneManager.LoadNextLevel();
        StartCoroutine(LevelCoroutine());
        // StartCoroutine runs LevelCoroutine up to its first yield at once, so the async load has
        // begun before the statics are reset.
        GameObjective.ResetStaticVariable();
    }

    public void LoadLevel(string levelName)
    {
        Singleton<AdsManager>.instance.ShowInterstitial();
        SceneManager.LoadScene(levelName);
    }

    public void LoadLastLevel()
    {
        StartCoroutine(LevelCoroutine());
    }

    IEnumerator LevelCoroutine()
    {
        Image loadingBar = GameObject.Find("LoadingImage").GetComponent<Image>();
        string nextLevel = GameEnvironment.Instance.SceneManager.GetNextLevelAfter(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
        print(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
        SMLevelStatus status = GameEnvironment.Instance.SceneManager.LevelProgress.GetLevelStatus(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
        // In SnowLand, a current level already Visited or Done leads to MMenu; any other status,
        // and every other scene, loads CurrentLevelId.
        if (SceneManager.GetActiveScene().name == "SnowLand")
        {
            if (status == SMLevelStatus.Visited || status == SMLevelStatus.Done)
            {
                async = SceneManager.LoadSceneAsync("MMenu");
                
            }
            else
            {
                async = SceneManager.LoadSceneAsync(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
                
            }
        }
        else
        {
            async = SceneManager.LoadSceneAsync(GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
      
        }

        while (!async.isDone)
        {
            // Progress halts at 0.9 until the scene activates, so 0.45 fills half the bar and 0.9
            // fills it completely.
            loadingBar.fillAmount = async.progress / 0.9f;
            RectTransform rectTransform = loadingBar.GetComponent<RectTransform>();
            rectTransform.Rotate(new Vector3(0, 0, 45));
            yield return null;
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }
    
    public void MoveToNextLevel(string levelNumber)
    {
        SceneManager.LoadScene(levelNumber);
    }
   
}
