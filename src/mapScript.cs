using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mapScript : MonoBehaviour
{
    //map number
    public int mapNum;

    //animation vars
    bool isAnimating;
    private Animator mapAnim;
	private GameObject mapSel;
	private GameObject mapCanvas;
	private GameObject mapCanvas2;

    //references to menu
	private GameObject menuL;
  	private GameObject menuR;
 
	//cyg text
  	public Text cygText;

    void Awake()
    {
        //find objects
        mapCanvas = GameObject.FindGameObjectWithTag("mapCanvas");
        mapCanvas2 = GameObject.FindGameObjectWithTag("mapCanvas2");

        menuL = GameObject.FindGameObjectWithTag("menuL");
        menuR = GameObject.FindGameObjectWithTag("menuR");

        // Runs in Awake so mapChoice is at least 1 before any map's Start reads it to place
        // itself.
        if (this.mapNum == 1 && inputScript.mapChoice < 1)
        {
            inputScript.mapChoice = 1;
        }
    }

    void Start()
    {
        //find animator for use later
        mapAnim = GetComponent<Animator>();

        levelScript.isSkip = 0;

		//onnly have menu for the right map turned on at the start (the rest are turned off)
		menuR.SetActive(false);
    	menuL.SetActive(false);

        //0 = left anchor, -0.7 = normal center, 11 = right anchor
        if(this.mapNum == 1)
        {
            mapSel = GameObject.FindGameObjectWithTag("map1");

            if(inputScript.mapChoice > 1)
            {
                this.transform.position = new Vector3(-11, -0.7f, 0);
            }
            else
            {
                menuL.SetActive(true);
            }
        }
        else if(this.mapNum == 2)
        {
            mapSel = GameObject.FindGameObjectWithTag("map2");

            if(inputScript.mapChoice == 2)
            {
                this.transform.position = new Vector3(0, -0.7f, 0);
            }
            else if(inputScript.mapChoice > 2)
            {
                this.transform.position = new Vector3(-11, -0.7f, 0);
            }
        }
        else if(this.mapNum == 3)
        {
            mapSel = GameObject.FindGameObjectWithTag("map3");

            if(inputScript.mapChoice == 3)
            {
                this.transform.position = new Vector3(0, -0.7f, 0);
            }
            else if(inputScript.mapChoice > 3)
            {
                this.transform.position = new Vector3(-11, -0.7f, 0);
            }
        }
		else if(this.mapNum == 4)
        {
            mapSel = GameObject.FindGameObjectWithTag("map4");

            if(inputScript.mapChoice == 4)
            {
				menuR.SetActive(true);		
                this.transform.position = new Vector3(0, -0.7f, 0);
            }
        }

        //turn off selection screen
        if(mapSel != null)
        {
        	mapSel.SetActive(false); 
        	mapCanvas2.SetActive(false);
		}
    }

    void Update()
    {
        //if you click on the right arrow
        if(inputScript.mapMove)
        {
            //if it's your level, move to the center
            if(this.mapNum == inputScript.mapChoice)
            {
                //don't do it while animating
                if(!isAnimating)
                {
                    StartCoroutine(MapChange(new Vector3(0, -0.7f, 0)));
                }
            }
            //if it's to your right, move to the left side (offscreen)
            else if(this.mapNum < inputScript.mapChoice)
            {
                //don't do it while animating
                if(!isAnimating)
                {
                    StartCoroutine(MapChange(new Vector3(-11, -0.7f, 0)));
                }
            }
        }
        //if you click on the left arrow
        else if(inputScript.mapMoveBack)
        {
            //if it's your level, move to the center
            if(this.mapNum == inputScript.mapChoice)
            {
                //don't do it while animating
                if(!isAnimating)
                {
                    StartCoroutine(MapChange(new Vector3(0, -0.7f, 0)));
                }
            }
            //if it's to your left, move right (offscreen)
            else if(this.mapNum > inputScript.mapChoice)
            {
                 //don't do it while animating
                if(!isAnimating)
                {
                    StartCoroutine(MapChange(new Vector3(11, -0.7f, 0)));
                }
            }
        }

	    //SELECTION SCREEN STUFF

	  
	    else if(inputScript.mapZoom)
	    {
			//only do for current map
			if (this.mapNum == inputScript.mapChoice)
			{
				//don't do it while animating
				if(!isAnimating)
				{
					//if on preview, go to selection screen (and turn preview off)
					if(this.transform.localScale.x == 1)
					{
						inputScript.isMapZoomed = true;

						mapAnim.SetTrigger("swivel");
						StartCoroutine(MapChange(new Vector3(0, 0, 0)));
					}

					//if on selection screen, turn off preview
					else
					{
                        //turn off if clicked
                        inputScript.isMapZoomed = false;

						if(mapSel != null)
			        	{
							mapCanvas2.SetActive(false);
							mapSel.SetActive(false);
						}
						mapAnim.SetTrigger("swivel_back");
						StartCoroutine(MapChange(new Vector3(0, -0.7f, 0)));
					}
				}
			}
       		
    	}
	    
		
    }

    //move to picture
    IEnumerator MapChange(Vector3 focus)
    {
        isAnimating = true;
		mapCanvas.SetActive(false);
		menuR.SetActive(false);
		menuL.SetActive(false);
		
        //move to position
        var path = new List<Vector3>();
        path.Add(transform.position);
        path.Add(focus);
        
        var s = new GoSpline(path, false);

        // mapZoom is still set during the tween, so this branch choice holds even after the yield.
        if(!inputScript.mapZoom)
        {
            yield return StartCoroutine(Go.to(transform, 1.5f, new GoTweenConfig().positionPath(s).setEaseType(GoEaseType.QuartOut)).waitForCompletion());
            mapCanvas.SetActive(true); 
        }
        else
        {
            yield return StartCoroutine(Go.to(transform, 1.5f, new GoTweenConfig().positionPath(s).setEaseType(GoEaseType.QuartOut)).waitForCompletion());
            
            // A target y of 0 means zoom in, so the selection screen is shown; any other target
            // restores the preview canvas.
            if(focus.y == 0 && mapSel != null)
            {
                mapSel.SetActive(true);
				cygText.text = menuScript.menuInstance.cygCount.ToString() + "/210";
				mapCanvas2.SetActive(true);
            }
            else
            {
                mapCanvas.SetActive(true); 
            }
        }

	//set the level name for the menu script
	if(inputScript.mapChoice == 1)
	{	
		menuL.SetActive(true);
		menuScript.menuInstance.selectText = "1. lake derravaragh";
		menuScript.menuInstance.unlockText = "Tap painting to choose chapter";
	}
	else if(inputScript.mapChoice == 2)
	{
		menuScript.menuInstance.selectText = "2. straits of moyle";
		// Chapter 2 reads as unlocked once maxLevel is past 20, and chapter 3 once it is past 40.
		if (levelScript.levelInstance.maxLevel > 20)
		{
			menuScript.menuInstance.unlockText = "Tap painting to choose chapter";
		}
		else
		{
			menuScript.menuInstance.unlockText = "Beat Chapter 1 to play";
		}
	}
	else if(inputScript.mapChoice == 3)
	{
		menuScript.menuInstance.selectText = "3. inish glora";
		if (levelScript.levelInstance.maxLevel > 40)
		{
			menuScript.menuInstance.unlockText = "Tap painting to choose chapter";
		}
		else
		{
			menuScript.menuInstance.unlockText = "Beat Chapter 2 to play";
		}
	}
	else if(inputScript.mapChoice == 4)
	{ 
		menuR.SetActive(true);
		menuScript.menuInstance.selectText = "4. bonus chapter";
		menuScript.menuInstance.unlockText = "Collect ribbons to unlock levels";
	}


		
	menuScript.menuInstance.isFadeIn = true;
	menuScript.menuInstance.isFadeOut = false;


        //reset vars
        inputScript.mapMove = false;
        inputScript.mapMoveBack = false;
        inputScript.mapZoom = false;
        isAnimating = false;
    }
}
