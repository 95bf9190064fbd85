/*
 * Runs a menu screen: on start it requests a top banner from the shared AdsManager and resets time
 * scale, and each frame Escape opens the quit panel, hides settings and mutes every AudioSource
 * when both sound and music prefs are "True". LoadScene stores the chosen scene name under
 * "scene", loads "Inventory" and shows an interstitial after a short delay unless "AdsRemoved" is
 * nonzero. No undoes the mute and shows an ad. ShowRewardedAd prefers Unity Ads and otherwise
 * falls back to AdsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
    public GameObject escape;
    public GameObject setting;
    public GameObject chekConnection;

    void Start()
    {
        AdsManager.Instance.ShowApplovinBannerTop();

        // Reset to 1 because ShowAds waits in scaled time, so a menu left at timeScale 0 would
        // never reach the ad call.
        Time.timeScale = 1;
    }

    public void LargeBanner()
    {
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }
    }
    public void SmallBanner()
    {
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }
    }

    void FixedUpdate()
    {
        
        
    }
  
    void Update()
    {
        // GetKey stays true while the key is held, so this block repeats every held frame; setting
        // the same panel states and mute flags again changes nothing.
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Escape))
        {
            escape.gameObject.SetActive(true);
            setting.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True" && PlayerPrefs.GetString("MusicOn") == "True")
            {
                AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
                foreach (AudioSource audioS in allAudioSources)
                {
                    audioS.mute = true;
                }
            }
        }
    }
    public void LoadScene(string scene)
    {
        StartCoroutine(ShowAds());
        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(0.05f);
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
            AdsManager.Instance.ShowUnityApplovin();
        }
    }
    public void yes()
    {
        Application.Quit();
    }
   
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void ConnetGoglay()
    {
    }

    public void ShowAcheievementUI()
    {
    }
    public void ShowLeaderboadUI()
    {
        PostScoreTOLeaderboard();
    }

    public void PostScoreTOLeaderboard()
    {
    }
    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hunter.safari.africa.hunting");
    }
    public void No()
    {
        // Uses the same condition as the Escape mute, so audio is unmuted only under the prefs
        // that muted it.
        if (PlayerPrefs.GetString("SoundOn") == "True" && PlayerPrefs.GetString("MusicOn") == "True")
        {
            AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
            foreach (AudioSource audioS in allAudioSources)
            {
                audioS.mute = false;
            }
        }
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult fires only for Unity Ads; the AdsManager fallback grants nothing
            // here.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            AdsManager.Instance.ShowApLovinRewardedVideo();
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a finished ad adds 200; Skipped and Failed just log.
                ScoreManager.Instance.AddScore(200);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
