using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes the first touch by the menuScript mode flags: level play, the tutorials, the level menu,
/// the main menu, map select and story. The else-if order means only the first matching mode
/// handles a tap.
/// </summary>
public class inputScript : MonoBehaviour
{
	private void Start()
	{
		this._scene = SceneManager.GetActiveScene();
		this.adX = Screen.width / 8;
		this.adY = Screen.height - Screen.height / 5;
		this.tutTimer = 0f;
		this.ripHeight = -3f;
		// The statics below live across scene loads, so every scene start has to reset them.
		inputScript.tapCount = 0;
		inputScript.isMapZoomed = false;
		inputScript.isChoice = false;
		inputScript.mapMove = false;
		inputScript.mapMoveBack = false;
		inputScript.mapZoom = false;
		this.finger = GameObject.FindGameObjectWithTag("finger");
		this.finger1 = GameObject.FindGameObjectWithTag("finger1");
		this.finger2 = GameObject.FindGameObjectWithTag("finger2");
		if (this.finger2 != null)
		{
			this.finger2.SetActive(false);
		}
		if (this._scene.name == "tutorial_5")
		{
			this.tutor5 = true;
		}
		// Camera zoom depth by level band: 40 and up gives -5, 21 to 39 gives -7.5, and 20 or less
		// gives -9.5.
		if (menuScript.menuInstance.levelNumber >= 40)
		{
			this.zoomDist = -5f;
		}
		else if (menuScript.menuInstance.levelNumber < 40 && menuScript.menuInstance.levelNumber > 20)
		{
			this.zoomDist = -7.5f;
		}
		else
		{
			this.zoomDist = -9.5f;
		}
	}

