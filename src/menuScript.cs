/*
 * Drives the text, buttons and per-level effects for every scene it sits in: main menu, tutorials,
 * story pages, level select, and each level's intro, play and results screens. Start reads the
 * active scene's name plus static state on levelScript, inputScript and heartScript to set the
 * mode flags, build that mode's strings and lay out GUI rectangles scaled by
 * logoScript.scalingFact. OnGUI draws whatever the flags select on each GUI event, runs the text
 * fades and the story timer, and routes buttons to NextLevel, StoryStep, ChooseMap or a scene
 * load. Update runs the boss-level spawn timers, the challenge clock and the results-screen fade
 * and ribbons. isLevelPlay, isLevelOver, isRedText and isGreenText are public and are only read in
 * this class.
 */
using UnityEngine;                                  // Unity namespace
using UnityEngine.SceneManagement;                  // Scene management tools
using UnityEngine.UI;                               // UI namespace
using System.Collections;                           // IEnumerator

public class menuScript : MonoBehaviour
{
  /// <summary>
  /// Set in Awake; when a second instance wakes, the error is logged but the newer instance still
  /// replaces the older one.
  /// </summary>
  public static menuScript menuInstance;            // Allow access to menu scene
  /// <summary>
  /// OnGUI assigns menuGUI at the start of every call and swaps in addGUI, timeGUI or fbGUI just
  /// before drawing particular buttons, so each button takes its look from whichever skin was
  /// assigned last.
  /// </summary>
  public GUISkin menuGUI, fbGUI, cgGUI, addGUI, iapGUI, timeGUI, trophGUI;  // Skins for the buttons
  /// <summary>
  /// Ribbon prefabs that Update instantiates, one per second, on the results screen.
  /// </summary>
  public GameObject redRib, greenRib, blueRib;
  private GameObject backGround, foreGround;
  /// <summary>
  /// Taken from heartScript in Start and hidden there; ShowEarnedRibbons turns them back on for
  /// ribbons already won on this level when challenges are on.
  /// </summary>
  private GameObject redBonus, greenBonus, blueBonus;
  /// <summary>
  /// Prefabs used by the boss-level spawners BossSpawn, BossSpawn2 and PlantSpawn.
  /// </summary>
  public GameObject rock1, rock2, rock3, rock4, plant1, plant2;  // For spawning
  private GameObject spawnOb, weatherSys;           // Spawned object and weather effects
  /// <summary>
  /// On the two boss levels their y positions are divided by logoScript.scalingFact, together with
  /// the camera size.
  /// </summary>
  public GameObject topBorder, botBorder;
  /// <summary>
  /// scrW and scrH are the screen size divided by GUIadjustX and GUIadjustY; scrX and scrY offset
  /// that reduced area so it sits centred on the real screen.
  /// </summary>
  private float scrH, scrW, scrX, scrY, GUIadjustX, GUIadjustY;
  /// <summary>
  /// Half of the reduced screen size times screenScale; every GUI rectangle is a fraction or
  /// multiple of these two values.
  /// </summary>
  private float titleLabelW, titleLabelH;           // Screen size variables
  /// <summary>
  /// Each is a fixed share of the reduced screen width, truncated to an int.
  /// </summary>
  private int titleFontSize, guiFontSize, guiChapterSize, guiMenuSize, guiLabelSize, guiTutSize;  // GUI font sizes
  private Rect addButton, addLabel, timeButton, nextButton, nextLabel, timeLabel; // Mini-Buttons
  private Rect centreRect, topCentreRect, bottomCentreRect, lessTopCentreRect;  // GUI rectangles
  private Rect topRightRect, bottomLeftRect, bottomRightRect, boxRect;
  private Rect redRect, greenRect, blueRect, addButton2;
  private Rect winButton1, winLabel1, winButton2, winLabel2, winButton3, winLabel3;
  /// <summary>
  /// Mode flags set by Start from the scene name; OnGUI tests them in an if-else chain, so the
  /// first true mode in that chain decides what text is drawn.
  /// </summary>
  public bool isMenu, isLevelMenu, isLevelPlay, isLevelOver, isSelect, isStory, isTut, isTut1, isTut2,
              isTut3, isTut4, isTut5;
  /// <summary>
  /// Set on levels that show a hint under the normal intro text instead of running a tutorial
  /// scene.
  /// </summary>
  private bool isTut6, isTut7;
  /// <summary>
  /// Public so other code can trigger the fades; OnGUI steps the label alpha and clears each flag
  /// when it reaches its end.
  /// </summary>
  public bool isFadeIn, isFadeOut;
  private bool isPlay;
  /// <summary>
  /// Once true, the level intro buttons stop drawing; the next or skip button sets it so it cannot
  /// fire twice.
  /// </summary>
  public bool isButtons;
  public bool isRedText, isGreenText, isBlueText, isRedActive, isGreenActive, isBlueActive;
  /// <summary>
  /// bonOnce makes the challenge HUD hide the bonus ribbons once per level; isBoss1 and isBoss2 are
  /// one-shot triggers that Update clears after starting the spawn timers.
  /// </summary>
  private bool bonOnce, isBoss1, isBoss2;
  /// <summary>
  /// A request flag: Update stops both rock spawners, removes the boss current and then clears it
  /// again.
  /// </summary>
  public bool cancelBoss;
  /// <summary>
  /// Makes the results-screen totals and the bonus check run only on the first OnGUI call after
  /// isLevelOver.
  /// </summary>
  private bool countOnce;
  public bool isBroken1, isBroken2, isBroken3, isBroken4, isBroken5, isBroken6, bossCancelled;  // Level flags
  /// <summary>
  /// True while OpenFacebookPage is running, so repeated presses do not start another.
  /// </summary>
  private bool isLooking;
  public bool isSaveOnce, isCur1Move, isCur2Move, isCur3Move, isCur4Move, isCur5Move, isCur6Move, isCur7Move, isCur8Move;
  public string selectText, unlockText; // Level Select text
  private string titleText;
  public string tutText;
  private string levelText, challengeText;
  public string redText, greenText, blueText;
  private string cygText, nextString, proceedString;  // Level menu text
  /// <summary>
  /// The story counter whose page is on screen; OnGUI calls StoryStep when levelScript.storyCounter
  /// moves away from it.
  /// </summary>
  private int tempStoryCount;
  /// <summary>
  /// Set in Start from the build index; it indexes the per-level arrays on
  /// levelScript.levelInstance.
  /// </summary>
  public int levelNumber;      // Current level
  /// <summary>
  /// titleTimer is shared: Update uses it as the one-second ribbon interval after a level ends, and
  /// OnGUI as the 45 second story page timer. challengTime counts seconds from the first tap.
  /// </summary>
  public float titleTimer, challengTime; // Timers for ribbons and story texts
  /// <summary>
  /// ribCount is how many result ribbons Update has spawned; ribbonCount is the total of ribbons
  /// earned over all levels, filled by CountCygnetsAndRibbons.
  /// </summary>
  private int ribCount, ribbonCount;     // Ribbon counters
  /// <summary>
  /// Cygnets caught over the main chapters, golden extras included; compared with the boss quotas.
  /// </summary>
  public int cygCount;
  private int randOb;
  private float randHeight, randWidth, tempRandHeight;   // Rock spawning vars
  private Vector3 randPos;                               // Rock spawning vars
  /// <summary>
  /// Set by the opening page of a story run to the number of pages in that run, and decremented on
  /// each advance.
  /// </summary>
  public int maxTaps;
  /// <summary>
  /// spawnDir is -1 or 1 and flips before every boss spawn; weatherOn is 0 or 1 and decides whether
  /// the weather object stays active.
  /// </summary>
  private float spawnDir, weatherOn; // Spawn variations
  private float screenScale;  // Screen size helper
  /// <summary>
  /// cygCount as it stood when the scene started.
  /// </summary>
  public int startCyg;
  private shrinkScript tempPlant;
  private GameObject bossCurrent;
  public int bonusNum;
  public bool bonOver;
  /// <summary>
  /// leftApp is set by OnApplicationPause and read by OpenFacebookPage; ribChance marks a ribbon
  /// total that a few more ribbons could carry into the next ten, and ribWin records that they did.
  /// </summary>
  private bool leftApp, ribChance, ribWin;
  private Scene _scene;
  public Transform optionsOb;
  public GameObject optionsBut;
  public Transform infoOb;
  public GameObject infoBut;
  /// <summary>
  /// Presses of the reset button in this scene; the first one only asks for confirmation.
  /// </summary>
  private int saveCount;
  public Text soundText;
  public bool isSettings;
  public GameObject soundOb;
  private GameObject heartAdd1, heartAdd2, heartAdd3;
  private bool hasHeartAdd;
  public bool newtutFin;
  public GameObject gdprOb;
  public Text gdprText;
  /// <summary>
  /// Keeps the menu title hidden until a targeted-ads choice is stored.
  /// </summary>
  private bool isMenuText;

