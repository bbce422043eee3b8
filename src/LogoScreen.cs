/*
 * On start, shows the banner and video ads, then after three seconds loads the scene named in
 * levelName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppAdvisory.Ads;


public class LogoScreen : MonoBehaviour {

    public string levelName;

    // Use this for initialization
    void Start()
    {
        Singleton<AdsManager>.instance.ShowBanner();
        Singleton<AdsManager>.instance.ShowVideoAds();
        Invoke("LoadSplashScreen", 3.0f);
    }

    void LoadSplashScreen()
    {
        SceneManager.LoadScene(levelName);

    }
}
