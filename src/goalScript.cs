using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Determines the behavior of the Cygnus when being controlled by Player.
/// Movement is either at switch-off or vertically or horizontally based what might occur in the scene.
/// Counts towards the level's total when entering the level box.</summary>
public class goalScript : MonoBehaviour
{
	// Determines what blocks will activate the cygnus structure, and if they change
	public bool isStat;
	public bool isHor;
	public bool isChanging;

	// Class that control the different types of movement: 1. Vector change, 2. Multiplier for distance, 
	// 3. Boolean for sewer level, 4. Current's force additive (for those in sewer level), 5. Boolean for Fail check
	private Vector2 moveAngle;
	private float moveDir;
	private float moveDown;
	private float moveSpeedX;
	private float moveSpeedY;
	private float moveAd;
	private bool isSewer;
	private float moveFar;

	// A reference to check whether the player has been destroyed
	private GameObject playerDead;
	private bool dieOnce;

	// Determines scene that the behavior is executed
	private Scene _scene;

	// How often the movement changes
	private float timer = 2.0f;
	private bool moveOnce = true;

	/// <summary>Sets the scene at Start.
	/// Also, sets the move distance and speed depending on what scene the Cyg will move onto</summary>
	void Start ()
	{
		// The scene is read once, so the tuning below is fixed for this object's lifetime.
		_scene = SceneManager.GetActiveScene();
		// Determines specific scenes, such as the sewer level, that will have certain changes in behavior
		if (_scene.name == "level_2-18")
		{
			isSewer = true;
		}
		// Determines specific scenes that will have distance differences
		if (_scene.name == "bonus_1")
		{
			moveFar = 1.6f;
		}
		else
		{
			moveFar = 1.0f;
		}

		// Sets move speed and how the performing of the vertical or horizontal move as either
		// sewer or normal level based
		if(isSewer)
		{
			moveSpeedX = 2.5f;
			moveSpeedY = 2.5f;
			moveAd = 0.25f;
		}
		
		else
		{
			moveSpeedX = 1.0f;
			moveSpeedY = 1.0f;
			moveAd = 0.0f;
		}
	}