  /// <summary>
  /// Lets the first OnGUI call make the label text transparent and start the fade-in.
  /// </summary>
  private bool firstLoad = true;
  private float menuScale = 1f;

  // Assign menu instance
  void Awake ()
  {
      // Cached here so Start, OnGUI and the replay button all use the scene this component was
      // loaded with.
      _scene = SceneManager.GetActiveScene();
      if (menuInstance != null)
      {
          Debug.LogError("Multiple instances of Menu!");
      }
      menuInstance = this;
  }//--------------------------------------------------

  // Prepare the screen
  void Start ()
  {
    // Start needs heartScript.hInst to exist already; the heart and ribbon objects come from it
    // rather than from this scene.
    heartAdd1 = heartScript.hInst.heartAdd1_new;
    heartAdd2 = heartScript.hInst.heartAdd2_new;
    hasHeartAdd = false;

    proceedString = "TAP TO PROCEED";

    bonusNum = 0;

    redBonus = heartScript.hInst.redRib_new;
    // Alpha is reset to full before the ribbons are hidden below, so when ShowEarnedRibbons
    // activates one it is drawn opaque.
    redBonus.GetComponent<CanvasRenderer>().SetAlpha(1f);
    greenBonus = heartScript.hInst.greenRib_new;
    greenBonus.GetComponent<CanvasRenderer>().SetAlpha(1f);
    blueBonus = heartScript.hInst.blueRib_new;
    blueBonus.GetComponent<CanvasRenderer>().SetAlpha(1f);

    weatherSys = GameObject.FindGameObjectWithTag("weather");
    // The int overload of Random.Range excludes its upper bound, so this is 0 or 1; 0 deactivates
    // the weather object below.
    weatherOn = UnityEngine.Random.Range(0, 2);

    // These four scenes always keep their weather.
    if (_scene.name == "level_2-1" || _scene.name == "level_3-1" || _scene.name == "level_2-20" || _scene.name == "level_3-20")
    {
        weatherOn = 1f;
    }

    // Range(1, 3) gives 1 or 2, so the result is -1 or 1.
    spawnDir = UnityEngine.Random.Range(1, 3) * 2 - 3f;

    if (weatherSys != null && weatherOn == 0)
    {
        weatherSys.SetActive(false);
    }

    if (redBonus)
    {
        redBonus.SetActive(false);
    }
    if (greenBonus)
    {
        greenBonus.SetActive(false);
    }
    if (blueBonus)
    {
        blueBonus.SetActive(false);
    }

    backGround = GameObject.FindGameObjectWithTag("back");
    foreGround = GameObject.FindGameObjectWithTag("fore");

    // Totals are counted before startCyg is copied, so startCyg holds the count on entering the
    // level.
    if (levelScript.levelInstance != null)
    {
        CountCygnetsAndRibbons();

        // Marks totals from 21 to 74 whose last digit is 7, 8 or 9. If the level-over recount then
        // ends in 0, 1 or 2, OnGUI sets ribWin: 28 ribbons now and 30 after this level gives 30 %
        // 10 = 0, a win.
        if (ribbonCount > 20 && ribbonCount < 75 && ribbonCount % 10 >= 7)
        {
            ribChance = true;
        }
    }

    startCyg = cygCount;
    challengTime = 0f;

    // Sets the chapter title and hint for the level select screen; chapters 2 and 3 read as
    // unlocked once maxLevel passes 20 or 40.
    if (inputScript.mapChoice == 1)
    {
        selectText = "1. lake derravaragh";
        unlockText = "Tap painting to choose chapter";
    }
    else if (inputScript.mapChoice == 2)
    {
        selectText = "2. straits of moyle";
        if (levelScript.levelInstance.maxLevel > 20)
        {
            unlockText = "Tap painting to choose chapter";
        }
        else
        {
            unlockText = "Beat Chapter 1 to play";
        }
    }
    else if (inputScript.mapChoice == 3)
    {
        selectText = "3. inish glora";
        if (levelScript.levelInstance.maxLevel > 40)
        {
            unlockText = "Tap painting to choose chapter";
        }
        else
        {
            unlockText = "Beat Chapter 2 to play";
        }
    }
    else if (inputScript.mapChoice == 4)
    {
        // menuInstance is this object once Awake has run, so these assignments match the other
        // branches.
        menuInstance.selectText = "4. bonus chapter";
        menuInstance.unlockText = "Collect ribbons to unlock levels";
    }

    if (_scene.name == "menu")
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows the consent panel
        // and hides the title; 1 and 2 are written by GDPR_firstShown, GDPR_Click and SetGDPR.
        if (PlayerPrefs.GetInt("gdpr") == 0)
        {
            gdprOb.SetActive(true);
            isMenuText = false;
        }
        else if (PlayerPrefs.GetInt("gdpr") == 1)
        {
            gdprText.text = "Targeted Ads On";
            isMenuText = true;
        }
        else if (PlayerPrefs.GetInt("gdpr") == 2)
        {
            gdprText.text = "Targeted Ads Off";
            isMenuText = true;
        }

        heartScript.hInst.HideHearts();
        isMenu = true;
        // Clears the skip counter whenever the main menu opens.
        levelScript.isSkip = 0;
        isSettings = false;

        // SoundClick decides what to do by comparing with these exact strings, so the two places
        // must match.
        if (levelScript.levelInstance.isSoundEffectsOff)
        {
            soundText.text = "Turn Sound On";
        }
        else
        {
            soundText.text = "Turn Sound Off";
        }
    }
    else if (_scene.name == "tutorial_1")
    {
        // Tutorials 1, 2, 3, 6 and 7 set isTut; tutorials 4 and 5 set only their own flag, and
        // OnGUI draws tutText for any of the three.
        heartScript.hInst.HideHearts();
        isTut1 = true;
        isTut = true;
        tutText = "Move Finnula by tapping behind her\n\n";
    }
    else if (_scene.name == "tutorial_3")
    {
        heartScript.hInst.HideHearts();
        isTut3 = true;
        isTut = true;
        tutText = "Help Finnula round up all the CYGNETs\n\n";
    }
    else if (_scene.name == "tutorial_2")
    {
        heartScript.hInst.HideHearts();
        isTut2 = true;
        isTut = true;
        tutText = "Tap further away to gently push her\n\n";
    }
    else if (_scene.name == "tutorial_4")
    {
        heartScript.hInst.HideHearts();
        isTut4 = true;
        tutText = "To perform a 'Water Brake'\ntap behind Finnula then immediatly\nin front of her at the same height\n\n";
    }
    else if (_scene.name == "tutorial_5")
    {
        heartScript.hInst.HideHearts();
        isTut5 = true;
        tutText = "To swim around tight corners\ntap behind Finnula then again just after\nthe corner and whilst she is still moving\n\n";
    }
    else if (_scene.name == "tutorial_6")
    {
        heartScript.hInst.HideHearts();
        isTut = true;
        tutText = "The Straits of Moyle has many currents\nThese will push and pull Finnula\nWatch the debris in the water\nto see their direction\n\n";
    }
    else if (_scene.name == "tutorial_7")
    {
        heartScript.hInst.HideHearts();
        isTut = true;
        tutText = "In Inish Glora, ice may block your path\n\nIf Finnula has enough speed she can smash it\nbe wary though, Ice can be unpredictable\n\n";
    }
    else if (_scene.name == "level_1-3")
    {
        // These levels keep the normal intro through isLevelMenu and add a hint; isTut6 and isTut7
        // are drawn the same way in OnGUI.
        isTut6 = true;
        tutText = "Tap further from Finnula to make her\nmove slowly and only a small distance\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_1-15")
    {
        isTut6 = true;
        tutText = "There is one golden cygnet in each chapter\nIt is worth 5 normal cygnets!\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_2-10")
    {
        isTut7 = true;
        tutText = "Some strong currents have breaks\nTime it carefully for your chance\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_2-13")
    {
        isTut7 = true;
        tutText = "Be patient, the currents will stop\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_2-17")
    {
        isTut7 = true;
        tutText = "Make a mad dash for it!\nStarting position can be the key\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-4")
    {
        isTut6 = true;
        tutText = "The order Finnula goes after cygnets\nCan make life easier or harder\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-7")
    {
        isTut6 = true;
        tutText = "Catch the cygnets quickly\nBefore they disappear off the edge\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-14")
    {
        isTut6 = true;
        tutText = "Some ice sheets hold moving rocks apart\nGently push the ice to reach the cygnets\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-16")
    {
        isTut6 = true;
        tutText = "Don't forget that certain\ncurrents have pauses\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-19")
    {
        isTut6 = true;
        tutText = "Some ice is best\nleft unbroken\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_3-20")
    {
        isTut7 = true;
        tutText = "finnula can't cause any damage\nuse her stepmother's own power against her\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "bonus_1")
    {
        isTut7 = true;
        tutText = "be careful with your ripples\nthey can push more than one swan at once\n";
        isLevelMenu = true;
    }
    else if (_scene.name == "level_select")
    {
        heartScript.hInst.HideHearts();
        isSelect = true;
    }
    else if (_scene.name == "story")
    {
        heartScript.hInst.HideHearts();

        // Only counters that open a story run have a page here: 0 starts the four pages 0 to 3 and
        // 18 starts 18 to 21, so maxTaps is 4 for both; every other counter is a single page. The
        // later pages of a run get their text from StoryStep.
        if (levelScript.storyCounter == 0)
        {
            titleText = "Aeons ago, in an Ireland filled with Druid magic, there was a king who had lost a wife and four children without a mother";
            maxTaps = 4;
        }
        else if (levelScript.storyCounter == 4)
        {
            titleText = "The children would be cursed for 900 years unless Finnula could find them, starting with her brother Aodh in Lake Deravaragh...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 5)
        {
            titleText = "Finnula rounded up many cygnets but Aodh was nowhere to be found and now some of the baby swans were learning to swim...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 6)
        {
            titleText = "As Finnula grew accustomed to her body she realised that she would have to learn many new skills...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 7)
        {
            titleText = "Finnula felt she was closing in on her brother but powerful druid magic made the landscape began to rumble as great rocks began to move...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 8)
        {
            titleText = "Just as all hope was crumpling from Finnula's wearying paper body she spied one last swanling strangely reminiscent of her brother...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 9)
        {
            titleText = "Finnula had found Aodh!\n\nTheir joyous reunion was begrudgingly brief as they headed North to find the twins Fiachra and Conn in the turbulent seas of the Straits of Moyle...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 10)
        {
            titleText = "The currents were causing havoc and it was not only Finnula in danger, cygnets were drifting into trouble too...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 11)
        {
            titleText = "Finnula shivered on in the unrelenting currents but sometimes patience was rewarded with pauses in the stream...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 12)
        {
            titleText = "The waters surged and the currents swirled as if driven by magic forces but Finnula would not be discouraged...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 13)
        {
            titleText = "The twins Fiachra and Conn raced past, speeding along a roaring current into which Finnula desperately followed...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 14)
        {
            titleText = "The siblings were reconciled!\n\nGraceful in appearance only and preoccupied with revenge the ballet headed west towards their stepmother in wintry Inish Glora...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 15)
        {
            titleText = "The ice seemed determined to deny Finnula retribution and tore her paper-thin skin but it could not shatter her resolve...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 16)
        {
            titleText = "The elements grew virtually impenetrable but perhaps Finnula could turn her stepmother’s power against her...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 17)
        {
            titleText = "Finnula had found her brothers and sister and reached her stepmother’s castle\n\nUpon seeing the prolonged lives of her creations, the witch had cheated death by casting the same spell on herself\n\nher druid magic was impressive but one can only cheat death for so long...";
            maxTaps = 1;
        }
        else if (levelScript.storyCounter == 18)
        {
            titleText = "Finally, Their father was avenged and The long winter holding Inish Glora in its arctic grasp was broken!\n\nat last Finnula, Aodh, Fiachra and Conn could be free of their swan prisons";
            maxTaps = 4;
        }

        isStory = true;
    }
    else if (_scene.name == "level_1-20")
    {
        isBoss1 = true;
        isLevelMenu = true;

        // Zooms the camera on the two boss levels by dividing the orthographic size by
        // scalingFact, and divides the borders' y by the same factor so they keep their place
        // relative to the view; a factor of 1.25 gives a size of 3.
        Camera.main.orthographicSize = 3.75f/logoScript.scalingFact;

        topBorder.transform.position = new Vector3(topBorder.transform.position.x, topBorder.transform.position.y/logoScript.scalingFact, topBorder.transform.position.z);
        botBorder.transform.position = new Vector3(botBorder.transform.position.x, botBorder.transform.position.y/logoScript.scalingFact, botBorder.transform.position.z);
    }
    else if (_scene.name == "level_2-20")
    {
        isBoss2 = true;
        isLevelMenu = true;

        Camera.main.orthographicSize = 3.75f/logoScript.scalingFact;

        topBorder.transform.position = new Vector3(topBorder.transform.position.x, topBorder.transform.position.y/logoScript.scalingFact, topBorder.transform.position.z);
        botBorder.transform.position = new Vector3(botBorder.transform.position.x, botBorder.transform.position.y/logoScript.scalingFact, botBorder.transform.position.z);
    }
    else
    {
        isLevelMenu = true;
    }

    if (levelScript.levelInstance != null)
    {
        // The level number is the build index minus firstLevel, so levels are identified by their
        // build order.
        levelNumber = _scene.buildIndex - levelScript.levelInstance.firstLevel;
    }

    // Only main-chapter levels (60 or less) raise maxLevel, and afterwards it is at least 1.
    if (levelScript.levelInstance != null && levelNumber <= 60)  // Record the furthest level reached
    {
        if (levelScript.levelInstance.maxLevel < levelNumber)
        {
            levelScript.levelInstance.maxLevel = levelNumber;
        }
        if (levelScript.levelInstance.maxLevel <= 0)
        {
            levelScript.levelInstance.maxLevel = 1;
        }
    }

    // Boss levels 20 and 40 and every level from 60 up never start in challenge mode.
    if (levelNumber == 20 || levelNumber == 40 || levelNumber >= 60)
    {
        levelScript.isChallenge = false;
    }

    // Challenge mode survives only a replay: a normal load turns it off, while a replay keeps it
    // and consumes the isReplay flag so that the next load is normal again.
    if (levelScript.levelInstance != null && !levelScript.isReplay)
    {
        levelScript.isChallenge = false;
    }
    else
    {
        levelScript.isReplay = false;
    }

    if (levelScript.isChallenge && isLevelMenu)  // Show the ribbons already earned on this level
    {
        ShowEarnedRibbons();
    }

    // The back control shows in levels and hint levels, but not in the menu, the story, the select
    // screen or tutorial scenes.
    if (!isMenu && !isStory && !isTut && !isTut4 && !isTut5 && !isSelect)
    {
        heartScript.hInst.ShowBack();
    }

    // If the maze is already beaten, the second boss level starts without its current.
    if (isBoss2)
    {
        bossCurrent = GameObject.FindGameObjectWithTag("current2");
        if (levelScript.isMazeBeaten && bossCurrent != null)
        {
            Destroy(bossCurrent);
        }
    }

    if (isLevelMenu)
    {
        // A quota of 0 matches neither branch and leaves cygText unset before the overrides below.
        if (levelScript.levelInstance.cygCounts[levelNumber] == 1)
        {
            cygText = "catch at least " + levelScript.levelInstance.cygCounts[levelNumber] + " cygnet";
        }
        else if (levelScript.levelInstance.cygCounts[levelNumber] > 1)
        {
            cygText = "catch at least " + levelScript.levelInstance.cygCounts[levelNumber] + " cygnets";
        }

        // Boss and bonus levels replace the quota line with their own goal.
        if (isBoss1)
        {
            cygText = "CATCH AODH!";
        }
        else if (isBoss2)
        {
            cygText = "CATCH FIACHRA AND CONN!";
        }
        else if (_scene.name == "level_3-20")
        {
            cygText = "DEFEAT THE BLACK SWAN!";
        }
        else if (levelNumber >= 61)
        {
            cygText = "CATCH ALL OF THE CYGNETS";
        }

        if (levelScript.isChallenge)
        {
            levelText = ChallengeLevelText();
            challengeText = "turn off\nchallenges";
        }
        else
        {
            levelText = "level " + levelNumber.ToString() + "\n\n" + cygText;
            challengeText = "turn on\nchallenges";
        }
    }

    // Syncs with the counter Start used, so StoryStep is not called until the counter advances.
    tempStoryCount = levelScript.storyCounter;

    // Bonus levels never offer the skip button.
    if (levelNumber > 60)
    {
        levelScript.isSkip = 0;
    }

    // Screen size adjustments
    if (logoScript.scalingFact < 1f)
    {
        // Tall screens (factor below 1) shrink the usable height; wider screens shrink the width
        // and enlarge labels by screenScale 1.2.
        GUIadjustY = logoScript.scalingFact;
        GUIadjustX = 1f;
        screenScale = 1f;
        menuScale = 1f;
    }
    else if (logoScript.scalingFact > 1.3f)
    {
        screenScale = 1.2f;
        GUIadjustX = logoScript.scalingFact;
        GUIadjustY = 1f;
        menuScale = 1.1f;
    }
    else
    {
        screenScale = 1.2f;
        GUIadjustX = logoScript.scalingFact;
        GUIadjustY = 1f;
        menuScale = 1f;
    }

    scrH = Screen.height;
    scrW = Screen.width;

    // With 1920 by 1080, GUIadjustX 1.5 and screenScale 1.2, titleLabelW is 1920 / 1.5 / 2 * 1.2 =
    // 768.
    titleLabelW = scrW / GUIadjustX / 2f * screenScale;
    titleLabelH = scrH / GUIadjustY / 2f * screenScale;

    // Font sizes use the real screen width divided by GUIadjustX, before scrW is overwritten
    // below. With a width of 1920 and GUIadjustX 1.5 the base is 1280, so titleFontSize is 153 and
    // guiFontSize is 57.
    titleFontSize = (int)(0.12f * scrW / GUIadjustX);
    guiFontSize = (int)(0.045f * scrW / GUIadjustX);
    guiChapterSize = (int)(0.08f * scrW / GUIadjustX);
    guiMenuSize = (int)(0.035f * scrW / GUIadjustX);
    guiLabelSize = (int)(0.02f * scrW / GUIadjustX);
    guiTutSize = (int)(0.0425f * scrW / GUIadjustX);

    scrW = Screen.width / GUIadjustX;
    scrH = Screen.height / GUIadjustY;
    // scrX and scrY centre the scaled area on the screen. A width of 1920 with GUIadjustX 1.5
    // gives scrW 1280 and scrX 320.
    scrX = (Screen.width - scrW) / 2f;
    scrY = (Screen.height - scrH) / 2f;

    // GUI rectangles
    centreRect = new Rect(scrW/2f - 1.5f*titleLabelW/2f + scrX, scrH/2f - 1.5f*titleLabelH/2f + scrY, titleLabelW*1.5f, titleLabelH*1.5f);
    // Each rectangle puts its centre at a fraction of the reduced screen (here 15/16 of the
    // height) and subtracts half its own size; with scrW 1280, scrX 320 and titleLabelW 768,
    // centreRect above starts at x 640 - 576 + 320 = 384 and is 1152 wide, centred on the real
    // centre 960.
    bottomCentreRect = new Rect(scrW/2f - titleLabelW + scrX, 15f*scrH/16f - titleLabelH/2f + scrY, titleLabelW*2f, titleLabelH);
    topCentreRect = new Rect(scrW/2f - titleLabelW + scrX, 1f*scrH/8f - titleLabelH/2f + scrY, titleLabelW*2f, titleLabelH);
    lessTopCentreRect = new Rect(scrW/2f - titleLabelW + scrX, 1.75f*scrH/8f - titleLabelH/2f + scrY, titleLabelW*2f, titleLabelH);
    boxRect = new Rect(14.5f*scrW/16f - titleLabelW/6f + scrX, 0.6f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/3f, titleLabelH/3f);
    addButton2 = new Rect(1f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    // The red, green and blue result rows sit at 1.35, 2.25 and 3.15 quarters of the height, right
    // of centre.
    redRect = new Rect(1.3f*scrW/2f - titleLabelW/2f + scrX, 1.35f*scrH/4f - titleLabelH/2f + scrY, titleLabelW, titleLabelH);
    greenRect = new Rect(1.3f*scrW/2f - titleLabelW/2f + scrX, 2.25f*scrH/4f - titleLabelH/2f + scrY, titleLabelW, titleLabelH);
    blueRect = new Rect(1.3f*scrW/2f - titleLabelW/2f + scrX, 3.15f*scrH/4f - titleLabelH/2f + scrY, titleLabelW, titleLabelH);
    // Holds the challenge tap and time readout.
    topRightRect = new Rect(15.5f*scrW/16f - titleLabelW/4f + scrX, 0.5f*scrH/8f - titleLabelH/4f + scrY, titleLabelW/2f, titleLabelH/2f);

    // Mini-Buttons
    addButton = new Rect(7f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    timeButton = new Rect(9f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    addLabel = new Rect(7f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    timeLabel = new Rect(9f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    nextButton = new Rect(14.5f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    nextLabel = new Rect(14.5f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    winButton1 = new Rect(6f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    winLabel1 = new Rect(6f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    winButton2 = new Rect(8f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    winLabel2 = new Rect(8f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    winButton3 = new Rect(10f*scrW/16f - titleLabelW/12f + scrX, 0.75f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/6f, titleLabelH/4.5f);
    winLabel3 = new Rect(10f*scrW/16f - titleLabelW/8f + scrX, 1.5f*scrH/8f - titleLabelH/9f + scrY, titleLabelW/4f, titleLabelH/4.5f);
    bottomLeftRect = new Rect(1f*scrW/16f - titleLabelW/2f + scrX, 8f*scrH/16f - titleLabelH/2f + scrY, titleLabelW, titleLabelH);
    bottomRightRect = new Rect(15f*scrW/16f - titleLabelW/2f + scrX, 8f*scrH/16f - titleLabelH/2f + scrY, titleLabelW, titleLabelH);

    // Called with 0 once the layout is done; what it shows is decided by heartScript.
    heartScript.hInst.UpdateHearts(0);
  }// Start() ---------------------------------------------------

  // Challenge goals and best results for the current level
  string ChallengeLevelText()
  {
    // Tabs line up the goal and best values under the TAPS and TIME headers; times show one
    // decimal, so a goal of 12.34 reads 12.3.
    return "\tTAPS\tTIME\nGOAL\t " + levelScript.levelInstance.tapCounts[levelNumber] + "\t" + levelScript.levelInstance.levelTimes[levelNumber].ToString("F1")
         + "\n BEST\t " + levelScript.levelInstance.bestCounts[levelNumber] + "\t" + levelScript.levelInstance.bestTimes[levelNumber].ToString("F1");
  }

  // Turn on the ribbons already earned on the current level
  void ShowEarnedRibbons()
  {
    // Red needs the best catch to equal the level's cygnet total; green and blue need a nonzero
    // best at or under the tap and time goals, so a best of 0 never shows a ribbon. A best time of
    // 14.8 against a goal of 15.0 shows blue.
    if (levelScript.levelInstance.allCyg[levelNumber] == levelScript.levelInstance.bestCyg[levelNumber] && redBonus != null)
    {
        redBonus.SetActive(true);
    }
    if (levelScript.levelInstance.bestCounts[levelNumber] != 0 && levelScript.levelInstance.bestCounts[levelNumber] <= levelScript.levelInstance.tapCounts[levelNumber] && greenBonus != null)
    {
        greenBonus.SetActive(true);
    }
    if (levelScript.levelInstance.bestTimes[levelNumber] != 0f && levelScript.levelInstance.bestTimes[levelNumber] <= levelScript.levelInstance.levelTimes[levelNumber] && blueBonus != null)
    {
        blueBonus.SetActive(true);
    }
  }

  // Total the cygnets caught in the main chapters and all ribbons earned
  void CountCygnetsAndRibbons()
  {
    // Rebuilds both totals from zero, so calling it again after a level ends picks up new bests
    // without counting twice. Each level gives up to three ribbons by the same tests as
    // ShowEarnedRibbons, except red, which here accepts a nonzero best at or above the total. The
    // arrays read with levelIndex must be at least as long as bestCyg.
    cygCount = 0;
    ribbonCount = 0;
    int levelIndex = 0;

    // Cygnets count from indices 0 to 60 only, ribbons for every index in bestCyg, so bonus
    // levels add ribbons but no cygnets.
    foreach (int bestCyg in levelScript.levelInstance.bestCyg)
    {
        if (levelIndex < 61)
        {
            cygCount += bestCyg;
        }
        if (levelScript.levelInstance.bestTimes[levelIndex] != 0f && levelScript.levelInstance.bestTimes[levelIndex] <= levelScript.levelInstance.levelTimes[levelIndex])
        {
            ribbonCount++;
        }
        if (levelScript.levelInstance.bestCyg[levelIndex] != 0 && levelScript.levelInstance.bestCyg[levelIndex] >= levelScript.levelInstance.allCyg[levelIndex])
        {
            ribbonCount++;
        }
        if (levelScript.levelInstance.bestCounts[levelIndex] != 0 && levelScript.levelInstance.bestCounts[levelIndex] <= levelScript.levelInstance.tapCounts[levelIndex])
        {
            ribbonCount++;
        }
        levelIndex++;
    }

    // Golden cygnets
    if (levelScript.levelInstance.isGold1Caught)
    {
        // Each caught golden cygnet adds 4 more.
        cygCount += 4;
    }
    if (levelScript.levelInstance.isGold2Caught)
    {
        cygCount += 4;
    }
    if (levelScript.levelInstance.isGold3Caught)
    {
        cygCount += 4;
    }
  }

  /// <summary>
  /// Plays the click, then starts OpenFacebookPage unless a previous one is still waiting.
  /// </summary>
  public void fbClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    if (!isLooking)
    {
        StartCoroutine(OpenFacebookPage());
    }
  }

  /// <summary>
  /// Opens a store page through a market URI; nothing checks whether it opened.
  /// </summary>
  public void RateClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    Application.OpenURL("market://details?id=APP_PACKAGE_ID");
  }

  /// <summary>
  /// Opens a second store page in the same way.
  /// </summary>
  public void CGClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    Application.OpenURL("market://details?id=OTHER_APP_PACKAGE_ID");
  }

  /// <summary>
  /// Opens the privacy policy page.
  /// </summary>
  public void PrivClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    Application.OpenURL("http://studio.example/privacy-policy");
  }

  /// <summary>
  /// Hands ad playback to heartScript.
  /// </summary>
  public void AdClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    heartScript.hInst.StartAd();
  }

  /// <summary>
  /// The music is switched on every press; the effects flag follows the button text, which doubles
  /// as the stored state. The click sound plays only on the turn-on path, after the flag is
  /// cleared.
  /// </summary>
  public void SoundClick ()
  {
    levelScript.levelInstance.SwitchMusic();

    if (soundText.text == "Turn Sound Off")
    {
        levelScript.levelInstance.isSoundEffectsOff = true;
        soundText.text = "Turn Sound On";
        return;
    }

    levelScript.levelInstance.isSoundEffectsOff = false;
    SoundEffectsHelper.Instance.MakeClick();
    soundText.text = "Turn Sound Off";
  }

  /// <summary>
  /// Toggles the music only, without changing the effects flag or soundText.
  /// </summary>
  public void MusicClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    levelScript.levelInstance.SwitchMusic();
  }

  /// <summary>
  /// saveCount lives in this instance, so after the first confirmation in a scene each further tap
  /// resets the save straight away; a new scene asks again.
  /// </summary>
  public void SaveClick (Text saveText)
  {
    SoundEffectsHelper.Instance.MakeClick();

    if (saveCount <= 0)  // Ask for confirmation first
    {
        saveText.text = "are you sure?\n(tap again to confirm)";
        saveCount++;
        return;
    }

    saveText.text = "Save file has been reset";
    levelScript.levelInstance.RippleReset();
  }

  /// <summary>
  /// Hides both buttons, fades the GUI text out and slides the info panel to its local origin;
  /// isSettings stays set while a panel is open.
  /// </summary>
  public void infoClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    isSettings = true;
    isFadeOut = true;
    optionsBut.SetActive(false);
    infoBut.SetActive(false);
    StartCoroutine(optionsMove(infoOb, Vector3.zero));
  }

  /// <summary>
  /// Same as infoClick, for the options panel.
  /// </summary>
  public void setClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    isSettings = true;
    isFadeOut = true;
    optionsBut.SetActive(false);
    infoBut.SetActive(false);
    StartCoroutine(optionsMove(optionsOb, Vector3.zero));
  }

  /// <summary>
  /// Slides the info panel back to x 1066, which optionsMove treats as closing and uses to bring
  /// the buttons back.
  /// </summary>
  public void backClick2 ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    isSettings = false;
    isFadeIn = true;
    StartCoroutine(optionsMove(infoOb, new Vector3(1066f, 0f, 0f)));
  }

  /// <summary>
  /// Same as backClick2, for the options panel.
  /// </summary>
  public void backClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    isSettings = false;
    isFadeIn = true;
    StartCoroutine(optionsMove(optionsOb, new Vector3(1066f, 0f, 0f)));
  }

  // Slide a settings panel in or out
  IEnumerator optionsMove (Transform moveTrans, Vector3 pos)
  {
    // An x of exactly 1066 is the closing position passed by the back handlers; there the buttons
    // reappear fully transparent and cross-fade to opaque over one second while the panel slides.
    if (pos.x == 1066f)  // Panel leaving, fade the buttons back in
    {
        infoBut.GetComponent<CanvasRenderer>().SetColor(new Color32(255, 255, 255, 0));
        optionsBut.GetComponent<CanvasRenderer>().SetColor(new Color32(255, 255, 255, 0));
        optionsBut.SetActive(true);
        infoBut.SetActive(true);
        optionsBut.GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);
        infoBut.GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);
    }

    // Waits until a one-second sine-out tween of the panel's local position has finished.
    yield return StartCoroutine(Go.to(moveTrans, 1f, new GoTweenConfig().localPosition(pos, false).setEaseType(GoEaseType.SineOut)).waitForCompletion());
  }

  /// <summary>
  /// Only plays the click.
  /// </summary>
  public void gpgClick ()
  {
    SoundEffectsHelper.Instance.MakeClick();
  }

  /// <summary>
  /// The boss blocks fire once, on the first frame of play, because they clear isBoss1 and isBoss2
  /// after scheduling; this keeps InvokeRepeating from stacking copies.
  /// </summary>
  void Update ()
  {
    if (isBoss1 && isLevelPlay)
    {
        // Rocks every 5 s from 0.5 s in, unless the maze is already beaten; plants every 12.5 s
        // from 2 s in either way.
        if (!levelScript.isMazeBeaten)
        {
            InvokeRepeating("BossSpawn", 0.5f, 5f);
        }
        InvokeRepeating("PlantSpawn", 2f, 12.5f);
        isBoss1 = false;
    }

    if (isBoss2 && isLevelPlay)
    {
       if (!levelScript.isMazeBeaten)
       {
            // Rocks every 4.5 s on the second boss level.
            InvokeRepeating("BossSpawn2", 0.5f, 4.5f);
       }
       isBoss2 = false;
    }

    if (cancelBoss)  // If the level is beaten halt the rock spawning
    {
      // bossCancelled stays true for the rest of the scene.
      bossCancelled = true;

      CancelInvoke("BossSpawn");
      CancelInvoke("BossSpawn2");

      if (bossCurrent != null)
      {
          Destroy(bossCurrent);
      }

      cancelBoss = false;
    }

    // Count seconds from the first player tap
    if (isLevelPlay && inputScript.tapCount > 0 && !playerScript.isOver)
    {
        // Time.deltaTime keeps the clock independent of frame rate; it starts on the first tap and
        // stops once playerScript.isOver is set.
        challengTime += Time.deltaTime;
    }

    // Runs until isBlueText is set, which ends the fade and the ribbon timing.
    if (isLevelOver && !isBlueText)
    {
        // Fade out the background and foreground
        Renderer backRenderer = backGround.GetComponent<Renderer>();
        // Each frame subtracts a fixed amount from red, green and blue while red is above 0, so
        // the fade speed follows the frame rate: from white the background takes about 29 frames
        // at 0.035 and the foreground about 48 at 0.021. The three-argument Color sets alpha to 1.
        if (backRenderer.material.color.r > 0)
        {
            float backFade = 0.035f;
            backRenderer.material.color = new Color(backRenderer.material.color.r - backFade, backRenderer.material.color.g - backFade, backRenderer.material.color.b - backFade);
        }

        Renderer foreRenderer = foreGround.GetComponent<Renderer>();
        if (foreRenderer.material.color.r > 0)
        {
            float foreFade = 0.021f;
            foreRenderer.material.color = new Color(foreRenderer.material.color.r - foreFade, foreRenderer.material.color.g - foreFade, foreRenderer.material.color.b - foreFade);
        }

        titleTimer += Time.deltaTime;

        // While the player is alive this branch never sets isBlueText itself, so ribCount keeps
        // counting up each second; only counts 1 to 3 spawn anything.
        if (!playerScript.isDead)
        {
            if (titleTimer >= 1f) // Show one ribbon every second
            {
                ribCount++;
                if (levelScript.isChallenge)
                {
                  // In challenge mode the red, green and blue ribbons are stacked at y 1.25, -0.5
                  // and -2.25; otherwise one red ribbon appears at y 0.
                  if (ribCount == 1)
                  {
                    Instantiate(redRib, new Vector3(-10f, 1.25f, -4f), Quaternion.identity);
                  }
                  else if (ribCount == 2)
                  {
                    Instantiate(greenRib, new Vector3(-10f, -0.5f, -4f), Quaternion.identity);
                  }
                  else if (ribCount == 3)
                  {
                    Instantiate(blueRib, new Vector3(-10f, -2.25f, -4f), Quaternion.identity);
                  }
                }
                else if (ribCount == 1)
                {
                  Instantiate(redRib, new Vector3(-10f, 0f, -4f), Quaternion.identity);
                }

                titleTimer = 0f; // Time to wait for next ribbon
                return;
            }
        }
        else if (titleTimer >= 2f)
        {
            // For a dead player the results wait 2 s, and then isBlueText shows blueText.
            isBlueText = true;
            titleTimer = 0f;
        }
    }
  }// Update()  -----------------------------------------------------------------------

  // GUI Function - Load menu UI ------------------------------
  void OnGUI ()
  {
    // OnGUI runs several times per frame, for layout, input and repaint events. The skin is reset
    // to menuGUI at the top of each call, and the fades change that skin's label colour in place,
    // so the alpha carries from one call to the next.
    GUI.skin = menuGUI;

    // Fade the GUI text in
    if (isFadeIn)
    {
        // Adds 0.01 alpha per call, so a full fade takes 100 calls rather than a fixed time.
        if (GUI.skin.label.normal.textColor.a < 1f)
        {
            Color fadeColour = GUI.skin.label.normal.textColor;
            fadeColour.a += 0.01f;
            GUI.skin.label.normal.textColor = fadeColour;
        }
        else
        {
            isFadeIn = false;
        }
    }

    // Fade the GUI text out
    if (isFadeOut)
    {
        // A fade-out cancels any fade-in; at 0.015 per call it takes about 67 calls.
        isFadeIn = false;
        if (GUI.skin.label.normal.textColor.a > 0f)
        {
            Color fadeColour = GUI.skin.label.normal.textColor;
            fadeColour.a -= 0.015f;
            GUI.skin.label.normal.textColor = fadeColour;
        }
        else
        {
            isFadeOut = false;
            isPlay = false;
            // On story screens the end of a fade-out starts the fade-in for the next page.
            if (isStory)
            {
                isFadeIn = true;
            }
        }
    }

    if (firstLoad)
    {
        // The first call only sets the start state and draws nothing.
        GUI.skin.label.normal.textColor = new Color32(0, 0, 0, 0);  // Start GUI as invisible
        isFadeIn = true; // Call UI fade-in-function

        firstLoad = false;
    }
    else
    {
      // The title waits until a targeted-ads choice exists.
      if (isMenu && isMenuText)
      {
          GUI.skin.label.alignment = TextAnchor.MiddleCenter;
          GUI.skin.label.fontSize = (int)(titleFontSize * 2.5f);
          GUI.Label(centreRect, "lir");
          GUI.skin.label.fontSize = guiFontSize;
          GUI.skin.box.fontSize = guiFontSize;
          GUI.Label(bottomCentreRect, "Tap anywhere to continue");
      }
      else if (isLevelMenu || isLevelPlay)
      {
          if (!isPlay)
          {
              // Intro text for the level, with any hint from isTut6 or isTut7 below it.
              GUI.skin.label.fontSize = (int)(guiFontSize * 1.1f);
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(centreRect, levelText + "\n\nTAP TO PLAY");

              if (isTut6 || isTut7)
              {
                  GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                  GUI.skin.label.fontSize = guiTutSize;
                  GUI.Label(bottomCentreRect, tutText);
              }
          }
      }
      else if (isTut || isTut4 || isTut5)
      {
          GUI.skin.label.alignment = TextAnchor.MiddleCenter;
          GUI.skin.label.fontSize = guiTutSize;
          GUI.Label(bottomCentreRect, tutText);
      }
      else if (isStory)
      {
          // Story page: the tap prompt at the bottom and the page text in the centre.
          GUI.skin.label.alignment = TextAnchor.MiddleCenter;
          GUI.skin.label.fontSize = (int)(guiLabelSize * 1.35f);
          GUI.Label(bottomCentreRect, proceedString);
          GUI.skin.label.fontSize = (int)(guiMenuSize * 1.15f);
          GUI.Label(centreRect, titleText);

          // Counted once a frame: OnGUI also runs for layout and input events.
          if (Event.current.type == EventType.Repaint)
          {
              titleTimer += Time.deltaTime;
          }

          // After 45 s the page advances over several calls. First isFadeOut is set; the call that
          // ends the fade-out also sets isFadeIn, and with isFadeOut now false this block
          // increments storyCounter, decrements maxTaps and restarts the timer. StoryStep then
          // runs because the counter differs from tempStoryCount.
          if (titleTimer >= 45f)  // Move the story on
          {
              if (!isFadeIn)
              {
                  isFadeOut = true;
              }
              if (!isFadeOut)
              {
                  isFadeIn = true;
                  levelScript.storyCounter++;
                  maxTaps--;
                  titleTimer = 0f;
              }

              // Text pages update tempStoryCount in StoryStep; pages that load a scene do not, but
              // the timer reset keeps this block from running again for 45 s.
              if (levelScript.storyCounter != tempStoryCount)
              {
                  StoryStep();
              }
          }
      }
      else if (isSelect)
      {
          // The chapter title and unlock hint are hidden while the map is zoomed in.
          if (!inputScript.isMapZoomed)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.skin.label.fontSize = guiChapterSize;
              GUI.Label(topCentreRect, selectText);
              GUI.skin.label.fontSize = (int)(guiMenuSize / 1.5f);
              GUI.Label(lessTopCentreRect, unlockText);
          }
      }
      else
      {
          // Any other mode keeps the label text transparent.
          GUI.skin.label.normal.textColor = new Color32(0, 0, 0, 0);
      }

      // Level start screen buttons
      if (isLevelMenu && !isLevelPlay && !isFadeOut && !isButtons)
      {
          // Next appears for levels already passed, and skip once isSkip reaches 5; neither
          // appears on level 60 or above.
          if (levelScript.levelInstance.maxLevel > levelNumber || levelScript.isSkip >= 5)
          {
              if (levelNumber < 60 && GUI.Button(nextButton, ""))
              {
                  SoundEffectsHelper.Instance.MakeClick();
                  // Marks the current run as over and dead before leaving; isButtons stops the
                  // intro buttons from drawing again.
                  playerScript.isOver = true;
                  playerScript.isDead = true;
                  levelScript.isMazeBeaten = false;
                  levelScript.isSkip = 0;
                  isFadeOut = true;
                  isButtons = true;
                  NextLevel();
              }
          }

          GUI.skin.label.fontSize = guiLabelSize;

          if (levelScript.levelInstance.maxLevel > levelNumber && levelNumber < 60)
          {
              GUI.Label(nextLabel, "NEXT\n");
          }
          else if (levelScript.isSkip >= 5 && levelNumber < 60)
          {
              GUI.Label(nextLabel, "SKIP\n");
          }

          // The labels are drawn with the menuGUI skin before the button skins are swapped in.
          GUI.Label(addLabel, "LEVEL\nSELECt");
          GUI.Label(timeLabel, challengeText);

          GUI.skin = addGUI;
          if (GUI.Button(addButton, ""))  // Back to level select
          {
              SoundEffectsHelper.Instance.MakeClick();
              // ChooseMap runs first so the select screen opens on this level's chapter.
              ChooseMap();
              SceneManager.LoadScene("level_select");
          }

          GUI.skin = timeGUI;
          if (GUI.Button(timeButton, ""))  // Toggle challenges
          {
              SoundEffectsHelper.Instance.MakeClick();

              // Challenges cannot be toggled on levels 20, 40 or 60 and up, matching Start.
              if (levelNumber != 20 && levelNumber != 40 && levelNumber < 60)
              {
                  if (!levelScript.isChallenge)
                  {
                      levelScript.isChallenge = true;
                      levelText = ChallengeLevelText();
                      challengeText = "turn off\nchallenges";

                      ShowEarnedRibbons();
                  }
                  else
                  {
                      levelScript.isChallenge = false;
                      levelText = "level " + levelNumber.ToString() + "\n\n" + cygText;
                      challengeText = "turn on\nchallenges";

                      if (redBonus)
                      {
                          redBonus.SetActive(false);
                      }
                      if (greenBonus)
                      {
                          greenBonus.SetActive(false);
                      }
                      if (blueBonus)
                      {
                          blueBonus.SetActive(false);
                      }
                  }
              }
          }
      }

      // Display the number of taps and time during a challenge
      if (!isLevelMenu && isLevelPlay && levelScript.isChallenge)
      {
          // Hides the intro ribbons once, on the first call of challenge play.
          if (!bonOnce)  // Turn off all challenge ribbons
          {
           if (redBonus)
           {
              redBonus.SetActive(false);
           }
           if (greenBonus)
           {
              greenBonus.SetActive(false);
           }
           if (blueBonus)
           {
              blueBonus.SetActive(false);
           }
           bonOnce = true;
          }

          GUI.skin = addGUI;
          GUI.skin.label.fontSize = guiMenuSize;
          GUI.skin.label.alignment = TextAnchor.MiddleLeft;
          // The readout is taps used over the goal, then the clock, for example 3/5 Taps and 12.4.
          GUI.Label( topRightRect, (inputScript.tapCount.ToString() + "/" + levelScript.levelInstance.tapCounts[levelNumber] + " Taps\n        " +  challengTime.ToString("F1")) );
      }
    }

    // Player has won screen & stats ###################################
    if (isLevelOver)
    {
      // Recounts the totals once; ribWin is set when ribChance was true at Start and the new total
      // ends in 0, 1 or 2.
      if (!countOnce) // Calculate cygnet totals and check for a bonus level once
      {
        if (levelScript.levelInstance != null)
        {
            CountCygnetsAndRibbons();
            CygCheck(cygCount);
        }

        if (ribChance && ribbonCount % 10 <= 2)
        {
            ribWin = true;
        }

        if (weatherSys != null)
        {
          weatherSys.SetActive(false);
        }

        countOnce = true;
      }

      GUI.skin.label.fontSize = guiMenuSize;
      GUI.skin.label.alignment = TextAnchor.MiddleLeft;
      // Results text is forced to opaque white, overriding any fade in progress.
      GUI.skin.label.normal.textColor = new Color32(255, 255, 255, 255);

      if (isRedText)
      {
          // Without challenges the red result is a centred message, skipped on boss levels 20, 40
          // and 60; level_1-1 also explains ribbons.
          if (levelScript.isChallenge)
          {
              GUI.Label(redRect, redText);
          }
          else
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              if (levelNumber != 20 && levelNumber != 40 && levelNumber != 60)
              {
                  GUI.Label(centreRect, "Well done\nAll cygnets found!\n\nred ribbon earned");
              }
              if (_scene.name == "level_1-1")
              {
                  GUI.Label(bottomCentreRect, "earn ribbons to unlock bonus levels\nthere are 3 in each level\n\nturn on challenges to see more details\n\n");
              }
          }

          // The unlock notice shows here outside challenge mode, and in the blue block during it.
          if (ribWin && !levelScript.isChallenge)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(bottomCentreRect, "bonus level unlocked!\nSee chapter 4 in level select");
          }
      }

      if (isGreenText)
      {
          GUI.skin.label.alignment = TextAnchor.MiddleLeft;
          GUI.Label(greenRect, greenText);
      }

      if (isBlueText)
      {
          // A dead player sees blueText centred; in challenge mode blueText fills the blue row
          // instead.
          if (playerScript.isDead)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(centreRect, blueText);
          }
          else if (levelScript.isChallenge)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleLeft;
              GUI.Label(blueRect, blueText);
          }

          if (ribWin && levelScript.isChallenge)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(bottomCentreRect, "bonus level unlocked!\n");
          }

          // Chapter-ending levels add their own message in the centre.
          if (levelNumber == 20)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(centreRect, "Aodh found!\n\nCongratulations,\nyou are one step closer\nto finding your stepmother");
          }
          else if (levelNumber == 40)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(centreRect, "Fiachra and Conn found!\n\nCongratulations,\nyou're getting very close\nto finding your stepmother");
          }
          else if (levelNumber == 60)
          {
              GUI.skin.label.alignment = TextAnchor.MiddleCenter;
              GUI.Label(centreRect, "The Evil witch has been defeated!\n\nCongratulations,\nyou have found your siblings\nand brought your stepmother to justice");
          }

          GUI.skin.label.fontSize = guiLabelSize;
          GUI.skin.label.alignment = TextAnchor.MiddleCenter;
          GUI.Label(winLabel1, "level\nselect");
          GUI.Label(winLabel2, "REPLAY\n");
          // nextString is drawn before it is worked out below, so the label shows the value from
          // the previous call.
          GUI.Label(winLabel3, nextString);

          // Before a boss level check the cygnet quota
          if (levelNumber == 19)
          {
              // Levels 19, 39 and 59 lead into a boss, so the next label shows how many cygnets
              // are missing from that boss's quota.
              nextString = BossQuotaText(levelScript.firstBoss);
          }
          else if (levelNumber == 39)
          {
              nextString = BossQuotaText(levelScript.secondBoss);
          }
          else if (levelNumber == 59)
          {
              nextString = BossQuotaText(levelScript.thirdBoss);
          }
          else if (levelNumber > 60)
          {
              // Bonus levels send the next button to level select, with the addGUI look.
              GUI.skin = addGUI;
              nextString = "Level\nselect";
          }
          else
          {
              nextString = "NEXT\n";
          }

          // winButton3 takes the skin left by the branch above: addGUI when a quota is short or on
          // a bonus level, otherwise menuGUI.
          if (GUI.Button(winButton3, ""))  // Move on
          {
              SoundEffectsHelper.Instance.MakeClick();
              levelScript.isMazeBeaten = false;
              levelScript.isSkip = 0;
              NextLevel();
          }

          GUI.skin = fbGUI;
          if (GUI.Button(winButton2, ""))  // Replay level
          {
              SoundEffectsHelper.Instance.MakeClick();
              // isReplay makes Start keep challenge mode on the reload.
              levelScript.isReplay = true;
              AutoFade.inst.LoadLevel(_scene.buildIndex, 2f, 2.5f, Color.black);
          }

          GUI.skin = addGUI;
          if (GUI.Button(winButton1, ""))  // Go back to Level Select
          {
              SoundEffectsHelper.Instance.MakeClick();
              ChooseMap();
              SceneManager.LoadScene("level_select");
          }
      }
    } // end if win
  } //  OnGUI() ------------------------------------------------------

  // Text for the next button when a boss level follows
  string BossQuotaText(int bossQuota)
  {
    // Switching to addGUI when the count is short also styles the next button drawn. With a quota
    // of 30 and 28 cygnets it returns 2 more cygnets needed; with 29, the singular form.
    if (cygCount < bossQuota)
    {
        GUI.skin = addGUI;

        int cygDif = bossQuota - cygCount;
        if (cygDif > 1)
        {
            return cygDif.ToString() + " more\ncygnets needed";
        }
        return cygDif.ToString() + " more\ncygnet needed";
    }
    return "NEXT\n";
  }

  // Pick the chapter map that holds the current level
  void ChooseMap()
  {
    // Chapters hold 20 levels each: 1 to 20 map to 1, 21 to 40 to 2, 41 to 60 to 3, and anything
    // above 60 to the bonus chapter 4; 0 or less also gives 1.
    if (levelNumber <= 20)
    {
        inputScript.mapChoice = 1;
    }
    else if (levelNumber > 20 && levelNumber <= 40)
    {
        inputScript.mapChoice = 2;
    }
    else if (levelNumber > 40 && levelNumber <= 60)
    {
        inputScript.mapChoice = 3;
    }
    else if (levelNumber > 60)
    {
        inputScript.mapChoice = 4;
    }
  }

  // Show the next story page or load the next scene
  void StoryStep()
  {
    // Counters 1 to 3 and 19 to 21 are further pages of a run and sync tempStoryCount so the page
    // stays up; every other counter clears the text and loads the scene that follows the page just
    // shown. For example, NextLevel after level 5 sets counter 5, that page advances to 6, and
    // this loads level_1-6.
    if (levelScript.storyCounter == 1)
    {
        titleText = "The king remarried but in his haste to restore a once happy home chose his wife poorly";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 2)
    {
        titleText = "The new queen cast a spell upon each of her husband’s children turning them into swans more fragile than paper";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 3)
    {
        titleText = "The eldest, Finnula, seethed with rage at her stepmother but for now could do no more than search for her siblings…";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 4)
    {
        // Page 4 leads into the first tutorial.
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("tutorial_1", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 5)
    {
        proceedString = "";
        titleText = "";
        inputScript.mapChoice = 1;
        AutoFade.inst.LoadLevel("menu", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 6)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_1-6", 3f, 2.5f, Color.black);
    }
    else if (levelScript.storyCounter == 7)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("tutorial_4", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 8)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_1-16", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 9)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_1-20", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 10)
    {
        proceedString = "";
        titleText = "";
        // Counters 10 and 15 open level select on chapter 2 or 3 directly, without the fade.
        inputScript.mapChoice = 2;
        SceneManager.LoadScene("level_select");
    }
    else if (levelScript.storyCounter == 11)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_2-5", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 12)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_2-10", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 13)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_2-16", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 14)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_2-20", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 15)
    {
        proceedString = "";
        titleText = "";
        inputScript.mapChoice = 3;
        SceneManager.LoadScene("level_select");
    }
    else if (levelScript.storyCounter == 16)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_3-6", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 17)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_3-14", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 18)
    {
        proceedString = "";
        titleText = "";
        AutoFade.inst.LoadLevel("level_3-20", 3f, 1f, Color.black);
    }
    else if (levelScript.storyCounter == 19)
    {
        titleText = "But they were no longer children and their human bodies had long since withered and returned to the earth\n\nFinnula took her three siblings under her magnificent wings and craned her slender neck towards the sun";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 20)
    {
        titleText = "With one last breath she made her final cry as all four of their bodies turned to stone, leaving a spectacular monument that stands to this day\n\na memento of their myth, a testament to their legend, a celebration of\nthe children of lir.";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 21)
    {
        titleText = "'lir'\nby Sam Carter\n\nThank you for playing my game, I hope you enjoyed it\n\nSee if you can unlock the bonus levels in the fourth chapter by collecting challenge ribbons!";
        tempStoryCount = levelScript.storyCounter;
    }
    else if (levelScript.storyCounter == 22)
    {
        proceedString = "";
        titleText = "";
        // The end of the final run sets maxLevel to 61 before returning to the menu.
        levelScript.levelInstance.maxLevel = 61;
        AutoFade.inst.LoadLevel("menu", 2f, 2.5f, Color.black);
    }
  }

  // Spawn a rock on the first boss level
  void BossSpawn ()
  {
    // The int Range(0, 2) gives 0 or 1: rock1 at a fixed height or rock4 at a random one.
    randOb = UnityEngine.Random.Range(0, 2);

    if (spawnDir == -1f)  // Alternate top and bottom
    {
        spawnDir = 1f;
    }
    else
    {
        spawnDir = -1f;
    }

    // Range(30, 36) gives 30 to 35, so x is 6.0 to 7.0 in steps of 0.2.
    randWidth = UnityEngine.Random.Range(30, 36) / 5f;

    if (randOb == 0)
    {
        spawnOb = rock1;
        // rock1 starts at y 3.5 or -3.5, depending on spawnDir.
        randHeight = 3.5f * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 1)
    {
        spawnOb = rock4;
        randHeight = UnityEngine.Random.Range(0f, 1.5f) * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 2)
    {
        spawnOb = rock2;
        randHeight = UnityEngine.Random.Range(0f, 2.5f) * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 3)
    {
        spawnOb = rock3;
        randHeight = UnityEngine.Random.Range(0f, 2.5f) * spawnDir;
        randPos = new Vector3(7f, randHeight, 2f);
    }

    spawnOb = Instantiate(spawnOb, randPos, transform.rotation);

    // The flag is set on the spawned copy; the prefab keeps its own.
    shrinkScript obScript = spawnOb.GetComponent<shrinkScript>();
    // rock1 moves towards the middle, up when it starts below 0 and down when above; the other
    // choices move up.
    if (randOb == 0)
    {
        if (randHeight < 0f)
        {
            obScript.isObMovingUp = true;
            return;
        }
        obScript.isObMovingDown = true;
        return;
    }
    obScript.isObMovingUp = true;
  }

  // Load the next level or story page
  void NextLevel ()
  {
    // Checks levelNumber against fixed break points. Some levels lead to a story page by setting
    // storyCounter. The boss lead-ins 19, 39 and 59 go to the story only when cygCount meets that
    // boss's quota, and otherwise back to the chapter's select screen. Level 60 and the bonus
    // levels return to chapter 4 select, and any other level loads the next build index.
    if (menuInstance.levelNumber == 5)
    {
        levelScript.storyCounter = 5;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 10)
    {
        levelScript.storyCounter = 6;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 15)
    {
        levelScript.storyCounter = 7;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 19)
    {
        // With firstBoss 30 and 28 cygnets the player is sent back to chapter 1 select instead.
        if (cygCount >= levelScript.firstBoss)
        {
            levelScript.storyCounter = 8;
            AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
            return;
        }
        inputScript.mapChoice = 1;
        SceneManager.LoadScene("level_select");
        return;
    }
    if (menuInstance.levelNumber == 20)
    {
        levelScript.storyCounter = 9;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 24)
    {
        levelScript.storyCounter = 10;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 29)
    {
        levelScript.storyCounter = 11;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 35)
    {
        levelScript.storyCounter = 12;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 39)
    {
        if (cygCount >= levelScript.secondBoss)
        {
            levelScript.storyCounter = 13;
            AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
            return;
        }
        inputScript.mapChoice = 2;
        SceneManager.LoadScene("level_select");
        return;
    }
    if (menuInstance.levelNumber == 40)
    {
        levelScript.storyCounter = 14;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 45)
    {
        levelScript.storyCounter = 15;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 53)
    {
        levelScript.storyCounter = 16;
        AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
        return;
    }
    if (menuInstance.levelNumber == 59)
    {
        if (cygCount >= levelScript.thirdBoss)
        {
            levelScript.storyCounter = 17;
            AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
            return;
        }
        inputScript.mapChoice = 3;
        SceneManager.LoadScene("level_select");
        return;
    }
    if (menuInstance.levelNumber == 60)
    {
        inputScript.mapChoice = 4;
        SceneManager.LoadScene("level_select");
        return;
    }
    if (menuInstance.levelNumber > 60)
    {
        inputScript.mapChoice = 4;
        SceneManager.LoadScene("level_select");
        return;
    }
    AutoFade.inst.LoadLevel(_scene.buildIndex + 1, 2f, 1.5f, Color.black);
  }

  // Spawn a rock on the second boss level
  void BossSpawn2 ()
  {
    // Range(2, 4) gives 2 or 3: rock2 at a random x and height, or rock3 at x 7; both move up.
    randOb = UnityEngine.Random.Range(2, 4);

    if (spawnDir == -1f)  // Alternate top and bottom
    {
        spawnDir = 1f;
    }
    else
    {
        spawnDir = -1f;
    }

    // The same 6.0 to 7.0 x range as BossSpawn.
    randWidth = UnityEngine.Random.Range(30, 36) / 5f;

    if (randOb == 0)
    {
        spawnOb = rock1;
        randHeight = 3f * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 1)
    {
        spawnOb = rock4;
        randHeight = UnityEngine.Random.Range(0f, 1.5f) * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 2)
    {
        spawnOb = rock2;
        randHeight = UnityEngine.Random.Range(0f, 2.5f) * spawnDir;
        randPos = new Vector3(randWidth, randHeight, 2f);
    }
    else if (randOb == 3)
    {
        spawnOb = rock3;
        randHeight = UnityEngine.Random.Range(0f, 2.5f) * spawnDir;
        randPos = new Vector3(7f, randHeight, 2f);
    }

    spawnOb = Instantiate(spawnOb, randPos, transform.rotation);

    shrinkScript obScript = spawnOb.GetComponent<shrinkScript>();
    if (randOb == 0)
    {
        if (randHeight < 0f)
        {
            obScript.isObMovingUp = true;
            return;
        }
        obScript.isObMovingDown = true;
        return;
    }
    obScript.isObMovingUp = true;
  }

  // Spawn a plant on the first boss level
  void PlantSpawn ()
  {
    // The choice is 0 or 1; plant1 starts at x 15.1 to 18.1 and plant2 at half that, 7.55 to 9.05,
    // both at y -3.3.
    float plantChoice = UnityEngine.Random.Range(0, 2);
    float plantX = UnityEngine.Random.Range(15.1f, 18.1f);

    if (plantChoice == 0f)
    {
        tempPlant = Instantiate(plant1, new Vector3(plantX, -3.3f, 10f), transform.rotation).GetComponent<shrinkScript>();
    }
    else if (plantChoice == 1f)
    {
        tempPlant = Instantiate(plant2, new Vector3(plantX / 2f, -3.3f, 10f), transform.rotation).GetComponent<shrinkScript>();
    }
    // tempPlant is set in both cases, since the choice is only 0 or 1.
    tempPlant.isObMovingUp = true;
  }

  // Try the Facebook app first, then the web page
  IEnumerator OpenFacebookPage ()
  {
    // Tries the app link first; if the app opens, this application pauses and OnApplicationPause
    // sets leftApp within the one-second wait. If no pause happened, the web page opens instead.
    isLooking = true;
    Application.OpenURL("fb://page/FACEBOOK_PAGE_ID");

    yield return new WaitForSeconds(1f);

    if (leftApp)
    {
        // Cleared so the next press starts fresh.
        leftApp = false;
    }
    else
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }
    isLooking = false;
  }

