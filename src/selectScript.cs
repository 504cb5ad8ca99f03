/*
 * Runs one level-select tile identified by number. On each enable it decides whether the tile is
 * open: tiles numbered up to 60 need number to be no more than maxLevel, tiles 20, 40 and 60 also
 * need enough collected cygnets, and tiles 61 to 65 need enough ribbons. An open tile spins a
 * quarter turn in Update, then reveals its ribbons and score label, which OnGUI draws. Closed gate
 * tiles instead show how many cygnets or ribbons are still missing. When inputScript.isChoice is
 * set, each tile not marked isEnded shrinks away and destroys itself.
 */
using UnityEngine;

public class selectScript : MonoBehaviour
{

    public GUISkin selGUI;
    public GUISkin selGUI2;
    /// <summary>
    /// Grows by 0.001 on each frame of the shrink before it is applied, so the shrink speeds up; it
    /// is never reset.
    /// </summary>
    float shrinkRate = 0.005f;
    public int number;
    Vector2 thisPos;
    Vector3 shrink;
    public bool isOk;
    public bool isEnded;
    int selFont;

    /// <summary>
    /// Keeps the score label hidden until a spin has finished; OnDisable sets it back.
    /// </summary>
    bool isHide = true;
    bool isRotate;

    GameObject redRib;
    GameObject greenRib;
    GameObject blueRib;
    float rotateAngle;

    string tempCygText;
    int cygCount;

    int redRibCount;
    int blueRibCount;
    int greenRibCount;
    int ribCount;
    float selAdjust;

    void Start()
    {
        // Only an exact factor of 1 moves the number label 10 pixels further down.
        if(logoScript.scalingFact == 1f)
        {
            selAdjust = 10;
        }
        else
        {
            selAdjust = 0;
        }

        // Read once, so the labels stay where the tile was on screen at Start.
        thisPos = Camera.main.WorldToScreenPoint(transform.position);
        // On a 1000-pixel-wide screen at factor 1 this is 29, which gives 19 for the small labels
        // and 40 for the number label.
        selFont = (int)((0.029F * Screen.width)/logoScript.scalingFact);

        // Ordinary tiles below 60, other than 20 and 40, carry three ribbon children, and tiles
        // above 60 carry only a red one. Those children must exist, because .gameObject is read
        // straight from the Find result. Tiles 20, 40 and 60 keep all three references null.
        if(number != 20 && number != 40 && number < 60)
        {        
        redRib = transform.Find("ribbon_red").gameObject;
        greenRib = transform.Find("ribbon_green").gameObject;
        blueRib = transform.Find("ribbon_blue").gameObject;
        }
        if (number > 60)
        {
            redRib = transform.Find("ribbon_red").gameObject;
        }

        if (redRib != null) { redRib.SetActive(false); }
        if (greenRib != null) { greenRib.SetActive(false); }
        if (blueRib != null) { blueRib.SetActive(false); }

    }