	/// <summary>Determines the position of the Cyg when moving in either vertical or horizontal movement.
	/// Does not take any input from the player taking control or not, but if not controlling and has a
	/// moving target, the Cyg will stop movement</summary>
	void Update ()
	{
		// Determines whether moving or planted in level
		if (isStat == false)
		{
			timer += Time.deltaTime;

			// Determines when the Cyg should move
			if (timer >= 2.75f)
			{
				// Determines which movement vectors should be used to select a vertical or
				// horizontal movement
				// On Y-axis
				if (transform.position.y < 0)
				{
					moveDown = 1;
				}
				else if (transform.position.y > 0)
				{
					moveDown = -1;
				}
				// 50/50 roll above or below
				else
				{
					// The integer Random.Range excludes the maximum and returns 1 or 2, which maps
					// to -1 or +1.
					moveDown = Random.Range(1, 3) * 2 - 3;
				}
				// On X-axis
				if (transform.position.x < 0)
				{
					moveDir = 1;
				}
				else if (transform.position.x > 0)
				{
					moveDir = -1;
				}
				// 50/50 roll left or right
				else
				{
					moveDir = Random.Range(1, 3) * 2 - 3;
				}

				// Get the random selected Vertical or Horizontal
				if (isHor == false)
				{
					// The vertical push is 250 and the horizontal push is 300. In bonus_1 these
					// scale by 1.6, to 400 and 480.
					moveAngle = new Vector2(0.0f, moveDown * 250 * moveFar);
				}
				else
				{
					moveAngle = new Vector2(moveDir * 300 * moveFar, 0.0f);
				}

				GetComponent<Rigidbody2D>().AddForce(moveAngle);

				// Determines when the Cyg should move
				moveOnce = false;

				// For Cyg whose block is movable, they will change from Vertical to Horizontal, then back again
				if (isChanging == true)
				{
					// Alternates the axis so the next push uses the other direction.
					if (isHor == false)
					{
						isHor = true;
					}
					else
					{
						isHor = false;
					}
				}

				// Reset the timer
				timer = 0.0f;
			}

			// Rotates the move once upon switch off
			if (moveOnce == false)
			{
				// Faces the direction of the push just applied.
				float moveAngles = Mathf.Atan2(moveAngle.y, moveAngle.x) * Mathf.Rad2Deg;

				transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, moveAngles));
				moveOnce = true;
			}
		}

		// Determines even though a fail check, will have boundaries that would determine whether that Cyg
		// will move at a faster pace while being caught by other Cyg
		if (isSewer)
		{
			// Move at faster rate if not in bounds
			if (transform.position.y >= 3.5f || transform.position.y <= -3.5f || transform.position.x >= 5.0f ||
			    transform.position.x <= -5.0f)
			{
				moveAd = 0.5f;
			}
			// Move at normal rate if in bounds
			else
			{
				moveAd = 0.25f;
			}
		}
	}

	/// <summary>For all Cyg in the Sewer level, they will also take in the force of the current and
	/// add it onto their moves</summary>
	/// <param name="coll">Collider that this trigger is in contact with</param>
	void OnTriggerStay2D(Collider2D coll)
	{
		// Only takes in currents when menu is not active
		if (menuScript.menuInstance.isLevelPlay == true)
		{
			//1. For first current that is at the top, move down by 0.4f and add 1.25x on X-axis
			if (coll.tag == "current")
			{
				// In the sewer level, inside the bounds, this pushes with (0.3125, -1.0).
				// Elsewhere it pushes with (0, -0.4).
				GetComponent<Rigidbody2D> ().AddForce (new Vector2(moveAd * 1.25f, -0.4f * moveSpeedY));
			}

			//4. For third current that is at the bottom, move right by 0.5f and add on Y-axis
			if (coll.tag == "current2")
			{
				GetComponent<Rigidbody2D> ().AddForce (new Vector2(0.5f * moveSpeedX, moveAd));
			}

			//5. For fourth current that is at the right side, move left by 0.5f and subtract on Y-axis
			if (coll.tag == "current3")
			{
				GetComponent<Rigidbody2D>().AddForce( new Vector2(-0.5f * moveSpeedX, -moveAd));
			}

			//2. For second, 3. and fifth current, move up by 0.4f and subtract 1.25x on X-axis
			if (coll.tag == "current4")
			{
				GetComponent<Rigidbody2D>().AddForce( new Vector2(-moveAd * 1.25f, 0.4f * moveSpeedY));
			}

			//6. For sixth current that is at the bottom left, move up and right by 0.4f
			if (coll.tag == "current5")
			{
				// moveSpeedX and moveSpeedY are always set equal in Start, so using X for both
				// axes gives the same result.
				GetComponent<Rigidbody2D>().AddForce( new Vector2(0.4f * moveSpeedX, 0.4f * moveSpeedX));
			}

			//7. For seventh current that is at the top right, move down and left by 0.4f
			if (coll.tag == "current6")
			{
				GetComponent<Rigidbody2D>().AddForce( new Vector2(-0.4f * moveSpeedX, -0.4f * moveSpeedX));
			}
		}
	}

	/// <summary>When the cygnus enters the level box, it counts towards the level's total,
	/// and the player fails once all of them have done so</summary>
	/// <param name="coll1">Box collider that checks if the cygnus has reached that boundary</param>
	void OnTriggerEnter2D(Collider2D coll1)
	{
		// dieOnce makes each Cyg count once, even if it leaves and re-enters the box.
		if (coll1.name == "levelBox" && !dieOnce)
		{
			menuScript.menuInstance.bonusNum++;
			
			// allCyg is indexed by the current level number. Reaching that count fails the player.
			if (menuScript.menuInstance.bonusNum >= levelScript.levelInstance.allCyg[menuScript.menuInstance.levelNumber])
			{
				playerDead = GameObject.FindGameObjectWithTag("Player");
				playerDead.GetComponent<playerScript>().Fail();
			}

			// Count this cyg only once
			dieOnce = true;
		}
	}
}
