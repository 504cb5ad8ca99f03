/*
 * Controls the player object during a level. Update caps its speed, turns it to face the latest
 * ripple push and ends tutorial scenes once it comes to rest. Trigger callbacks apply ripple
 * pushes, currents, ice, boss hits, fail zones and goal pickups. Reaching the goal count writes
 * ribbon texts and records into the shared menuScript.menuInstance and levelScript.levelInstance,
 * saves once and picks the next scene through AutoFade. Failure goes through Fail into the Die
 * coroutine, which animates the object and then either reloads the scene or scores a partial pass.
 * Start must run before any trigger, because it fills the colliders, goals and trail that the
 * handlers use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class playerScript : MonoBehaviour {

	/// <summary>
	/// Filled once in Start with every object tagged goal. Its length is the target that cygNum and
	/// the menu's bonusNum are compared with, so goal objects spawned later never add to it.
	/// </summary>
	GameObject[] goals;
	/// <summary>
	/// Direction of the last ripple push, from the ripple centre to the player. OnTriggerEnter2D
	/// writes it and Update reads it, with moveOnce false marking a push not yet turned into a
	/// rotation.
	/// </summary>
	private Vector2 moveAngle;
	private bool moveOnce = true;
	/// <summary>
	/// Static so other scripts can read these flags without a reference. Static fields outlive
	/// scene loads, so Awake has to clear them on every load.
	/// </summary>
	public static bool isOver;
	public static bool isDead;

	private Collider2D[] playerCol;
	private int cygNum = 0;
	private int startCygNum;
	/// <summary>
	/// Counts ripple hits. The tutorial checks in Update need two of them (one in tutorial_7)
	/// before coming to rest ends the scene.
	/// </summary>
	private int ripCount = 0;
	public static Vector2 startPos;
	private bool isTut4;
	private bool isTut5;
	private bool isTut7;
	private bool isTut6;
	private bool isTutFinish;
	/// <summary>
	/// Divisor for every current force in OnTriggerStay2D, chosen per scene in Start. For example,
	/// 2 halves a current's push and 0.5 doubles it.
	/// </summary>
	private float brake = 1;
	private bool hasMoved;

	private bool bonOnce;
	private bool bonusOver;

	menuPlayerScript thisPlayer;
	Scene _scene;
	Transform swanBody;
	/// <summary>
	/// Set by Die and BossDie as they start, so Fail and boss triggers cannot start a second death.
	/// </summary>
	private bool isDying = false;
	private Rigidbody2D _thisRB;
	private float speed;
	private float dist;
	private float currentSpeed;
	/// <summary>
	/// Speed above which Update brakes the body and ice can break.
	/// </summary>
	private float maxSpeed = 4f;
	private float brakeSpeed;
	private Vector3 normalisedVelocity;
	private Vector3 brakeVelocity;
	private ParticleSystem _thisTrail;
	/// <summary>
	/// Counts Updates with the trail playing while nearly still. It is not cleared when speed rises
	/// again, so those Updates need not be consecutive.
	/// </summary>
	private int trailCount;

	/// <summary>
	/// Runs before Start on each scene load, so the statics are reset before any trigger can fire
	/// and the scene is captured for the name checks in Start.
	/// </summary>
	void  Awake () {
		isOver = false;
		isDead = false;
		_scene = SceneManager.GetActiveScene();
	}

	void Start() {
		_thisRB = GetComponent<Rigidbody2D>();
		_thisTrail = GetComponentInChildren<ParticleSystem>();
		// GetComponentInChildren also searches this object itself first, so this returns the
		// object's own Transform, and the death tweens rotate and shrink the whole object.
		swanBody = GetComponentInChildren<Transform>();
		// The trail stays off until the first ripple hit calls Play.
		_thisTrail.Stop();

		// Example: in level_2-6 brake is 2, so the current2 force of 1.5 becomes 0.75. In
		// tutorial_6 and the other half-brake scenes it becomes 3.
		if(_scene.name == "level_2-6") {
			brake = 2f;
		}
		else if(_scene.name == "level_2-20" || _scene.name == "level_2-5") {
			brake = 1.75f;
		}
		else if(_scene.name == "level_2-14" || _scene.name == "level_3-8") {
			brake = 1.5f;
		}
		else if(_scene.name == "level_2-2" || _scene.name == "level_3-9") {
			brake = 1.25f;
		}
		else if(_scene.name == "level_2-15" || _scene.name == "level_3-16") {
			brake = 1.15f;
		}
		else if(_scene.name == "tutorial_6" || _scene.name == "level_2-10" || _scene.name == "level_2-13" 
			|| _scene.name == "level_2-17") {
			brake = 1/2f;
		}
		else {
			brake = 1f;
		}
			

		startPos = transform.position;
		if(_scene.name == "tutorial_4") {
			isTut4 = true;
		}
		if(_scene.name == "tutorial_5") {
			isTut5 = true;
		}
		if(_scene.name == "tutorial_6") {
			isTut6 = true;
		}
		if(_scene.name == "tutorial_7") {
			isTut7 = true;
		}

		// In these two scenes menuPlayerScript starts disabled. The goal branch of
		// OnTriggerEnter2D turns it back on when levelNumber is 20 or 40.
		if(_scene.name == "level_1-20" || _scene.name == "level_2-20") {
			thisPlayer = transform.GetComponent<menuPlayerScript>();
			thisPlayer.enabled = false;
		}

		// Only circle colliders are collected, so only those are switched off when the level ends
		// or the player dies.
		playerCol = GetComponents<CircleCollider2D>();

		goals = GameObject.FindGameObjectsWithTag("goal");
		// Kept separately for the passed-level text that Die writes.
		startCygNum = goals.Length;
	}

	void Update() {
		
		// Once the body has dropped to 0.1 or below on three Updates while the trail is playing,
		// the trail stops and the count restarts.
		currentSpeed = _thisRB.velocity.magnitude;
		if (currentSpeed <= 0.1f && _thisTrail.isPlaying) {
			trailCount++;
			if (trailCount >= 3) {
				_thisTrail.Stop();
				trailCount = 0;
			}
		}

		// Example: at speed 6 brakeSpeed is 2, so a force of 8 pushes against the motion each
		// frame until the speed is back at 4.
		if (!isTut6 && currentSpeed > maxSpeed) {			//so ducks cant go faster than maxSpeed without direct boost
			brakeSpeed = currentSpeed - maxSpeed;
			normalisedVelocity = _thisRB.velocity.normalized;
			brakeVelocity = normalisedVelocity * brakeSpeed;
			_thisRB.AddForce(-4.0f * brakeVelocity);
		}

		// bonOnce makes the colliders switch off only once after the menu reports bonOver.
		if(menuScript.menuInstance.bonOver && !bonOnce && playerCol != null) {
			foreach(Collider2D col in playerCol) {
				col.enabled = false;
			}
			bonOnce = true;
		}
			


		//stops backwards tut4
		if(isTut4 && hasMoved && !isOver && !isDead && ripCount >= 2 && _thisRB.velocity == Vector2.zero) {
			// Reached once tutorial 4 has taken two ripples and the body is at rest. Colliders go
			// off first so nothing else triggers during the fade.
			foreach(Collider2D col in playerCol) {
				col.enabled = false;
			}
			// The next tutorial loads only if the object rests at x -0.3 or more, has passed the
			// tut4_end trigger and the menu's newtutFin is set. Otherwise the scene reloads.
			// isOver keeps either branch from running again.
			if(transform.position.x >= -0.3f && isTutFinish == true && menuScript.menuInstance.newtutFin) {
				isOver = true;
				AutoFade.inst.LoadLevel("tutorial_5", 3f, 1f, Color.black);
				isTut4 = false;
				levelScript.isSkip = 0;
			}
			else {
				isOver = true;
				AutoFade.inst.LoadLevel(_scene.name, 1f, 0.5f, Color.black);
			}
		}

		//stops backwards tut5
		if(isTut5 && hasMoved && !isOver && !isDead && ripCount >= 2 && _thisRB.velocity == Vector2.zero) {
			// Tutorial 5 has no success branch here. Coming to rest after two ripples always
			// reloads the scene.
			foreach(Collider2D col in playerCol) {
				col.enabled = false;
			}
			isOver = true;
			AutoFade.inst.LoadLevel(_scene.name, 1f, 0.5f, Color.black);
		}

		//stops backwards tut7
		if(isTut7 && hasMoved && ripCount >= 1 && _thisRB.velocity == Vector2.zero) {
			// Clearing isTut7 keeps this from firing again, because this check does not test
			// isOver.
			foreach(Collider2D col in playerCol) {
				col.enabled = false;
			}
			isOver = true;
			AutoFade.inst.LoadLevel("level_3-1", 3f, 2.5f, Color.black);
			isTut7 = false;
			levelScript.isSkip = 0;
		}
			
		// Example: a push along (0, 1) gives atan2 of 90 degrees, so the z rotation is 180.
		// hasMoved lets the tutorial rest checks start only after the first push.
		if (moveOnce == false) {
			float angle = Mathf.Atan2 (moveAngle.y, moveAngle.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, angle + 90));
			hasMoved = true;
			moveOnce = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// A ripple restarts the trail and disables itself for this player. Below level 61 it
		// switches off its own collider, which affects everything. From 61 on it ignores collision
		// only with the player's circle colliders.
		if(other.tag == "ripple") {
			_thisTrail.Play();
			ripCount++;
			if (menuScript.menuInstance.levelNumber < 61) {
				other.gameObject.GetComponent<CircleCollider2D>().enabled = false;
			}
			else {
				foreach(CircleCollider2D col in playerCol) {
					Physics2D.IgnoreCollision(other.gameObject.transform.GetComponent<Collider2D>(), col);
				}
			}
			speed = 150;
			moveAngle = transform.position - other.transform.position;

			// Distance is clamped to 3, and moveAngle/dist is a unit direction scaled by (3 -
			// dist) * 150. Example: one unit to the right of the centre gives a force of (300, 0).
			// At 3 or more units the force is zero.
			dist = Vector2.Distance(transform.position, other.transform.position);
			if(dist > 3) {
				dist = 3f;
			}
				_thisRB.AddForce(new Vector2(moveAngle.x/dist * (3f-dist) * speed, 
						moveAngle.y/dist * (speed * (3f-dist))));	
			moveOnce = false;
		}

		if(other.tag == "fail") {
			Fail();
		}

		// Each goal hit raises both this script's cygNum and the menu's bonusNum.
		if(other.tag == "goal" ) {
			cygNum = cygNum + 1;
			menuScript.menuInstance.bonusNum += 1;
			if (menuScript.menuInstance.levelNumber < 61) {
				// Renaming the tag to the running count means a later trigger with the same object
				// no longer matches the goal branch.
				other.tag = cygNum.ToString();
			}

			// Only the first matching gold flag on the goal's followScript is recorded.
			if(other.GetComponent<followScript>().isGold1 == true) {
				levelScript.levelInstance.isGold1Caught = true;
			}
			else if(other.GetComponent<followScript>().isGold2 == true) {
				levelScript.levelInstance.isGold2Caught = true;
			}
			else if(other.GetComponent<followScript>().isGold3 == true) {
				levelScript.levelInstance.isGold3Caught = true;
			}

			// From level 61 on, reaching the goal count through bonusNum ends the level via
			// bonusOver. At 60 and below, bonusNum reaching the count while cygNum has not fails
			// the level.
			if(menuScript.menuInstance.levelNumber > 60 && goals.Length == menuScript.menuInstance.bonusNum) {
				menuScript.menuInstance.bonOver = true;
				bonusOver = true;
			}
			else if (menuScript.menuInstance.levelNumber <= 60 && goals.Length == menuScript.menuInstance.bonusNum && goals.Length != cygNum) {
				Fail();
			}

			if (goals.Length == cygNum || bonusOver == true) {
				if ((menuScript.menuInstance.levelNumber == 20 || menuScript.menuInstance.levelNumber == 40) && thisPlayer != null) {
					thisPlayer.enabled = true;
				}
				// The scoring and scene change below run only for build indices up to 75.
				if(_scene.buildIndex <= 75) {
					foreach(Collider2D col in playerCol) {
						col.enabled = false;
					}
					isOver = true;

					if (menuScript.menuInstance.levelNumber >= 1 && levelScript.levelInstance != null) {
						// Unlocks the next level only when it raises maxLevel, and only for levels
						// up to 60.
						if (levelScript.levelInstance != null && levelScript.levelInstance.maxLevel < menuScript.menuInstance.levelNumber + 1 && menuScript.menuInstance.levelNumber <= 60) {
							levelScript.levelInstance.maxLevel = menuScript.menuInstance.levelNumber + 1;
						}
						levelScript.isSkip = 0;

						// Difference from the level's tap target. Example: a target of 5 and 7
						// taps gives "by 2 taps"; 4 taps gives "by 1 tap"; exactly 5 gives an
						// empty suffix.
						int tapDiff = Mathf.Abs(levelScript.levelInstance.tapCounts [menuScript.menuInstance.levelNumber] - inputScript.tapCount);
						string endBit;
						if (tapDiff == 0) {
							endBit = "";
						} else if (tapDiff == 1) {
							endBit = "by " + tapDiff + " tap";
						} else {
							endBit = "by " + tapDiff + " taps";
						}
						// bestCounts of 0 means no record yet. The branches compare the tap
						// target, the stored best and this run's taps, and set the green text and
						// whether its ribbon is active. The best is overwritten only later, so
						// these messages see the previous record.
						if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] == 0 && levelScript.levelInstance.tapCounts [menuScript.menuInstance.levelNumber] >= inputScript.tapCount)	{		//challenge beaten
							menuScript.menuInstance.greenText = "success!\nchallenge beaten " + endBit;
							menuScript.menuInstance.isGreenActive = true;
						} else if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] == 0 && levelScript.levelInstance.tapCounts[menuScript.menuInstance.levelNumber] < inputScript.tapCount)	{		//challenge failed
							menuScript.menuInstance.greenText = "Unsuccessful\n" + endBit;
							menuScript.menuInstance.isGreenActive = false;
						} else if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] <= levelScript.levelInstance.tapCounts[menuScript.menuInstance.levelNumber] && 
									levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] <= inputScript.tapCount ) {		//record and present not beaten
							menuScript.menuInstance.greenText = "Already earned";
							menuScript.menuInstance.isGreenActive = true;
						} else if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] <= levelScript.levelInstance.tapCounts[menuScript.menuInstance.levelNumber] && 
							levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] > inputScript.tapCount ) {		//record not beaten, present is new record
							menuScript.menuInstance.greenText = "Already earned, new record " + endBit;
							menuScript.menuInstance.isGreenActive = true;
						} else if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] > levelScript.levelInstance.tapCounts[menuScript.menuInstance.levelNumber] && 
									levelScript.levelInstance.tapCounts [menuScript.menuInstance.levelNumber] >= inputScript.tapCount) {		//record beaten, present challenge also
							menuScript.menuInstance.greenText = "success!\nchallenge beaten " + endBit;
							menuScript.menuInstance.isGreenActive = true;
						} else if (levelScript.levelInstance.tapCounts[menuScript.menuInstance.levelNumber] < inputScript.tapCount) {					//record beaten, present challenge not
							menuScript.menuInstance.greenText = "Unsuccessful\n" + endBit;
							menuScript.menuInstance.isGreenActive = false;
						}

						// The same scheme for time. A run counts as beaten when levelTimes is at
						// least challengTime. Example: levelTimes 20 and challengTime 17.3 give
						// "beaten by 2.7 secs".
						if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] == 0f && levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber] >= menuScript.menuInstance.challengTime)	{	
							menuScript.menuInstance.blueText = "success!\nchallenge beaten by " + (levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber] - menuScript.menuInstance.challengTime).ToString("F1") + " secs";
							menuScript.menuInstance.isBlueActive = true;
						} else if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] == 0f && levelScript.levelInstance.levelTimes[menuScript.menuInstance.levelNumber] < menuScript.menuInstance.challengTime)	{	
							menuScript.menuInstance.blueText = "Unsuccessful\ntoo slow by " + (menuScript.menuInstance.challengTime - levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber]).ToString("F1") + " secs";
							menuScript.menuInstance.isBlueActive = false;
						} else if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] <= levelScript.levelInstance.levelTimes[menuScript.menuInstance.levelNumber] &&
								levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] <= menuScript.menuInstance.challengTime) {		//record and present not beaten
							menuScript.menuInstance.blueText = "Already earned";
							menuScript.menuInstance.isBlueActive = true;
						} else if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] <= levelScript.levelInstance.levelTimes[menuScript.menuInstance.levelNumber] &&
							levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] > menuScript.menuInstance.challengTime) {		//record not beaten, present is new record
							menuScript.menuInstance.blueText = "Already earned, new record by " + (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] - menuScript.menuInstance.challengTime).ToString("F1") + " secs";
							menuScript.menuInstance.isBlueActive = true;
						} else if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] > levelScript.levelInstance.levelTimes[menuScript.menuInstance.levelNumber] &&
							levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber] >= menuScript.menuInstance.challengTime) {		//record beaten, present challenge also
							menuScript.menuInstance.blueText = "success!\nchallenge beaten by " + (levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber] - menuScript.menuInstance.challengTime).ToString("F1") + " secs";
							menuScript.menuInstance.isBlueActive = true;
						} else if (levelScript.levelInstance.levelTimes[menuScript.menuInstance.levelNumber] < menuScript.menuInstance.challengTime) {
							menuScript.menuInstance.blueText = "Unsuccessful\ntoo slow by " + (menuScript.menuInstance.challengTime - levelScript.levelInstance.levelTimes [menuScript.menuInstance.levelNumber]).ToString("F1") + " secs";
							menuScript.menuInstance.isBlueActive = false;
						}

						// Records are updated only after the messages above. A stored 0 is always
						// replaced, and otherwise only a smaller tap count or challengTime
						// replaces it.
						if (levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] == 0 ||
								levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] > inputScript.tapCount)	{
							levelScript.levelInstance.bestCounts [menuScript.menuInstance.levelNumber] = inputScript.tapCount;
						}
												
						if (levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] == 0f ||
							levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] > menuScript.menuInstance.challengTime)	{
							levelScript.levelInstance.bestTimes [menuScript.menuInstance.levelNumber] = menuScript.menuInstance.challengTime;
						}
						menuScript.menuInstance.isRedActive = true;
						menuScript.menuInstance.redText = "success!\nall cygnets found";

						// Below level 61 bestCyg keeps the highest cygNum. From 61 on it is
						// overwritten with bonusNum.
						if (cygNum > levelScript.levelInstance.bestCyg [menuScript.menuInstance.levelNumber] && menuScript.menuInstance.levelNumber < 61) {
							levelScript.levelInstance.bestCyg [menuScript.menuInstance.levelNumber] = cygNum;
						} else if (menuScript.menuInstance.levelNumber >= 61) {
							levelScript.levelInstance.bestCyg [menuScript.menuInstance.levelNumber] = menuScript.menuInstance.bonusNum;
						}
					}
						

					// isSaveOnce stops a second completion or death from calling RippleSave again
					// while the flag stays set.
					if (menuScript.menuInstance.levelNumber >= 1 && menuScript.menuInstance.levelNumber <= 65 
						&& !menuScript.menuInstance.isSaveOnce) {
						levelScript.levelInstance.RippleSave ();
						menuScript.menuInstance.isSaveOnce = true;
					}

					// In level play the menu shows the end screen via isLevelOver and titleTimer.
					// Otherwise the tutorial flags and scene names choose a fixed next scene, and
					// any other scene loads the next build index.
					if (menuScript.menuInstance.isLevelPlay == true) {
						menuScript.menuInstance.isLevelPlay = false;
						menuScript.menuInstance.isLevelOver = true;
						menuScript.menuInstance.titleTimer = 0.5f;
					}
					else if (menuScript.menuInstance.isTut3) {
						levelScript.storyCounter = 4;
						AutoFade.inst.LoadLevel("story", 2f, 1f, Color.black);
					}
					else if (menuScript.menuInstance.isTut5) {
						AutoFade.inst.LoadLevel("level_1-11", 3f, 2.5f, Color.black);
					}
					else if (_scene.name == "tutorial_6") {
						AutoFade.inst.LoadLevel("level_2-1", 3f, 2.5f, Color.black);
					}
					else if(_scene.name == "tutorial_7") {
						AutoFade.inst.LoadLevel("level_3-1", 3f, 2.5f, Color.black);
					}
					else {
						AutoFade.inst.LoadLevel(_scene.buildIndex + 1, 2f, 1.5f, Color.black);
					}
				}
			}

			// Runs for every goal hit, after any level-end handling. Disabling its collider and
			// passing caughtNum lets followScript place the goal object in order behind the
			// player.
			other.gameObject.GetComponent<followScript>().cygCol.enabled = false;		//attaches cygnet to duck
			other.gameObject.GetComponent<followScript>().isCaught = true;
			other.gameObject.GetComponent<followScript>().caughtNum = cygNum;
		}

		// isDying keeps a second boss touch from starting another BossDie.
		if(other.tag == "boss" && !isDying) {
			StartCoroutine(BossDie());
		}

		if(other.tag == "tut4_end") {
			isTutFinish = true;
		}

		// Ice breaks only when she hits it faster than maxSpeed, which a direct ripple boost gives.
		if(other.tag.StartsWith("ice") && _thisRB.velocity.magnitude > maxSpeed) {
			// Each tag from ice1 to ice6 sets the matching menu isBroken flag. Other tags starting
			// with ice do nothing. rockScript watches isBroken1.
			if(other.tag == "ice1") {
				menuScript.menuInstance.isBroken1 = true;
			}
			else if(other.tag == "ice2") {
				menuScript.menuInstance.isBroken2 = true;
			}
			else if(other.tag == "ice3") {
				menuScript.menuInstance.isBroken3 = true;
			}
			else if(other.tag == "ice4") {
				menuScript.menuInstance.isBroken4 = true;
			}
			else if(other.tag == "ice5") {
				menuScript.menuInstance.isBroken5 = true;
			}
			else if(other.tag == "ice6") {
				menuScript.menuInstance.isBroken6 = true;
			}
		}

	}

	/// <summary>
	/// Called on every physics step while overlapping, so a current keeps pushing the whole time
	/// the player is inside it.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll) {
		// Currents act only during level play or in tutorial 6. Each tag gives a fixed direction
		// with strength 1 or 1.5, divided by brake.
		if (menuScript.menuInstance.isLevelPlay == true || isTut6 == true) {	//when level start
			if (coll.tag == "current") {
				_thisRB.AddForce (new Vector2 (0.0f, -1f/brake));
			}
			if (coll.tag == "current2") {
				_thisRB.AddForce (new Vector2 (1.5f/brake, 0.0f));
			}
			if (coll.tag == "current3") {
				_thisRB.AddForce (new Vector2 (-1.5f/brake, 0.0f));
			}
			if (coll.tag == "current4") {
				_thisRB.AddForce (new Vector2 (0.0f, 1f/brake));
			}
			if (coll.tag == "current5") {
				_thisRB.AddForce (new Vector2 (1f/brake, 1f/brake));
			}
			if (coll.tag == "current6") {
				_thisRB.AddForce (new Vector2 (-1f/brake, -1f/brake));
			}
			if (coll.tag == "current7") {
				_thisRB.AddForce (new Vector2 (1f/brake, -1f/brake));
			}
			if (coll.tag == "current8") {
				_thisRB.AddForce (new Vector2 (-1f/brake, 1f/brake));
			}
		}
	}

	/// <summary>
	/// Takes a heart and marks the player over and dead before the first yield, so guards elsewhere
	/// see it at once. After a 1.5 second turn of 90 degrees about y, it always reloads the current
	/// scene.
	/// </summary>
	IEnumerator BossDie() {
		heartScript.hInst.UpdateHearts (-1);
		isDying = true;
		isOver = true;
		isDead = true;

		foreach(Collider2D col in playerCol) {
			col.enabled = false;
		}
		yield return StartCoroutine(Go.to(swanBody, 1.5f, new GoTweenConfig()
			.localEulerAngles(new Vector3(0f, 90f, 0f), true)
			.setEaseType(GoEaseType.Linear)).waitForCompletion()
		);
		AutoFade.inst.LoadLevel(_scene.name, 3f, 2f, Color.black);
	}

	/// <summary>
	/// Shrinks to zero over 2 seconds with an accelerating ease. Die starts it without waiting for
	/// it.
	/// </summary>
	IEnumerator Shrink() {
		yield return StartCoroutine(Go.to(swanBody, 2f, new GoTweenConfig()
			.scale(new Vector3(0f, 0f, 0f))
			.setEaseType(GoEaseType.ExpoIn)).waitForCompletion()
		);
	}

	/// <summary>
	/// Unlike BossDie, tutorial 5 deaths cost no heart. The flags are set before the first yield,
	/// so Fail's isDying check blocks repeats at once.
	/// </summary>
	IEnumerator Die() {
		if (!menuScript.menuInstance.isTut5) {
			heartScript.hInst.UpdateHearts (-1);
		}
		isDying = true;
		isOver = true;
		isDead = true;

		foreach(Collider2D col in playerCol) {
			col.enabled = false;
		}

		// Shrinking runs alongside the 1.5 second turn, so the scene change below starts about
		// half a second before the shrink ends.
		StartCoroutine(Shrink());
		yield return StartCoroutine(Go.to(swanBody, 1.5f, new GoTweenConfig()
				.localEulerAngles(new Vector3(0f, 90f, 0f), true)
				.setEaseType(GoEaseType.Linear)).waitForCompletion()
		);

		// Tutorial deaths reload. In tutorial 5, dying after catching at least one goal object
		// moves on to level_1-11 instead.
		if(menuScript.menuInstance.isTut || menuScript.menuInstance.isTut4) {
			AutoFade.inst.LoadLevel(_scene.name, 1f, 0.5f, Color.black);
		}
		
		if(menuScript.menuInstance.isTut5) {
			if(cygNum == 0) {
				AutoFade.inst.LoadLevel(_scene.name, 1f, 0.5f, Color.black);
			}
			else {
				AutoFade.inst.LoadLevel("level_1-11", 3f, 2.5f, Color.black);
			}
		}

		// Dying with fewer goal objects than cygCounts requires, or in levels 61 and up, reloads
		// the level. Dying with at least that many, below build index 74, counts as a pass without
		// ribbons, with the same unlock, best count, save-once and end-screen steps as the goal
		// path.
		if (menuScript.menuInstance.levelNumber > 0) {
			if(cygNum < levelScript.levelInstance.cygCounts [menuScript.menuInstance.levelNumber] || menuScript.menuInstance.levelNumber >= 61) {
				if( !menuScript.menuInstance.isTut || !menuScript.menuInstance.isTut4 
						|| !menuScript.menuInstance.isTut5 || menuScript.menuInstance.levelNumber >= 61) {
					AutoFade.inst.LoadLevel(_scene.name, 3f, 2f, Color.black);
				}
			}
			else if(_scene.buildIndex < 74) {
				if(levelScript.levelInstance != null && levelScript.levelInstance.maxLevel < menuScript.menuInstance.levelNumber + 1 && menuScript.menuInstance.levelNumber <= 60) {
					levelScript.levelInstance.maxLevel = menuScript.menuInstance.levelNumber + 1;
				}
				levelScript.isSkip = 0;

				menuScript.menuInstance.redText = "";
				menuScript.menuInstance.greenText = "";
				// Example: with 3 of 5 collected, the blue text reads "3 of 5 cygnets found", and
				// the red and green texts are cleared.
				menuScript.menuInstance.blueText = "\nLevel Passed\n\n" + cygNum + " of " + startCygNum + " cygnets found\n" + "\nNo ribbons earned";

				if(cygNum > levelScript.levelInstance.bestCyg [menuScript.menuInstance.levelNumber] && menuScript.menuInstance.levelNumber < 61) {
					levelScript.levelInstance.bestCyg [menuScript.menuInstance.levelNumber] = cygNum;
				}

				if(menuScript.menuInstance.levelNumber >= 1 && menuScript.menuInstance.levelNumber <= 65 
					&& !menuScript.menuInstance.isSaveOnce) {
					levelScript.levelInstance.RippleSave();
					menuScript.menuInstance.isSaveOnce = true;
				}

				if (menuScript.menuInstance.isLevelPlay == true) {
					menuScript.menuInstance.isLevelPlay = false;
					menuScript.menuInstance.isLevelOver = true;
					menuScript.menuInstance.titleTimer = 1f;
				}
			}
		}
	}

	/// <summary>
	/// isSkip goes up on every call, even while already dying, but only the first call starts Die.
	/// </summary>
	public void Fail() {
		levelScript.isSkip++;
		if(!isDying) {
			StartCoroutine(Die());
		}
	}
}