	private void Update()
	{
		if (menuScript.menuInstance.isTut4)
		{
			if (inputScript.tapCount == 1)
			{
				this.tutTimer += Time.deltaTime;
			}
			// Fourth tutorial: the second tap must land within 0.9 s of the first. The timer only
			// runs while tapCount is 1.
			if (inputScript.tapCount >= 2 && this.tutTimer >= 0.9f)
			{
				menuScript.menuInstance.tutText = "TOO SLOW\ntry to hit the second tap earlier\n\n";
			}
			else if (inputScript.tapCount >= 2 && this.tutTimer < 0.9f)
			{
				menuScript.menuInstance.tutText = "perfect\nwell done\n\n";
				menuScript.menuInstance.newtutFin = true;
			}
		}
		if (this.tutor5)
		{
			if (inputScript.tapCount == 1)
			{
				this.tapTimer += Time.deltaTime;
			}
			// Fifth tutorial: the second finger hint appears 0.8 s after the first tap. The same
			// 0.8 s gate is checked again before a second tap counts.
			if (this.tapTimer >= 0.8f)
			{
				if (this.finger2 != null)
				{
					this.finger2.SetActive(true);
				}
				this.tutor5 = false;
			}
		}
		if (Input.touchCount > 0)
		{
			this._thisTouch = Input.GetTouch(0);
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(this._thisTouch.position);
			if (this._thisTouch.phase == TouchPhase.Began)
			{
				if (menuScript.menuInstance.isLevelPlay)
				{
					// Ripples and sound still play after the game is over, but the move count
					// stops.
					if (!playerScript.isOver)
					{
						inputScript.tapCount++;
					}
					UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(touchPos.x, touchPos.y, this.ripHeight), Quaternion.identity);
					if (SoundEffectsHelper.Instance != null)
					{
						SoundEffectsHelper.Instance.MakeDripSound();
					}
				}
				else if (menuScript.menuInstance.isTut)
				{
					if (!AutoFade.inst.Fading)
					{
						// First tutorial: only taps in a band left of the start point, with x
						// greater than -3 and y within ±0.5, count. The ripple is placed at a
						// fixed spot rather than at the touch.
						if (touchPos.x < playerScript.startPos.x && touchPos.x > -3f && touchPos.y >= playerScript.startPos.y - 0.5f && touchPos.y <= playerScript.startPos.y + 0.5f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(-2.5f, 0f, this.ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (this.finger != null)
							{
								UnityEngine.Object.Destroy(this.finger.gameObject);
							}
						}
					}
				}
				else if (!AutoFade.inst.Fading && menuScript.menuInstance.isTut4)
				{
					// Taps are accepted in order: the first must be at x ≤ -3.25, the second at x
					// ≥ 2.75. Once tapCount reaches 2, further taps are ignored.
					if (touchPos.y >= playerScript.startPos.y - 0.5f && touchPos.y <= playerScript.startPos.y + 0.5f && inputScript.tapCount < 2)
					{
						if (inputScript.tapCount == 0)
						{
							if (touchPos.x <= -3.25f)
							{
								inputScript.tapCount++;
								UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(-3.75f, 0.8f, this.ripHeight), Quaternion.identity);
								if (SoundEffectsHelper.Instance != null)
								{
									SoundEffectsHelper.Instance.MakeDripSound();
								}
								if (this.finger1 != null)
								{
									UnityEngine.Object.Destroy(this.finger1.gameObject);
								}
								if (this.finger2 != null)
								{
									this.finger2.SetActive(true);
								}
							}
						}
						else if (inputScript.tapCount == 1 && touchPos.x >= 2.75f)
						{
							inputScript.tapCount++;
							UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(3.25f, 0.8f, this.ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (this.finger2 != null)
							{
								UnityEngine.Object.Destroy(this.finger2.gameObject);
							}
						}
					}
				}
				else if (!AutoFade.inst.Fading && menuScript.menuInstance.isTut5)
				{
					if (touchPos.y >= playerScript.startPos.y - 1.5f && touchPos.y <= playerScript.startPos.y + 0.5f && inputScript.tapCount < 2)
					{
						if (inputScript.tapCount == 0)
						{
							if (touchPos.x <= playerScript.startPos.x)
							{
								inputScript.tapCount++;
								UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(-4.5f, 1.15f, this.ripHeight), Quaternion.identity);
								if (SoundEffectsHelper.Instance != null)
								{
									SoundEffectsHelper.Instance.MakeDripSound();
								}
								if (this.finger1 != null)
								{
									UnityEngine.Object.Destroy(this.finger1.gameObject);
								}
							}
						}
						else if (inputScript.tapCount == 1 && this.tapTimer >= 0.8f && touchPos.x >= playerScript.startPos.x)
						{
							inputScript.tapCount++;
							UnityEngine.Object.Instantiate<GameObject>(this.Ripple, new Vector3(touchPos.x, touchPos.y, this.ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (this.finger2 != null)
							{
								UnityEngine.Object.Destroy(this.finger2.gameObject);
							}
						}
					}
				}
				else if (menuScript.menuInstance.isLevelMenu)
				{
					if (!AutoFade.inst.Fading)
					{
						// Taps in the top band (y ≥ 2) are excluded when x is between -1.5 and 1.5
						// or at 3.5 and beyond, so those areas keep their own buttons.
						if ((touchPos.x > 1.5f || touchPos.x < -1.5f || touchPos.y < 2f) && (touchPos.x < 3.5f || touchPos.y < 2f) && !levelScript.levelInstance.isAdLoading)
						{
							menuScript.menuInstance.isButtons = true;
							menuScript.menuInstance.isFadeIn = false;
							menuScript.menuInstance.isFadeOut = true;
							// isAnimating keeps repeated taps from starting overlapping zoom
							// tweens.
							if (!this.isAnimating)
							{
								base.StartCoroutine(this.MenuZoom(new Vector3(0f, 0f, this.zoomDist)));
							}
						}
					}
				}
				else if (menuScript.menuInstance.isMenu)
				{
					if (!menuScript.menuInstance.isSettings && !runScript.isSettings)
					{
						// The centre top area is excluded, and play only starts once the "gdpr"
						// pref is non-zero.
						if ((touchPos.x < 1f || touchPos.y < 1.5f) && (touchPos.x > -1f || touchPos.y < 1.5f) && !AutoFade.inst.Fading && PlayerPrefs.GetInt("gdpr") != 0)
						{
							if (levelScript.levelInstance.maxLevel <= 1)
							{
								AutoFade.inst.LoadLevel(11, 3f, 2.5f, Color.black);
							}
							else
							{
								// The map page comes from maxLevel in bands of 20: up to 20 is
								// page 1, 21 to 40 is page 2, 41 to 60 is page 3, and above 60 is
								// page 4.
								if (levelScript.levelInstance.maxLevel <= 20)
								{
									inputScript.mapChoice = 1;
								}
								else if (levelScript.levelInstance.maxLevel > 20 && levelScript.levelInstance.maxLevel <= 40)
								{
									inputScript.mapChoice = 2;
								}
								else if (levelScript.levelInstance.maxLevel > 40 && levelScript.levelInstance.maxLevel <= 60)
								{
									inputScript.mapChoice = 3;
								}
								else if (levelScript.levelInstance.maxLevel > 60)
								{
									inputScript.mapChoice = 4;
								}
								AutoFade.inst.LoadLevel("level_select", 3f, 0.5f, Color.black);
							}
						}
					}
				}
				else if (menuScript.menuInstance.isSelect)
				{
					SoundEffectsHelper.Instance.MakeClick();
					if (!inputScript.isMapZoomed)
					{
						// Map input is ignored while a slide or zoom is still running.
						if (!inputScript.mapMove && !inputScript.mapMoveBack && !inputScript.mapZoom)
						{
							// A right-edge tap moves to the next page, and a left-edge tap moves
							// to the previous one. At page 4 the right edge, or at page 1 the left
							// edge, goes back to the menu.
							if (inputScript.mapChoice < 4 && inputScript.mapChoice >= 1 && touchPos.x >= 3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !inputScript.isMapZoomed)
							{
								inputScript.mapChoice++;
								inputScript.mapMove = true;
								menuScript.menuInstance.isFadeIn = false;
								menuScript.menuInstance.isFadeOut = true;
							}
							else if (inputScript.mapChoice <= 4 && inputScript.mapChoice > 1 && touchPos.x <= -3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !inputScript.isMapZoomed)
							{
								inputScript.mapChoice--;
								inputScript.mapMoveBack = true;
								menuScript.menuInstance.isFadeIn = false;
								menuScript.menuInstance.isFadeOut = true;
							}
							else if (inputScript.mapChoice == 1 && touchPos.x <= -3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !inputScript.isMapZoomed)
							{
								AutoFade.inst.LoadLevel("menu", 0.5f, 2.5f, Color.black);
							}
							else if (inputScript.mapChoice == 4 && touchPos.x >= 3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !inputScript.isMapZoomed)
							{
								AutoFade.inst.LoadLevel("menu", 0.5f, 2.5f, Color.black);
							}
							else
							{
								inputScript.mapZoom = true;
							}
						}
					}
					else
					{
						if (touchPos.y >= 2f)
						{
							inputScript.mapZoom = true;
						}
						RaycastHit raycastHit;
						// This uses a 3D raycast from Input.mousePosition, not the touch position,
						// so level tiles need 3D colliders.
						if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit))
						{
							selectScript tile = raycastHit.transform.GetComponent<selectScript>();
							if (tile != null && tile.isOk)
							{
								tile.isEnded = true;
								inputScript.isChoice = true;
								levelScript.isChallenge = false;
								// Levels 20, 40 and 60 open a story scene, and 21 and 41 open a
								// tutorial the first time. Any other level loads its build index
								// offset by firstLevel.
								if (tile.number == 20)
								{
									levelScript.storyCounter = 8;
									AutoFade.inst.LoadLevel("story", 2f, 2.5f, Color.black);
								}
								else if (tile.number == 21 && levelScript.levelInstance.maxLevel < 22)
								{
									AutoFade.inst.LoadLevel("tutorial_6", 2f, 2.5f, Color.black);
								}
								else if (tile.number == 40)
								{
									levelScript.storyCounter = 13;
									AutoFade.inst.LoadLevel("story", 2f, 2.5f, Color.black);
								}
								else if (tile.number == 41 && levelScript.levelInstance.maxLevel < 42)
								{
									AutoFade.inst.LoadLevel("tutorial_7", 2f, 2.5f, Color.black);
								}
								else if (tile.number == 60)
								{
									levelScript.storyCounter = 17;
									AutoFade.inst.LoadLevel("story", 2f, 2.5f, Color.black);
								}
								else
								{
									AutoFade.inst.LoadLevel(tile.number + levelScript.levelInstance.firstLevel, 2f, 2.5f, Color.black);
								}
							}
						}
					}
				}
				else if (menuScript.menuInstance.isStory)
				{
					SoundEffectsHelper.Instance.MakeClick();
					// The story only advances while maxTaps is positive and no fade is running.
					if (!AutoFade.inst.Fading && menuScript.menuInstance.maxTaps > 0)
					{
						menuScript.menuInstance.isFadeIn = false;
						menuScript.menuInstance.isFadeOut = true;
						menuScript.menuInstance.titleTimer = 45f;
					}
				}
			}
		}
	}

	/// <summary>
	/// Slides the camera in a straight line to the zoom point over 0.5 s, and only then switches
	/// from the level menu to level play.
	/// </summary>
	private IEnumerator MenuZoom(Vector3 zoom)
	{
		this.isAnimating = true;
		heartScript.hInst.HideBack();
		List<Vector3> path = new List<Vector3>();
		path.Add(base.transform.position);
		path.Add(zoom);
		GoSpline goSpline = new GoSpline(path, false);
		yield return base.StartCoroutine(Go.to(base.transform, 0.5f, new GoTweenConfig().positionPath(goSpline, false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		menuScript.menuInstance.isLevelMenu = false;
		menuScript.menuInstance.isLevelPlay = true;
		this.isAnimating = false;
		yield break;
	}

	public GameObject Ripple;

	public GameObject rippleEffect;

	private GameObject finger;

	private GameObject finger1;

	private GameObject finger2;

	private float tapTimer;

	private bool tutor5;

	private bool isAnimating;

	public static bool isChoice;

	public static int mapChoice;

	public static bool mapMove;

	public static bool mapZoom;

	public static bool mapMoveBack;

	public static bool isMapZoomed;

	public static int tapCount;

	private float zoomDist;

	private float ripHeight;

	private float tutTimer;

	private Scene _scene;

	private Touch _thisTouch;

	private float adX;

	private float adY;
}
