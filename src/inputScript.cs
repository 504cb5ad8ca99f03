/*
 * Turns the first touch of each frame into a game action, chosen by whichever mode flag the shared
 * menu state has set: level play, several tutorial steps, the level menu, the main menu, map
 * select or story. The touch is converted to world space and tested against fixed regions. A hit
 * may spawn the Ripple prefab, play a sound, remove tutorial finger hints, set map flags or start
 * a scene load through AutoFade. Start resolves the hints and a zoom depth, and MenuZoom moves
 * this object to that depth before switching into level play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class inputScript : MonoBehaviour
{
	private void Start()
	{
		_scene = SceneManager.GetActiveScene();
		adX = Screen.width / 8;
		adY = Screen.height - Screen.height / 5;
		tutTimer = 0f;
		ripHeight = -3f;
		tapCount = 0;
		isMapZoomed = false;
		isChoice = false;
		mapMove = false;
		mapMoveBack = false;
		mapZoom = false;
		finger = GameObject.FindGameObjectWithTag("finger");
		finger1 = GameObject.FindGameObjectWithTag("finger1");
		finger2 = GameObject.FindGameObjectWithTag("finger2");
		if (finger2 != null)
		{
			finger2.SetActive(false);
		}
		if (_scene.name == "tutorial_5")
		{
			tutor5 = true;
		}
		// Zoom depth by level: 40 and up gives -5, 21 to 39 gives -7.5, and 20 or below gives
		// -9.5, so level 25 stops the zoom at z = -7.5.
		if (menuScript.menuInstance.levelNumber >= 40)
		{
			zoomDist = -5f;
		}
		else if (menuScript.menuInstance.levelNumber < 40 && menuScript.menuInstance.levelNumber > 20)
		{
			zoomDist = -7.5f;
		}
		else
		{
			zoomDist = -9.5f;
		}
	}

	private void Update()
	{
		// tutTimer runs only while exactly one tap is counted, so it measures the gap between the
		// two taps. A gap under 0.9 seconds marks the tutorial finished, and the message is
		// reapplied every frame after that.
		if (menuScript.menuInstance.isTut4)
		{
			if (tapCount == 1)
			{
				tutTimer += Time.deltaTime;
			}
			if (tapCount >= 2 && tutTimer >= 0.9f)
			{
				menuScript.menuInstance.tutText = "TOO SLOW\ntry to hit the second tap earlier\n\n";
			}
			else if (tapCount >= 2 && tutTimer < 0.9f)
			{
				menuScript.menuInstance.tutText = "perfect\nwell done\n\n";
				menuScript.menuInstance.newtutFin = true;
			}
		}
		// In tutorial_5 the second hint appears 0.8 seconds after the first tap. Clearing tutor5
		// freezes tapTimer at 0.8 or more, which the isTut5 branch below requires before it
		// accepts the second tap.
		if (tutor5)
		{
			if (tapCount == 1)
			{
				tapTimer += Time.deltaTime;
			}
			if (tapTimer >= 0.8f)
			{
				if (finger2 != null)
				{
					finger2.SetActive(true);
				}
				tutor5 = false;
			}
		}
		// Only touch index 0 in its Began phase is read, so each finger-down acts once.
		if (Input.touchCount > 0)
		{
			_thisTouch = Input.GetTouch(0);
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(_thisTouch.position);
			if (_thisTouch.phase == TouchPhase.Began)
			{
				if (menuScript.menuInstance.isLevelPlay)
				{
					if (!playerScript.isOver)
					{
						tapCount++;
					}
					Instantiate(Ripple, new Vector3(touchPos.x, touchPos.y, ripHeight), Quaternion.identity);
					if (SoundEffectsHelper.Instance != null)
					{
						SoundEffectsHelper.Instance.MakeDripSound();
					}
				}
				else if (menuScript.menuInstance.isTut)
				{
					if (!AutoFade.inst.Fading)
					{
						// Counts only inside a strip left of the player's start, right of x = -3
						// and within 0.5 of its height; the ripple is placed at a fixed point, not
						// at the touch.
						if (touchPos.x < playerScript.startPos.x && touchPos.x > -3f && touchPos.y >= playerScript.startPos.y - 0.5f && touchPos.y <= playerScript.startPos.y + 0.5f)
						{
							Instantiate(Ripple, new Vector3(-2.5f, 0f, ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (finger != null)
							{
								Destroy(finger.gameObject);
							}
						}
					}
				}
				else if (!AutoFade.inst.Fading && menuScript.menuInstance.isTut4)
				{
					// The first tap must be at x <= -3.25 and the second at x >= 2.75, both within
					// 0.5 of the start height. Once two taps are counted, further touches are
					// ignored and the block at the top of Update judges the timing.
					if (touchPos.y >= playerScript.startPos.y - 0.5f && touchPos.y <= playerScript.startPos.y + 0.5f && tapCount < 2)
					{
						if (tapCount == 0)
						{
							if (touchPos.x <= -3.25f)
							{
								tapCount++;
								Instantiate(Ripple, new Vector3(-3.75f, 0.8f, ripHeight), Quaternion.identity);
								if (SoundEffectsHelper.Instance != null)
								{
									SoundEffectsHelper.Instance.MakeDripSound();
								}
								if (finger1 != null)
								{
									Destroy(finger1.gameObject);
								}
								if (finger2 != null)
								{
									finger2.SetActive(true);
								}
							}
						}
						else if (tapCount == 1 && touchPos.x >= 2.75f)
						{
							tapCount++;
							Instantiate(Ripple, new Vector3(3.25f, 0.8f, ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (finger2 != null)
							{
								Destroy(finger2.gameObject);
							}
						}
					}
				}
				else if (!AutoFade.inst.Fading && menuScript.menuInstance.isTut5)
				{
					// Here the band reaches 1.5 below the start height, and a second tap is
					// rejected, not counted, until tapTimer reaches 0.8.
					if (touchPos.y >= playerScript.startPos.y - 1.5f && touchPos.y <= playerScript.startPos.y + 0.5f && tapCount < 2)
					{
						if (tapCount == 0)
						{
							if (touchPos.x <= playerScript.startPos.x)
							{
								tapCount++;
								Instantiate(Ripple, new Vector3(-4.5f, 1.15f, ripHeight), Quaternion.identity);
								if (SoundEffectsHelper.Instance != null)
								{
									SoundEffectsHelper.Instance.MakeDripSound();
								}
								if (finger1 != null)
								{
									Destroy(finger1.gameObject);
								}
							}
						}
						else if (tapCount == 1 && tapTimer >= 0.8f && touchPos.x >= playerScript.startPos.x)
						{
							tapCount++;
							Instantiate(Ripple, new Vector3(touchPos.x, touchPos.y, ripHeight), Quaternion.identity);
							if (SoundEffectsHelper.Instance != null)
							{
								SoundEffectsHelper.Instance.MakeDripSound();
							}
							if (finger2 != null)
							{
								Destroy(finger2.gameObject);
							}
						}
					}
				}
				else if (menuScript.menuInstance.isLevelMenu)
				{
					if (!AutoFade.inst.Fading)
					{
						// Starts the level unless the tap is at y >= 2 with x from -1.5 to 1.5, or
						// at y >= 2 with x of 3.5 or more, or an ad is loading; isAnimating blocks
						// a second zoom.
						if ((touchPos.x > 1.5f || touchPos.x < -1.5f || touchPos.y < 2f) && (touchPos.x < 3.5f || touchPos.y < 2f) && !levelScript.levelInstance.isAdLoading)
						{
							menuScript.menuInstance.isButtons = true;
							menuScript.menuInstance.isFadeIn = false;
							menuScript.menuInstance.isFadeOut = true;
							if (!isAnimating)
							{
								StartCoroutine(MenuZoom(new Vector3(0f, 0f, zoomDist)));
							}
						}
					}
				}
				else if (menuScript.menuInstance.isMenu)
				{
					if (!menuScript.menuInstance.isSettings && !runScript.isSettings)
					{
						// Rejects taps at y >= 1.5 with x <= -1 or x >= 1. PlayerPrefs.GetInt
						// returns 0 for a missing gdpr key, so a missing key also blocks the tap.
						if ((touchPos.x < 1f || touchPos.y < 1.5f) && (touchPos.x > -1f || touchPos.y < 1.5f) && !AutoFade.inst.Fading && PlayerPrefs.GetInt("gdpr") != 0)
						{
							// A max level of 1 or below loads build index 11 directly. Otherwise
							// mapChoice picks the map holding the max level: for example, 35 gives
							// 2 and 61 gives 4.
							if (levelScript.levelInstance.maxLevel <= 1)
							{
								AutoFade.inst.LoadLevel(11, 3f, 2.5f, Color.black);
							}
							else
							{
								if (levelScript.levelInstance.maxLevel <= 20)
								{
									mapChoice = 1;
								}
								else if (levelScript.levelInstance.maxLevel > 20 && levelScript.levelInstance.maxLevel <= 40)
								{
									mapChoice = 2;
								}
								else if (levelScript.levelInstance.maxLevel > 40 && levelScript.levelInstance.maxLevel <= 60)
								{
									mapChoice = 3;
								}
								else if (levelScript.levelInstance.maxLevel > 60)
								{
									mapChoice = 4;
								}
								AutoFade.inst.LoadLevel("level_select", 3f, 0.5f, Color.black);
							}
						}
					}
				}
				else if (menuScript.menuInstance.isSelect)
				{
					SoundEffectsHelper.Instance.MakeClick();
					// When the map is unzoomed and idle, a tap in the y band -1 to 1 at x >= 3.5
					// advances mapChoice up to 4, and at x <= -3.5 steps it back toward 1. An edge
					// tap beyond map 1 or map 4 loads the menu scene, and any other tap sets
					// mapZoom.
					if (!isMapZoomed)
					{
						if (!mapMove && !mapMoveBack && !mapZoom)
						{
							if (mapChoice < 4 && mapChoice >= 1 && touchPos.x >= 3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !isMapZoomed)
							{
								mapChoice++;
								mapMove = true;
								menuScript.menuInstance.isFadeIn = false;
								menuScript.menuInstance.isFadeOut = true;
							}
							else if (mapChoice <= 4 && mapChoice > 1 && touchPos.x <= -3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !isMapZoomed)
							{
								mapChoice--;
								mapMoveBack = true;
								menuScript.menuInstance.isFadeIn = false;
								menuScript.menuInstance.isFadeOut = true;
							}
							else if (mapChoice == 1 && touchPos.x <= -3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !isMapZoomed)
							{
								AutoFade.inst.LoadLevel("menu", 0.5f, 2.5f, Color.black);
							}
							else if (mapChoice == 4 && touchPos.x >= 3.5f && touchPos.y >= -1f && touchPos.y <= 1f && !isMapZoomed)
							{
								AutoFade.inst.LoadLevel("menu", 0.5f, 2.5f, Color.black);
							}
							else
							{
								mapZoom = true;
							}
						}
					}
					else
					{
						// When the map is zoomed, a tap at y >= 2 sets mapZoom, and a raycast
						// picks a tile, which must have isOk set before anything loads.
						if (touchPos.y >= 2f)
						{
							mapZoom = true;
						}
						RaycastHit raycastHit;
						if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit))
						{
							selectScript tile = raycastHit.transform.GetComponent<selectScript>();
							if (tile != null && tile.isOk)
							{
								tile.isEnded = true;
								isChoice = true;
								levelScript.isChallenge = false;
								// Tiles 20, 40 and 60 open the story scene with counters 8, 13 and
								// 17. Tiles 21 and 41 open tutorials only while maxLevel is below
								// 22 or 42. Any other tile loads build index tile.number +
								// firstLevel.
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
	/// Hides the back control, tweens this object along a two-point linear path to the zoom target
	/// over 0.5 seconds, and only then switches from level menu to level play.
	/// </summary>
	private IEnumerator MenuZoom(Vector3 zoom)
	{
		isAnimating = true;
		heartScript.hInst.HideBack();
		List<Vector3> path = new List<Vector3>();
		path.Add(transform.position);
		path.Add(zoom);
		GoSpline goSpline = new GoSpline(path, false);
		yield return StartCoroutine(Go.to(transform, 0.5f, new GoTweenConfig().positionPath(goSpline).setEaseType(GoEaseType.Linear)).waitForCompletion());
		menuScript.menuInstance.isLevelMenu = false;
		menuScript.menuInstance.isLevelPlay = true;
		isAnimating = false;
	}

	public GameObject Ripple;

	public GameObject rippleEffect;

	private GameObject finger;

	private GameObject finger1;

	private GameObject finger2;

	private float tapTimer;

	private bool tutor5;

	private bool isAnimating;

	/// <summary>
	/// Static values outlive scene loads. Start resets all of these except mapChoice, so the map
	/// chosen on the main menu carries into level_select.
	/// </summary>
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
