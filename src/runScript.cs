/*
 * Drives a settings panel that slides in and out and draws its controls with immediate-mode GUI.
 * Other code sets the static isSlideRight or isSlideLeft flag, and Update turns that flag into one
 * Slide coroutine, which tweens the object to the origin or to x = 15. OnGUI places every button
 * and label relative to the object's current screen position, so the controls travel with the
 * tween. The controls open store searches and pages, toggle music and sound effects in
 * levelScript.levelInstance, and reset the save after a second tap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class runScript : MonoBehaviour {

    public GUISkin slideGUI;
    public GUISkin cgGUI;
    public GUISkin xGUI;
    public GUISkin tickGUI;
    public GameObject slideBut;
    /// <summary>
    /// Records the direction of the last slide, so the coroutine shows slideBut again only after
    /// sliding in.
    /// </summary>
    bool setBut;

    bool isAnimating;
    /// <summary>
    /// False from the moment a slide out starts, and true only once a slide in has finished.
    /// </summary>
    public static bool isSettings;
    public static bool isSlideRight;
    public static bool isSlideLeft;
    Vector3 thisPos;
    int slideFont;
    float slideW;
    float slideH;

    float H0;
    float H1;
    float H2;
    float H3;
    float H4;
    float H5;
    float H6;
    float H7;

    string saveText;
    public static string gpgOutText;
    int saveCount;

    float GUIadjustY;
    float GUIadjustX;
    float screenScale;
    private string shopName;
    private string storeName;
    string musicText;
    string soundText;
    string song1Link;
    string song2Link;
    string song3Link;
    string moreLink;
    string rateLink;
    string Text6;

    /// <summary>
    /// The label texts are seeded from levelScript's current switches; the toggle buttons in OnGUI
    /// later read these texts, not levelScript, to decide which way to switch.
    /// </summary>
    void Start()
    {
        if (levelScript.levelInstance.isSoundEffectsOff)
        {
            soundText = "turn sound effects on";
        }
        else
        {
            soundText = "turn sound effects off";
        }

        if (levelScript.levelInstance.isMusicOff)
        {
            musicText = "turn music on";
        }
        else
        {
            musicText = "turn music off";
        }

        shopName = "google play";
        storeName = "google play games";
        song1Link = "market://search?q=unfold+alex+harlow";
        song2Link = "market://search?q=ruse+alex+harlow";
        song3Link = "market://search?q=secret+cure+alex+harlow";
        moreLink = "market://details?id=com.example.pirates";
        rateLink = "market://details?id=com.example.ripple";

        // A factor at or below 1 scales only the vertical measures; above 1 it scales only the
        // horizontal ones and enlarges the panel by 1.2. For example, an 1800-wide screen with
        // factor 1.5 gives slideW = 1800 / 1.5 / 2.25 × 1.2 = 640 and slideFont = 0.03 × 1800 /
        // 1.5 = 36.
        if (logoScript.scalingFact <= 1f)
        {
            GUIadjustY = logoScript.scalingFact;
            GUIadjustX = 1f;
            screenScale = 1f;
        }
        else
        {
            screenScale = 1.2f;
            GUIadjustX = logoScript.scalingFact;
            GUIadjustY = 1f;
        }

        slideW = ((Screen.width / GUIadjustX) / 2.25f)*screenScale;
        slideH = ((Screen.height / GUIadjustY) / 2.25f)*screenScale;
        slideFont = (int)((0.03F * Screen.width)/GUIadjustX);

        // Rows sit at 1/9 through 8/9 of the screen height, one a button. Screen.height is an int,
        // so the division truncates before scaling: a height of 1000 gives H2 = 3000 / 9 = 333.
        int en = 9;
        H0 = (1 * Screen.height / en) * GUIadjustY;
        H1 = (2 * Screen.height / en) * GUIadjustY;
        H2 = (3 * Screen.height / en) * GUIadjustY;
        H3 = (4 * Screen.height / en) * GUIadjustY;
        H4 = (5 * Screen.height / en) * GUIadjustY;
        H5 = (6 * Screen.height / en) * GUIadjustY;
        H6 = (7 * Screen.height / en) * GUIadjustY;
        H7 = (8 * Screen.height / en) * GUIadjustY;

        saveText = "Delete save file?";


    }

    void Update()
    {
   
        // Taken every frame before OnGUI runs, so the controls follow the object while it moves.
        thisPos =  Camera.main.WorldToScreenPoint(transform.position);

        // A request made while a slide is running is not cleared here, so it starts as soon as
        // isAnimating drops.
        if (isSlideRight && !isAnimating)
        {
            setBut = true;
            StartCoroutine(Slide(new Vector3(0, 0, 0)));
            isSlideRight = false;
        }
        else if (isSlideLeft && !isAnimating)
        {
            slideBut.SetActive(false);
            setBut = false;
            StartCoroutine(Slide(new Vector3(15, 0, 0)));
            isSlideLeft = false;
        }

    }

    /// <summary>
    /// Moves the object in 0.5 s from its current position to zoom along a two-point spline with
    /// linear easing, then waits for the tween to finish. isAnimating stays true for the whole
    /// move, which keeps Update from starting a second slide.
    /// </summary>
    IEnumerator Slide(Vector3 zoom)
    {
        isAnimating = true;
        if (zoom.x != 0)
        {
            isSettings = false;
        }

        List<Vector3> path = new List<Vector3>();
        path.Add(transform.position);
        path.Add(zoom);
        var splinePathes = new GoSpline(path);




        yield return StartCoroutine(Go.to(transform, 0.5f, new GoTweenConfig().positionPath(splinePathes).setEaseType(GoEaseType.Linear)).waitForCompletion());
        if (zoom.x == 0)
        {
            isSettings = true;
        }

        if(setBut){
            slideBut.SetActive(true);
        }
        isAnimating = false;
    }

    void OnGUI()
    {

        // Each skin's label font size is written before that skin draws its rows. Each button is
        // centred on its row: it starts slideH/9 above the row and is 2 × slideH/9 tall, with its
        // centre slideW/2 left of the object. Each label is likewise centred on its row and is
        // slideH/2 tall.
        GUI.skin = slideGUI;
        GUI.skin.label.fontSize = slideFont;

        // Rows: H0 and H1 the two store pages, H2 to H4 the three songs, H5 sound effects, H6 save
        // reset, H7 music. The drawing order differs from the row order.
        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW/2), H2 - (slideH/9), slideW/6, slideH/4.5f), ""))
        { Application.OpenURL(song1Link); }
        GUI.Label(new Rect(thisPos.x - 1.5f*(slideW/2) + slideW/2.75F, H2 - (slideH/4), slideW*1.5f, slideH/2), "search "+shopName+" for soundtrack song 1\n\t    'unfold'");

        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H3 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        { Application.OpenURL(song2Link); }
        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H3 - (slideH / 4), slideW * 1.5f, slideH / 2), "search " + shopName + " for soundtrack song 2\n\t      'ruse'");

        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H4 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        {
            Application.OpenURL(song3Link);
        }
        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H4 - (slideH / 4), slideW * 1.5f, slideH / 2), "search " + shopName + " for soundtrack song 3\n\t'secret cure'");


        // SwitchMusic runs on every tap and the label is flipped in step, so the text must start
        // out matching isMusicOff, which Start ensures.
        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H7 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        {
            SoundEffectsHelper.Instance.MakeClick();
            levelScript.levelInstance.SwitchMusic();

            if (musicText == "turn music off")
            {

                musicText = "turn music on";
               
            }
            else
            {
                musicText = "turn music off";
               
            }

        }

        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H7 - (slideH / 4), slideW * 1.5f, slideH / 2), musicText);




        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H5 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        {

            // The current label decides the new value: while it offers turning effects off, a tap
            // sets isSoundEffectsOff to true.
            if (soundText == "turn sound effects off")
            {
                levelScript.levelInstance.isSoundEffectsOff = true;
                soundText = "turn sound effects on";
            }
            else
            {
                levelScript.levelInstance.isSoundEffectsOff = false;
                soundText = "turn sound effects off";

            }


        }

        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H5 - (slideH / 4), slideW * 1.5f, slideH / 2), soundText);

        GUI.skin = cgGUI;
        GUI.skin.label.fontSize = slideFont;
        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H1 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        {
            SoundEffectsHelper.Instance.MakeClick();
            Application.OpenURL(moreLink);
        }
        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H1 - (slideH / 4), slideW * 1.5f, slideH / 2), "see more by example studio");

        GUI.skin = tickGUI;
        GUI.skin.label.fontSize = slideFont;
        if (GUI.Button(new Rect(thisPos.x - (slideW / 12) - (slideW / 2), H0 - (slideH / 9), slideW / 6, slideH / 4.5f), ""))
        {
            SoundEffectsHelper.Instance.MakeClick();
            Application.OpenURL(rateLink);
        }

        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H0 - (slideH / 4), slideW * 1.5f, slideH / 2), "please rate legend of lir");

        GUI.skin = xGUI; 
        GUI.skin.label.fontSize = (int)(slideFont*0.8f);
        if(GUI.Button(new Rect(thisPos.x - (slideW/14) - (slideW/2), H6 - (slideH/10.5f), slideW/7, slideH/5.25f), ""))
        {
            SoundEffectsHelper.Instance.MakeClick();

            // The first tap only asks for confirmation. saveCount is never lowered, so every later
            // tap on this component calls RippleReset at once.
            if(saveCount <= 0)
            {
                saveText = "are you sure?!\n(tap again to confirm)";
                saveCount++;
            }
            else
            {
                saveText = "Save file has been reset";
                levelScript.levelInstance.RippleReset();
            }
        }
        GUI.Label(new Rect(thisPos.x - 1.5f * (slideW / 2) + slideW / 2.75F, H6 - (slideH / 4), slideW * 1.5f, slideH / 2), saveText);

    }
}