  void OnApplicationPause ()
  {
    // Any pause sets leftApp, and it stays set until OpenFacebookPage reads it.
    leftApp = true;
  }

  void CygCheck (int count)
  {
  }

  /// <summary>
  /// Stores 1 and shows the menu title; it does not call heartScript.GDPR.
  /// </summary>
  public void GDPR_firstShown ()
  {
    SoundEffectsHelper.Instance.MakeClick();
    PlayerPrefs.SetInt("gdpr", 1);
    gdprOb.SetActive(false);
    isMenuText = true;
  }

  /// <summary>
  /// If ads are off (2), a press turns them on at once; otherwise it only toggles the given panel.
  /// In this class only SetGDPR stores 2.
  /// </summary>
  public void GDPR_Click (GameObject gdpr)
  {
    SoundEffectsHelper.Instance.MakeClick();

    if (PlayerPrefs.GetInt("gdpr") == 2)  // Turn targeted ads back on
    {
        heartScript.hInst.GDPR(false);
        PlayerPrefs.SetInt("gdpr", 1);
        gdprText.text = "Targeted Ads On";
        return;
    }

    if (gdpr.activeSelf)
    {
        gdpr.SetActive(false);
        return;
    }
    gdpr.SetActive(true);
  }

  /// <summary>
  /// Stores 2 and passes true to heartScript.GDPR, where GDPR_Click passes false when it turns ads
  /// back on.
  /// </summary>
  public void SetGDPR (GameObject gdpr)
  {
    SoundEffectsHelper.Instance.MakeClick();
    heartScript.hInst.GDPR(true);
    PlayerPrefs.SetInt("gdpr", 2);
    gdprText.text = "Targeted Ads Off";
    gdpr.SetActive(false);
  }
}