    void OnEnable()
    {
        // The spin restarts from upright each time the tile is enabled.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        rotateAngle = 0f;

        // Totals are gathered only for gated tiles, so cygCount stays 0 elsewhere. The loop runs
        // over bestCyg, so bestTimes, allCyg, bestCounts, levelTimes and tapCounts must be at
        // least as long.
        if (number == 20 || number == 40 || number == 60 || number >= 61)
        {
            if (levelScript.levelInstance != null)
            {
                redRibCount =0;
                blueRibCount = 0;
                greenRibCount = 0;
                ribCount = 0;
                cygCount = 0;
                int t = 0;
                // A ribbon counts for each entry: blue when a best time is set and within the
                // level time, red when a best cygnet count is set and reaches the level total, and
                // green when a best tap count is set and within the tap limit. Zero means no
                // record, so an unplayed level earns no ribbon. Three perfect levels give a
                // ribCount of 9.
                foreach (int result in levelScript.levelInstance.bestCyg)
                {
                    // Only the first 61 entries add to the cygnet total, while ribbons are counted
                    // over all entries.
                    if (t < 61)
                    {
                        cygCount += result;
                    }
                    if (levelScript.levelInstance.bestTimes[t] != 0 && levelScript.levelInstance.bestTimes[t] <= levelScript.levelInstance.levelTimes[t])
                    {
                        blueRibCount++;
                    }
                    if (levelScript.levelInstance.bestCyg[t] != 0 && levelScript.levelInstance.bestCyg[t] >= levelScript.levelInstance.allCyg[t])
                    {
                        redRibCount ++;
                    }
                    if (levelScript.levelInstance.bestCounts[t] != 0 && levelScript.levelInstance.bestCounts[t] <= levelScript.levelInstance.tapCounts[t])
                    {
                        greenRibCount ++;
                    }
                    t++;
                }

                ribCount = blueRibCount + redRibCount + greenRibCount;

                // Each caught gold adds 4 cygnets, so all three together add 12.
                if (levelScript.levelInstance.isGold1Caught)
                {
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

            levelScript.isMazeBeaten = false;

        }

        // Tiles numbered up to 60 also need number to be no more than maxLevel; 61 to 65 are
        // judged on ribbons alone. isOk and isRotate are only ever set to true here and are not
        // cleared by this component.
        if (number <= levelScript.levelInstance.maxLevel)
        {
            if (number == 20)
            {
                // With a threshold of 60 and 57 cygnets gathered, the gate stays shut and OnGUI
                // shows 3 more.
                if (cygCount >= levelScript.firstBoss)
                {
                    isOk = true;
                    isRotate = true;
                }
            }
            else if (number == 40)
            {
                if (cygCount >= levelScript.secondBoss)
                {
                    isOk = true;
                    isRotate = true;
                }
            }
            else if (number == 60)
            {
                if (cygCount >= levelScript.thirdBoss)
                {
                    isOk = true;
                    isRotate = true;
                }
            }
            else if (number != 20 && number != 40 && number < 60)
            {
                isOk = true;
                isRotate = true;
            }
        }

        // Ribbon gates step by 10, from 30 at tile 61 to 70 at tile 65.
        if (number == 61)
        {
            if (ribCount >= 30)
            {
                isOk = true;
                isRotate = true;
            }
        }
        else if (number == 62)
        {
            if (ribCount >= 40)
            {
                isOk = true;
                isRotate = true;
            }
        }
        else if (number == 63)
        {
            if (ribCount >= 50)
            {
                isOk = true;
                isRotate = true;
            }
        }
        else if (number == 64)
        {
            if (ribCount >= 60)
            {
                isOk = true;
                isRotate = true;
            }
        }
        else if (number == 65)
        {
            if (ribCount >= 70)
            {
                isOk = true;
                isRotate = true;
            }
        }




    }

    void OnDisable()
    {
        isHide = true;

        if (redRib != null) { redRib.SetActive(false); }
        if (greenRib != null) { greenRib.SetActive(false); }
        if (blueRib != null) { blueRib.SetActive(false); }
    }

    void Update()
    {

        // rotateAngle drops 2 degrees per frame, not per second, so the spin takes 45 frames to
        // reach -90. The rotation turns equally about y and z in opposite directions.
        if (isRotate)
        {
            rotateAngle -= 2;
            transform.rotation = Quaternion.Euler(new Vector3(0, rotateAngle, rotateAngle * -1));

            if (rotateAngle <= -90)
            {
                // Ribbons are revealed from the records at index number. For ordinary tiles the
                // red ribbon needs best cygnets equal to the total, while the count in OnEnable
                // accepts greater or equal. Tile 60 takes neither branch.
                if (number < 60 && redRib != null)
                {
                    if (levelScript.levelInstance.allCyg[number] == levelScript.levelInstance.bestCyg[number])
                    {
                        redRib.SetActive(true);
                    }
                    if (levelScript.levelInstance.bestCounts[number] != 0 && levelScript.levelInstance.bestCounts[number] <= levelScript.levelInstance.tapCounts[number])
                    {
                        greenRib.SetActive(true);
                    }
                    if (levelScript.levelInstance.bestTimes[number] != 0 && levelScript.levelInstance.bestTimes[number] <= levelScript.levelInstance.levelTimes[number])
                    {
                        blueRib.SetActive(true);
                    }
                }
                else if (number > 60)
                {
                    if (levelScript.levelInstance.allCyg[number] == levelScript.levelInstance.bestCyg[number] && redRib != null)
                    {
                        redRib.SetActive(true);
                    }
                }
                // Clearing isRotate ends the spin and lets OnGUI show the score label.
                isHide = false;
                isRotate = false;
            }
        }

        // Each frame subtracts the grown shrinkRate from all three axes: 0.006, then 0.007, and so
        // on. A tile of scale 1 therefore reaches 0 after 40 frames (40 × 51 / 2 = 1020
        // thousandths) and is destroyed. isEnded exempts a tile.
        if (inputScript.isChoice && !isEnded)
        {

            shrinkRate += 0.001F;
            shrink = new Vector3(transform.localScale.x - shrinkRate,
                                 transform.localScale.y - shrinkRate,
                                 transform.localScale.z - shrinkRate);
            transform.localScale = shrink;
                
                
            if (transform.localScale.x <= 0)
            {
                Destroy(gameObject);
            }
        }
        
    }

    void OnGUI()
    {



        // Shows best and total cygnets for the tile's level, on ordinary tiles only and only after
        // the spin. GUI y runs downward, hence Screen.height minus thisPos.y.
        if (!isRotate && !isHide && number != 20 && number != 40 && number < 60)
        {
            GUI.skin = selGUI2;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            GUI.skin.label.fontSize = (int)((selFont / 1.5f));
            GUI.Label(new Rect(thisPos.x - (1.65F * Screen.width / 20), Screen.height - thisPos.y - (0.925F * Screen.width / 20), Screen.width / 10, Screen.width / 10), (levelScript.levelInstance.bestCyg[number]).ToString() + "/" + (levelScript.levelInstance.allCyg[number]).ToString()+"\n");
        }

        GUI.skin = selGUI;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        // Gate hints are drawn only while short of the threshold, so the shortfall is at least 1
        // and one of the two texts is always set. Each hint box is Screen.width/10 square and
        // centred on the tile.
        if (number == 20)
        {
            if (cygCount < levelScript.firstBoss)
            {
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tC = levelScript.firstBoss - cygCount;
                if (tC > 1)
                {
                    tempCygText = tC.ToString() + " more cygnets\nrequired";
                }
                else if (tC == 1)
                {
                    tempCygText = tC.ToString() + " more cygnet\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 40)
        {
            if (cygCount < levelScript.secondBoss)
            {
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tC = levelScript.secondBoss - cygCount;
                if (tC > 1)
                {
                    tempCygText = tC.ToString() + " more cygnets\nrequired";
                }
                else if (tC == 1)
                {
                    tempCygText = tC.ToString() + " more cygnet\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 60)
        {
            if (cygCount < levelScript.thirdBoss)
            {
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tC = levelScript.thirdBoss - cygCount;
                if (tC > 1)
                {
                    tempCygText = tC.ToString() + " more cygnets\nrequired";
                }
                else if (tC == 1)
                {
                    tempCygText = tC.ToString() + " more cygnet\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 61)
        {
            // Ribbon hints switch to selGUI2, so the font size set at the end of OnGUI then goes
            // to that skin instead of selGUI.
            if (ribCount < 30)
            {
                GUI.skin = selGUI2;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tRb = 30 - ribCount;
                if (tRb > 1)
                {
                    tempCygText = tRb.ToString() + " more ribbons\nrequired";
                }
                else if (tRb == 1)
                {
                    tempCygText = tRb.ToString() + " more ribbon\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 62)
        {
            if (ribCount < 40)
            {
                GUI.skin = selGUI2;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tRb = 40 - ribCount;
                if (tRb > 1)
                {
                    tempCygText = tRb.ToString() + " more ribbons\nrequired";
                }
                else if (tRb == 1)
                {
                    tempCygText = tRb.ToString() + " more ribbon\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 63)
        {
            if (ribCount < 50)
            {
                GUI.skin = selGUI2;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tRb = 50 - ribCount;
                if (tRb > 1)
                {
                    tempCygText = tRb.ToString() + " more ribbons\nrequired";
                }
                else if (tRb == 1)
                {
                    tempCygText = tRb.ToString() + " more ribbon\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 64)
        {
            if (ribCount < 60)
            {
                GUI.skin = selGUI2;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tRb = 60 - ribCount;
                if (tRb > 1)
                {
                    tempCygText = tRb.ToString() + " more ribbons\nrequired";
                }
                else if (tRb == 1)
                {
                    tempCygText = tRb.ToString() + " more ribbon\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }
        else if (number == 65)
        {
            if (ribCount < 70)
            {
                GUI.skin = selGUI2;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.skin.label.fontSize = (int)((selFont / 1.5f));
                int tRb = 70 - ribCount;
                if (tRb > 1)
                {
                    tempCygText = tRb.ToString() + " more ribbons\nrequired";
                }
                else if (tRb == 1)
                {
                    tempCygText = tRb.ToString() + " more ribbon\nrequired";
                }

                GUI.Label(new Rect(thisPos.x - (Screen.width / 20), Screen.height - thisPos.y - (Screen.width / 20), Screen.width / 10, Screen.width / 10), tempCygText);
            }
        }



        // The tile number is drawn last, in a box Screen.width/8 wide centred on the tile, with
        // its top at the tile's centre plus selAdjust.
        GUI.skin.label.fontSize = (int)(selFont*1.4f);
        GUI.Label(new Rect(thisPos.x - (Screen.width / 16), Screen.height - thisPos.y + selAdjust, Screen.width / 8, Screen.width / 10), number.ToString());

    }
}
