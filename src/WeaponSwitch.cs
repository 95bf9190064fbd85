/*
 * Runs a selection screen that cycles through weapon objects, shows each one's price or ownership,
 * and lets the player buy one, pick one and start a level. Switch activates only the chosen object
 * after a delay, while Update aims the orbit camera and swaps the buy and play controls every
 * frame. Ownership is stored per index as "currentWeapon" plus the index, while the plain
 * "currentWeapon" key holds the index that Play picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class WeaponSwitch : MonoBehaviour
{

    public GameObject[] weapon;
    public CamerOrbit cameraOrbit;

    /// <summary>
    /// Indexes both weapon and prices, so prices needs at least as many entries as weapon.
    /// </summary>
    public int current;

    public int ancientCurrent;
    int total;

    public GameObject nextBtn;
    public GameObject preBtn;

    public GameObject playButton;
    public GameObject lockButton;

    public int[] prices;

    public Text priceText;

    public string[] gameObjectNames;
    public GameObject NotEnough;
    public GameObject buy;
    public GameObject Unloced;
    public GameObject loadingSplash;

    void Awake()
    {
        current = 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        AdsManager.Instance.ShowApplovinBannerTop();

        total = weapon.Length;

        StartCoroutine(Switch(current));


        // Before any level has been started the plain key is missing, so index 0 is marked owned
        // and the first weapon is free. Once Play has run, this step is skipped.
        if (!PlayerPrefs.HasKey("currentWeapon"))
        {
            PlayerPrefs.SetInt("currentWeapon" + current.ToString(), 1);
        }

        Debug.Log(PlayerPrefs.GetInt("currentWeapon"));
    }

    // Update is called once per frame
    void Update()
    {
        priceText.text = prices[current].ToString();
        cameraOrbit.target = weapon[current].transform;

        // An owned weapon shows "Owned" in place of the price written above and offers play
        // instead of buy.
        if (PlayerPrefs.HasKey("currentWeapon" + current.ToString()))
        {
            buy.gameObject.SetActive(false);
            playButton.gameObject.SetActive(true);
            lockButton.gameObject.SetActive(false);
            Unloced.gameObject.SetActive(true);

            priceText.text = "Owned";

        }

        else
        {
            buy.gameObject.SetActive(true);
            playButton.gameObject.SetActive(false);
            lockButton.gameObject.SetActive(true);
            Unloced.gameObject.SetActive(false);


        }

       


    }

    public void nextVehicle()
    {
        weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");



        // Wraps at both ends: with 4 weapons, next from index 3 goes to 0, and previous from 0
        // goes to 3.
        if (current < total - 1)
        {
            current++;

            StartCoroutine(Switch(current));
        }

        else
        {
            current = 0;

            StartCoroutine(Switch(current));
        }
}

    public void preVehicle()
    {
       weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");

        if (current > 0)
        {
            current--;

            StartCoroutine(Switch(current));
        }

        else
        {
            current = total - 1;

            StartCoroutine(Switch(current));
        }
    }

    public void back()
    {
        loadingSplash.gameObject.SetActive(true);
        SceneManager.LoadSceneAsync("MainMenu");
    }


    IEnumerator Switch(int index)
    {

        // The wait gives the old weapon's "Exit" animation time to play. Each press starts its own
        // coroutine with the same delay, so after quick presses the last one to finish shows the
        // last chosen index.
        yield return new WaitForSeconds(0.45f);

        for (int i = 0; i < total; i++)
        {

            if (i == index)
            {
                weapon[i].gameObject.SetActive(true);
            }
            else
            {
                weapon[i].gameObject.SetActive(false);
            }
        }

    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ZalvaTro+Games");
    }

    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safari.hunting");
    }

    public void Play()
    {

        PlayerPrefs.SetInt("currentWeapon", current);
       
     // A "scene" value that matches none of these five names loads nothing, though the loading
     // splash below still appears.
     if (PlayerPrefs.GetString("scene") == "Tropical")
        {
            
            StartCoroutine(ShowAds());
            SceneManager.LoadSceneAsync("Tropical");
        }
        else if(PlayerPrefs.GetString("scene") == "Jungle")
        {
            
            StartCoroutine(ShowAds());
            SceneManager.LoadSceneAsync("Jungle");
        }
        else if (PlayerPrefs.GetString("scene") == "JungleCar")
        {
           
            StartCoroutine(ShowAds());
            SceneManager.LoadSceneAsync("JungleCar");
        }
        else if (PlayerPrefs.GetString("scene") == "Desert")
        {
           
            StartCoroutine(ShowAds());
            SceneManager.LoadSceneAsync("Desert");
        }
        else if (PlayerPrefs.GetString("scene") == "TropicalStorm")
        {
            
            StartCoroutine(ShowAds());
            SceneManager.LoadSceneAsync("TropicalStorm");
        }

        loadingSplash.gameObject.SetActive(true);

    }

    public void BuyObject()
    {
        // Buying needs a score at least equal to the price: 800 with a price of 500 leaves 300.
        // The field is written directly, and ScoreManager's Update shows and saves the new value
        // on the next frame.
        if (ScoreManager.Instance.score >= prices[current])
        {
            NotEnough.gameObject.SetActive(false);

            PlayerPrefs.SetInt("currentWeapon" + current.ToString(), 1);

            ScoreManager.Instance.score = ScoreManager.Instance.score - prices[current];
            
        }

        else
        {
            NotEnough.gameObject.SetActive(true);
        }
    }

    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("ShowAds");

        // A missing "AdsRemoved" key reads as 0, so the ad shows unless the key was set to another
        // value.
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
            AdsManager.Instance.ShowApplovinUnity();
        }
    }

    public void ShowRewardedAd()
    {
        // Only the Unity Ads path, used when "rewardedVideo" is ready, reports back through
        // HandleShowResult; this class gets no result from the fallback call.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };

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
                // Only a finished view pays 200 coins, through AddScore, which also updates the
                // label and saves the score.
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
