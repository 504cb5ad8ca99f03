using UnityEngine;
using System.Collections;

/// <summary>Stores the different colliders that can detect or be detected, which is a rigidbody that can be pushed by physics or an area that acts as a trigger.
/// Also handles the attacking movement of the boss</summary>
public class bossScript : MonoBehaviour
{
	// Shortcuts to storing reference of sprite colliders
	private Collider2D[] bossCol;
	private Collider2D[] playCol;

	// Get a reference to the player collider, boss itself, and boss health
	public GameObject playerHit;
	public GameObject bossBody;
	public GameObject bossHealth;

	// Get a reference to boss movement vectors
	private Vector2 moveAngle;
	// Sets some boolean checker
	private Renderer bossColor;
	private bool isFlicker;
	private Vector3 healthScale;
	private bool isDying;

	// Get a reference to boss movement timers
	private float timer = 1.0f;
	private bool moveOnce = true;
	private float speed = 275.0f;
	// Get a reference to the Boss life counter
	private int lives = 6;
	private Transform bossDeathBody;


	/// <summary>Sets the collider to the right reference on initialization</summary>
	void Start ()
	{
		// GetComponentInChildren checks this GameObject first, so this returns this object's own
		// Transform.
		bossDeathBody = GetComponentInChildren<Transform>();
		bossCol = GetComponents<CircleCollider2D> ();
		bossColor = bossBody.GetComponent<Renderer> ();
		playCol = playerHit.GetComponents<CircleCollider2D> ();
		// The health bar's target Y scale equals the lives left, so the bar starts at height 6.
		healthScale = new Vector3 (1.0f, lives, 1.0f);
	}
	
	/// <summary>Determines when the boss is ready to move after the player has reached a certain time.
	/// Once done, the boss will try to attempt to move towards and hit the player</summary>
	void Update ()
	{
		// Only lerp the boss's scale
		if (menuScript.menuInstance.isLevelPlay == true && playerScript.isDead == false && playerScript.isOver == false)
		{
			// The timer only advances during level play while the player is alive. It starts at
			// 1.0, so the first lunge comes 0.8 s after play begins.
			timer += Time.deltaTime;

			// Lerp the size of the boss life based off of how many times the boss was hit
			if(bossHealth.transform.localScale.y != lives)
			{
				// Uses lerp to do the scale down change
				bossHealth.transform.localScale = Vector3.Lerp (bossHealth.transform.localScale, healthScale,
				                                               Time.deltaTime * 5.0f);
			}
		}

		// Apply a force move once both timer is done and has more than 0 lives left
		if (timer >= 1.8f && lives > 0)
		{
			// Create the move vector, then force the boss forward
			moveAngle = (Vector3.Normalize (playerHit.transform.position - transform.position));
			// Each lunge is one impulse of magnitude 275 toward the player, fired every 1.8 s of
			// play time.
			GetComponent<Rigidbody2D> ().AddForce (moveAngle * speed);

			// Determines when the boss should move
			moveOnce = false;
			timer = 0;
		}

		// Rotate to the move angle once. Will attempt to rotate back again when it reaches a certain angle
		if(moveOnce == false)
		{
			// Grabs the new angle
			float myNewAngle = Mathf.Atan2(moveAngle.y, moveAngle.x) * Mathf.Rad2Deg;

			// The rotation is only set on the frame of a lunge. It is not tracked between lunges.
			transform.rotation = Quaternion.Euler (new Vector3(0.0f,0.0f,myNewAngle + 90.0f));
			moveOnce = true;
		}
	}
	
	/// <summary>Gets the collider data of other colliders that collides into the object that this script is connected to and
	/// sees if the object collided any input with a tag "fail." Once done, the boss will decrease its lives and set off
	/// the boss death or flicker coroutine</summary>
	/// <param name="other">the collider that is colliding into this collider</param>
	void OnTriggerEnter2D(Collider2D other)
	{
		// Decreases lives by 1, and determines whether to activate a death sequence or a flicker routine
		if(other.tag == "fail" && !isFlicker)
		{
			// Hits during a flicker are ignored, so the boss loses at most one life per flicker of
			// 4 * 0.15 + 3 * 0.075 = 0.825 s.
			lives--;

			// Update the target scale of the health bar
			if(bossHealth != null)
			{
				// The bar's target is set here and reached over later frames by the lerp in
				// Update. Starting from 6, two hits give a target height of 4.
				healthScale = new Vector3 (1.0f, lives, 1.0f);
			}
			
			// Check for when the boss reaches 0 health, where Boss Death will then immediately start
			if(lives <= 0)
			{
				// Guards against starting a second death sequence if another hit lands before the
				// colliders are disabled.
				if(!isDying)
				{
					StartCoroutine (BossDeath ());
				}
			}

			// Make the boss flicker if not already flickering
			else if(!isFlicker)
			{
				StartCoroutine (Flicker ());
			}
		}
	}

	/// <summary>The boss will undergo a rotation into the depths of the ground, which will signal a transition into ending the
	/// level and protecting the boss from further damage</summary>
	IEnumerator BossDeath ()
	{
		// Tell the game that the boss is dying
		isDying = true;

		// Turn off the enemy colliders so that the boss would already be considered to be exiting before performing the tween
		foreach(CircleCollider2D myCollider in bossCol)
		{
			// Disabling the boss and player colliders stops any further trigger events during the
			// death tween.
			myCollider.enabled = false;
		}
		foreach(CircleCollider2D myCollider in playCol)
		{
			myCollider.enabled = false;
		}

		levelScript.storyCounter = 18;

		// The fade does not start until the 1.5 s SineOut rotation has completed.
		yield return StartCoroutine (Go.to (bossDeathBody, 1.5f, new GoTweenConfig().localEulerAngles(new Vector3(0,90,0), true)
		                                  .setEaseType(GoEaseType.SineOut)).waitForCompletion()); 

		AutoFade.inst.LoadLevel ("story", 4.0f, 1.0f, Color.black);
	}

	/// <summary>Changes the boss sprite rapidly to give an effect of "flickering."
	/// This indicates to the player that the boss has been hit</summary>
	IEnumerator Flicker ()
	{
		// Red holds for 0.15 s and black for 0.075 s. The sprite is left black when the flicker
		// ends.
		float delay = 0.15f;

		// New tell the system that the boss is flickering
		isFlicker = true;

		// For off and on, the boss sprite will change colors to red or black
		bossColor.material.SetColor("_Color", Color.red);
		yield return new WaitForSeconds (delay);
		bossColor.material.SetColor("_Color", Color.black);
		yield return new WaitForSeconds (delay / 2.0f);
		bossColor.material.SetColor("_Color", Color.red);
		yield return new WaitForSeconds (delay);
		bossColor.material.SetColor("_Color", Color.black);
		yield return new WaitForSeconds (delay / 2.0f);
		bossColor.material.SetColor("_Color", Color.red);
		yield return new WaitForSeconds (delay);
		bossColor.material.SetColor("_Color", Color.black);
		yield return new WaitForSeconds (delay / 2.0f);
		bossColor.material.SetColor("_Color", Color.red);
		yield return new WaitForSeconds (delay);
		bossColor.material.SetColor("_Color", Color.black);

		// See if we can turn back off the flicker
		isFlicker = false;

		yield break;
	}
}
