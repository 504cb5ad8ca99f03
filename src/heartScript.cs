/*
 * Keeps one persistent instance that runs the ad flow and its loading overlay, and fades the
 * backdrop panel in and out. HeartClick, StartAd and the forced ad in UpdateHearts show an "Ad
 * Loading" message and request an ad through adScript. LoadState then shows a result message for
 * two seconds in the LoadScreen coroutine, clears levelScript's isAdLoading flag and hides the
 * overlay. Start must run before the other methods, because it sets hInst, _ad and _levScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class heartScript : MonoBehaviour {

    /// <summary>
    /// Set in Start to the running instance.
    /// </summary>
    public static heartScript hInst;

    public Text heartText;
    public GameObject heartOb;
    public Text loadText;
    public GameObject loadOb;
    /// <summary>
    /// Lets only one LoadScreen run at a time: set when LoadScreen starts and cleared after its
    /// wait.
    /// </summary>
    bool isLoading;

    adScript _ad;
    /// <summary>
    /// Counts state-1 results and is never reset, so only the first three failures add a life.
    /// </summary>
    int adFailCount = 0;

    public GameObject back;

    float heartTime;
    public Text timeText;
    bool isTimerStart = false;

    int pauseTime, pauseHearts;

    int minutes, seconds;

    int loadCount = 0;

    IEnumerator timerMethod;

    levelScript _levScript;

    bool isHeartTimer;

    public GameObject redRib_new, greenRib_new, blueRib_new;

    public GameObject heartAdd1_new, heartAdd2_new, heartAdd3_new;

    /// <summary>
    /// Raised by UpdateHearts(0), lowered by HideHearts, and reset to 0 when an ad is forced.
    /// </summary>
    int levelsPlayedSinceAd = 0;

	// Use this for initialization
	void Start () {

        hInst = this;

        // Keeps this object and its adScript alive across scene loads.
        DontDestroyOnLoad(gameObject);

        _ad = gameObject.GetComponent<adScript>();

        _levScript = levelScript.levelInstance;

        _levScript.isAdLoading = false;

        // A stored gdpr value of 2 turns on data-collection restriction; any other value leaves
        // the ad setting unchanged.
        if (PlayerPrefs.GetInt("gdpr") == 2)
        {
            GDPR(true);
        }

    }

    public void GDPR(bool isRestrict)
    {
        _ad.RestrictDataCollection(isRestrict);
    }
	
   public void HeartClick()
    {
        loadText.text = "Ad Loading . . .";
        loadOb.SetActive(true);
        _ad.ShowAd();
    }

    public void UpdateHearts(int heartNum)
    {
        // Only 0 is acted on. For example, on the seventh call with 0 the counter goes from 6 to
        // 7, passes the check, forces an ad and is reset.
        if(heartNum == 0)
        {
            levelsPlayedSinceAd++;
            if(levelsPlayedSinceAd > 6)
            {
                _levScript.isAdLoading = true;
                HeartClick();
                levelsPlayedSinceAd = 0;
            }
        }
    }

    public void ShowBack()
    {
        // Starting at alpha 0 makes the 0.5 s cross-fade run from transparent to opaque rather
        // than from the last alpha.
        back.GetComponent<CanvasRenderer>().SetColor(new Color(1f,1f,1f,0f));
        back.SetActive(true);
        back.GetComponent<Image>().CrossFadeAlpha(1f, 0.5f, false);

    }

    public void HideBack()
    {
        StartCoroutine(HideBackCo());
    }

    IEnumerator HideBackCo()
    {
        redRib_new.GetComponent<Image>().CrossFadeAlpha(0f, 0.5f, false);
        greenRib_new.GetComponent<Image>().CrossFadeAlpha(0f, 0.5f, false);
        blueRib_new.GetComponent<Image>().CrossFadeAlpha(0f, 0.5f, false);
        back.GetComponent<Image>().CrossFadeAlpha(0f, 0.5f, false);

        // The wait matches the 0.5 s fades, so the backdrop is turned off only once it is
        // invisible.
        yield return new WaitForSeconds(0.5f);

        back.SetActive(false);
    }

    public void HideHearts()
    {
        // The decrement stops at zero.
        if (levelsPlayedSinceAd > 0)
            levelsPlayedSinceAd--;

        back.SetActive(false);
    }

    public void StartAd()
    {
        loadText.text = "Ad Loading . . .";
        loadOb.SetActive(true);
        _ad.ShowAd();
    }

    //state == 0, success load and add hearts
    //state == 1, ad not ready, 
    public void LoadState(int state)
    {
        // Calls that arrive while a message is showing are dropped, not queued.
        if (!isLoading)
        {
            StartCoroutine(LoadScreen(state));
        }
    }

    IEnumerator LoadScreen(int state)
    {
        isLoading = true;
        if (state == 0)
        {
            loadText.text = "Thank you, lives added!";
            UpdateHearts(9);
            SoundEffectsHelper.Instance.MakeSuccessSound();
            heartAdd1_new.SetActive(false);
            heartAdd2_new.SetActive(false);
            heartAdd3_new.SetActive(false);
        }
        else if(state == 1)
        {
            adFailCount++;
            // On the fourth failure the count is 4, so only the failure text is shown.
            if (adFailCount <= 3)
            {
                loadText.text = "Ad failed, 1 life added anyway";
                UpdateHearts(1);
                SoundEffectsHelper.Instance.MakeSuccessSound();
                heartAdd1_new.SetActive(false);
                heartAdd2_new.SetActive(false);
                heartAdd3_new.SetActive(false);
            }
            else
            {
                loadText.text = "Ad failed to load";
            }
            
        }
        else if (state == 2)
        {
            loadText.text = "Please watch ad to earn lives";
        }
        else if (state == 3)
        {
            loadText.text = "Thank you, lives added!";
            UpdateHearts(99);
            SoundEffectsHelper.Instance.MakeSuccessSound();
            heartAdd1_new.SetActive(false);
            heartAdd2_new.SetActive(false);
            heartAdd3_new.SetActive(false);
        }
        else if (state == 4)
        {
            loadText.text = "Thank you";
        }
        else if(state == 5)
        {
            loadText.text = "Ad failed to load";
        }

        // The message stays for 2 s. isLoading is cleared last, so a new LoadState is accepted
        // only after the overlay has closed.
        yield return new WaitForSeconds(2f);

        _levScript.isAdLoading = false;

        loadOb.SetActive(false);

        isLoading = false;
    }
}
