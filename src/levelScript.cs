/*
 * Keeps the player's progress and the per-level tables as a scene singleton. Start loads the save;
 * copies the saved max level, gold flags and hearts; fills four parallel level lists; and builds
 * best-result lists from the save. RippleSave and RippleReset write that state back through
 * SaveData and SaveLoad.Save, and SwitchMusic toggles the attached AudioSource. Other scripts
 * reach it through levelInstance and the static session fields.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class levelScript : MonoBehaviour
{
    //access to script
    public static levelScript levelInstance;

    //audio vars
    public bool isSoundEffectsOff;
    public bool isMusicOff;
    /// <summary>
    /// Fetched from this same GameObject in Start, so SwitchMusic needs an AudioSource component
    /// here.
    /// </summary>
    AudioSource mainMusic;

    //level vars
    public int maxLevel;
    /// <summary>
    /// Copied from SaveData in Start, written back by RippleSave and cleared by RippleReset.
    /// </summary>
    public bool isGold1Caught; 
	public bool isGold2Caught; 
	public bool isGold3Caught;


    // Level lists
    public List<int> allCyg = new List<int>();
    /// <summary>
    /// One slot per table index (0 to 65), filled from SaveData or with zeros in Start. RippleSave
    /// writes back one slot per call.
    /// </summary>
    public List<int> bestCounts = new List<int>();
    public List<float> bestTimes = new List<float>();
    public List<int> bestCyg = new List<int>();

    public List<int> tapCounts = new List<int>();
    public  List<float> levelTimes = new List<float>();
    public  List<int> cygCounts = new List<int>();


    void Awake()
    {
        // A second instance only logs an error. It still replaces the reference, so the latest
        // Awake wins.
        if(levelInstance != null)
        {
            Debug.LogError("Multiple instances of Level!");
        }
        levelInstance = this;
    }

    void Start () 
    {
        // The save has to be loaded before any SaveData field below is read.
        SaveLoad.Load();

        //set up music
        isSoundEffectsOff = false;
        isMusicOff = false;
        mainMusic = GetComponent<AudioSource>();

        // maxLevel also decides below whether the saved best arrays are read: at 0 they are
        // skipped.
        maxLevel = SaveData.scoreLevel;

        isGold1Caught = SaveData.isG1Unlock;
        isGold2Caught = SaveData.isG2Unlock;
        isGold3Caught = SaveData.isG3Unlock;

        // boss fights
        firstBoss = 40;
        secondBoss = 80;
        thirdBoss = 140;

        // Hearts come from the save and go back in RippleSave; RippleReset leaves them alone.
        heartCount = SaveData.saveHearts;

        firstLevel = 10;
        // These session statics are reset whenever this component starts.
        isReplay = false;
        isChallenge = false;
        storyCounter = 0;

        // Index 0 is a zero placeholder, so the level tables line up with the best-result lists,
        // which also start at index 0.
        tapCounts.Add(0);
        levelTimes.Add(0);
        cygCounts.Add(0);
        allCyg.Add(0);

        // chapter 1
        tapCounts.Add(1);
        tapCounts.Add(4);
        tapCounts.Add(2);
        tapCounts.Add(3);
        tapCounts.Add(3);
        levelTimes.Add(3);  
        levelTimes.Add(8); 
        levelTimes.Add(5);
        levelTimes.Add(6);
        levelTimes.Add(6);
        cygCounts.Add(1);
        allCyg.Add(1);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);

        tapCounts.Add(2);
        tapCounts.Add(2);
        tapCounts.Add(1);
        tapCounts.Add(2);
        tapCounts.Add(3);
        levelTimes.Add(5);  
        levelTimes.Add(6); 
        levelTimes.Add(4);
        levelTimes.Add(8);
        levelTimes.Add(10);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(4);
        allCyg.Add(6);

        tapCounts.Add(4);
        tapCounts.Add(6);
        tapCounts.Add(8);
        tapCounts.Add(5);
        tapCounts.Add(6);
        levelTimes.Add(8);  
        levelTimes.Add(12); 
        levelTimes.Add(15);
        levelTimes.Add(10);
        levelTimes.Add(15);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(1);
        allCyg.Add(4);
        cygCounts.Add(2);
        allCyg.Add(5);
        cygCounts.Add(1);
        allCyg.Add(5);

        tapCounts.Add(1);
        tapCounts.Add(1);
        tapCounts.Add(4);
        tapCounts.Add(5);
        levelTimes.Add(4);  
        levelTimes.Add(5); 
        levelTimes.Add(12);
        levelTimes.Add(15);
        cygCounts.Add(1);
        allCyg.Add(1);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(4);
        allCyg.Add(7);

        // A single entry at index 20. Matching single entries sit at indices 40 and 60.
        tapCounts.Add(1);
        levelTimes.Add(1);  
        cygCounts.Add(1);
        allCyg.Add(1);

        tapCounts.Add(2);
        tapCounts.Add(2);
        tapCounts.Add(4);
        levelTimes.Add(5);  
        levelTimes.Add(5); 
        levelTimes.Add(12);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);

        tapCounts.Add(5);
        tapCounts.Add(4);
        tapCounts.Add(6);
        tapCounts.Add(3);
        tapCounts.Add(6);
        tapCounts.Add(5);
        levelTimes.Add(10);
        levelTimes.Add(10);
        levelTimes.Add(12);
        levelTimes.Add(15);
        levelTimes.Add(12);
        levelTimes.Add(14);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(6);

        tapCounts.Add(4);
        tapCounts.Add(4);
        tapCounts.Add(6);
        tapCounts.Add(3);
        tapCounts.Add(3);
        levelTimes.Add(10);  
        levelTimes.Add(5); 
        levelTimes.Add(10);
        levelTimes.Add(12);
        levelTimes.Add(8);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);

        tapCounts.Add(5);
        tapCounts.Add(8);
        tapCounts.Add(4);
        tapCounts.Add(4);
        tapCounts.Add(8);
        levelTimes.Add(8);  
        levelTimes.Add(12); 
        levelTimes.Add(5);
        levelTimes.Add(20);
        levelTimes.Add(20);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(4);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(2);
        allCyg.Add(3);      

        tapCounts.Add(2);
        levelTimes.Add(2);
        cygCounts.Add(2);
        allCyg.Add(2);

        tapCounts.Add(10);
        tapCounts.Add(10);
        tapCounts.Add(12);
        tapCounts.Add(16);
        tapCounts.Add(18);
        levelTimes.Add(20);  
        levelTimes.Add(20); 
        levelTimes.Add(24);
        levelTimes.Add(40);
        levelTimes.Add(40);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(3);
        allCyg.Add(6);
        cygCounts.Add(3);
        allCyg.Add(6);

        tapCounts.Add(6);
        tapCounts.Add(10);
        tapCounts.Add(12);
        tapCounts.Add(16);
        tapCounts.Add(4);
        tapCounts.Add(8);
        tapCounts.Add(10);
        tapCounts.Add(8);
        levelTimes.Add(24);  
        levelTimes.Add(20); 
        levelTimes.Add(12);
        levelTimes.Add(30);
        levelTimes.Add(14);
        levelTimes.Add(10);
        levelTimes.Add(16);
        levelTimes.Add(14);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(5);
        cygCounts.Add(2);
        allCyg.Add(6);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(3);
        allCyg.Add(6);

        tapCounts.Add(6);
        tapCounts.Add(18);
        tapCounts.Add(10);
        tapCounts.Add(8);
        tapCounts.Add(10);
        tapCounts.Add(10);
        levelTimes.Add(8);  
        levelTimes.Add(36); 
        levelTimes.Add(15);
        levelTimes.Add(18);
        levelTimes.Add(20);
        levelTimes.Add(16);
        cygCounts.Add(2);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(1);
        allCyg.Add(2);
        cygCounts.Add(1);
        allCyg.Add(3);
        cygCounts.Add(2);
        allCyg.Add(4);
        cygCounts.Add(2);
        allCyg.Add(3);

        tapCounts.Add(1);
        levelTimes.Add(1);  
        cygCounts.Add(1);
        allCyg.Add(1);

        // Indices 61 to 64 take -1 taps and 0 time, with equal cygCounts and allCyg. Index 65,
        // just below, follows the same pattern and ends the 66 entries.
        tapCounts.Add(-1);
        levelTimes.Add(0);  
        cygCounts.Add(8);
        allCyg.Add(8);
        tapCounts.Add(-1);
        levelTimes.Add(0);  
        cygCounts.Add(24);
        allCyg.Add(24);
        tapCounts.Add(-1);
        levelTimes.Add(0);  
        cygCounts.Add(12);
        allCyg.Add(12);
        tapCounts.Add(-1);
        levelTimes.Add(0);  
        cygCounts.Add(19);
        allCyg.Add(19);

        tapCounts.Add(-1);
        levelTimes.Add(0);  
        cygCounts.Add(18);
        allCyg.Add(18);

        // One best-result slot for each of the 66 par entries, so a level number indexes both.
        for(int i = 0; i <= 75-firstLevel; i++)
		{
			// With firstLevel 10, the loop runs i = 0 to 65. Above 0, the saved arrays are read
			// and must hold at least 66 entries; at 0, every slot is zero.
			if (maxLevel > 0)
			{
				bestCounts.Add(SaveData.saveCounts[i]);
				bestTimes.Add(SaveData.saveTimes[i]);
				bestCyg.Add(SaveData.saveCyg[i]);
			}

			else
			{
				bestCounts.Add(0);
				bestTimes.Add(0);
				bestCyg.Add(0); 
			}
		}

    }

    /// <summary>
    /// Statics outlive this component across scene loads. isMazeBeaten and isSkip are not set here,
    /// though mapScript's Start sets isSkip to 0.
    /// </summary>
    public static bool isChallenge;
    public static bool isReplay;
    public static int storyCounter;
    public static bool isMazeBeaten; 
	public static int isSkip; 

	public static int firstBoss; 
	public static int secondBoss; 
	public static int thirdBoss; 


    /// <summary>
    /// Set to 10 in Start. It fixes the best-result loop's last index at 75 - 10 = 65.
    /// </summary>
    public int firstLevel;
    public int heartCount;

    /// <summary>
    /// Saves only the best-result slot for the menu's current levelNumber. That number must be
    /// 65 or below to fit both the best-result lists and the SaveData arrays.
    /// </summary>
    public void RippleSave()
    {
        // maxLevel, the gold flags and hearts are written in full on every call, while the other
        // SaveData best slots keep their earlier values.
        SaveData.scoreLevel = this.maxLevel;

        SaveData.isG1Unlock = this.isGold1Caught;
        SaveData.isG2Unlock = this.isGold2Caught;
        SaveData.isG3Unlock = this.isGold3Caught;

        // levelNumber picks the same slot in both places, because Start copied SaveData index i
        // into list index i.
        SaveData.saveCounts[menuScript.menuInstance.levelNumber] = bestCounts[menuScript.menuInstance.levelNumber];
        SaveData.saveTimes[menuScript.menuInstance.levelNumber] = bestTimes[menuScript.menuInstance.levelNumber];
        SaveData.saveCyg[menuScript.menuInstance.levelNumber] = bestCyg[menuScript.menuInstance.levelNumber];

        SaveData.saveHearts = heartCount;
        // Save runs last, so the file gets every field set above.
        SaveLoad.Save();
    }

    public void RippleReset()
    {
        // Progress and all 66 best slots are cleared in memory and in SaveData, then saved;
        // heartCount is not touched.
        this.maxLevel = 0;

        this.isGold1Caught = false;
        this.isGold2Caught = false;
        this.isGold3Caught = false;

        SaveData.scoreLevel = this.maxLevel;

        SaveData.isG1Unlock = this.isGold1Caught;
        SaveData.isG2Unlock = this.isGold2Caught;
        SaveData.isG3Unlock = this.isGold3Caught;

        // 66 matches the number of best-result slots created in Start.
        for (int i = 0; i < 66; i++) 
        {
            // levelInstance is this object when only one instance exists.
            levelInstance.bestCounts[i] = 0;
            levelInstance.bestTimes[i] = 0f;
            levelInstance.bestCyg[i] = 0;

            SaveData.saveCounts[i] = 0;
            SaveData.saveTimes[i] = 0f;
            SaveData.saveCyg[i] = 0;
        }
        SaveLoad.Save();
    }

	public bool isAdLoading; 


    public void SwitchMusic()
    {
        // The toggle follows the AudioSource's real playing state rather than isMusicOff, and then
        // rewrites the flag to match.
        if (mainMusic.isPlaying)
        {
            mainMusic.Stop();
            isMusicOff = true;
        }

        else
        {
            mainMusic.Play();
            isMusicOff = false;
        }
    }
}
