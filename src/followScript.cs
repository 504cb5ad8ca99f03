using UnityEngine;

/// <summary>Decides the behavior of the Cygnus when
/// it is either First Caught or Permanently Caught by being enclosed in a Shockwave.
/// First-Caught Cyg will follow the player while Permanent-Caught Cyg will follow the selected Cyg</summary>
public class followScript : MonoBehaviour
{
	// These bools indicate whether they can be First Capture or Permanent Capture
	public bool isMover;
	public bool isBoss;

	// Get reference to different versions of the different Cygs
	private goalScript move;
	private Rigidbody2D moveBody;
	private TrailRenderer moveTrail;
	private menuPlayerScript moveBoss;

	// Indicates which type of Cyg they are
	public bool isGold1;
	public bool isGold2;
	public bool isGold3;

	// Determines if Cyg has been captured
	public bool isCaught;

	// Indicates the caught number to determines which Cyg the Cyg will follow
	public int caughtNum;

	public Collider2D cygCol;

	// Rotation relateds
	private bool rotateOnce;
	private float rotateAngle;

	// Indicates the speed that the Cyg will follow their target
	private float moveSpeed = 2.5f;

	// For the scene transform that the target will follow
	private Transform target;
	private Transform myTransform;


	/// <summary>Sets reference values for movement and trails on Start</summary>
	void Start ()
	{
		// This overwrites any collider assigned in the inspector.
		cygCol = GetComponent<CircleCollider2D> ();
		myTransform = transform;

		// If the Cyg is first-Captured, also get reference to the move script
		if(isMover == true)
		{
			// Bosses different from players
			if(isBoss == false)
				move = GetComponent<goalScript>();
			// Only movers cache the rigidbody and trail. The mover branches below use them, so
			// isMover must be set before Start runs.
			moveBody = GetComponent<Rigidbody2D> ();
			moveTrail = GetComponent<TrailRenderer> ();
		}
	}
	
	/// <summary>Determines the behavior of each Cyg once caught by the Player.
	/// Sets the target coordinate and starts rotation animation then follow
	/// for First-Captured Cyg</summary>
	void Update ()
	{
		// Determines what to do when in level mode
		if (menuScript.menuInstance.levelNumber < 61)
		{
			// Start the relevant rotation and follow behavior once caught
			if (isCaught == true)
			{
				// First rotate
				if (rotateOnce == false)
				{
					if (isMover == false) 
					{
						// At 2 degrees per frame, the flip to -90 takes 45 frames, about 0.75 s at
						// 60 fps.
						rotateAngle -= 2.0f;
						myTransform.rotation = Quaternion.Euler(new Vector3(rotateAngle,0.0f,0.0f));

						// Once the angle hits a certain angle, it will start following
						if(rotateAngle <= -90.0f)
						{
							// Set the target
							if(caughtNum == 1)
							{
								target = GameObject.FindWithTag("Player").transform;
							}
							else
							{
								// Followers form a chain: caughtNum 1 follows the player, and
								// caughtNum n follows the object tagged n - 1. An active object
								// with that tag must exist.
								target = GameObject.FindWithTag((caughtNum - 1).ToString()).transform;
							}

							rotateOnce = true;
							myTransform.rotation = Quaternion.Euler(new Vector3(-90.0f, 90.0f, -90.0f));
						}
					}

					else
					{
						if(move != null)
						{
							// Turn off the movement behaviors
							move.enabled = false;
						}
						if(isBoss == true)
						{
							// Turn off the boss player behaviors
							moveBoss = GetComponent<menuPlayerScript>();
							moveBoss.enabled = false;
						}
						moveTrail.enabled = false;
						// Without the rigidbody, physics no longer moves the Cyg, and its position
						// comes only from the lerp below.
						Destroy(moveBody);
						
						// Set the target
						if(caughtNum == 1)
						{
							target = GameObject.FindWithTag("Player").transform;
						}
						else
						{
							target = GameObject.FindWithTag((caughtNum - 1).ToString()).transform;
						}

						rotateOnce = true;
					}					
				}
				
				// Follow the player once rotated fully
				else
				{
					if(target != null)
					{
						Vector2 targetPos = new Vector2(target.transform.position.x, target.transform.position.y);

						// Follow the target
						myTransform.position = Vector2.Lerp (transform.position, targetPos, moveSpeed * Time.deltaTime);
						// This vector points from the target to this Cyg, so the angles below are
						// measured from that direction.
						Vector2 distVar = new Vector2(transform.position.x, transform.position.y) - targetPos;
						float tarAngle = Mathf.Atan2(distVar.y, distVar.x) * Mathf.Rad2Deg;

						if (isMover == false)
						{
							transform.rotation = Quaternion.Euler(new Vector3((tarAngle - 90.0f) * -1.0f,90.0f,-90.0f));
						}
						else
						{
							transform.rotation = Quaternion.Euler(new Vector3(0.0f,0.0f,tarAngle));
						}
					}
				}
			}
		}

		// Determines what to do outside level mode
		else
		{
			// Start the relevant rotation behavior once caught
			if (isCaught == true)
			{
				if (isMover == false) 
				{
					// First rotate
					if (rotateOnce == false)
					{
						rotateAngle -= 2.0f;
						myTransform.rotation = Quaternion.Euler(new Vector3(rotateAngle,0.0f,0.0f));
						
						// Once the angle hits a certain angle, it will stop rotating
						if(rotateAngle <= -90.0f)
						{
							rotateOnce = true;
							myTransform.rotation = Quaternion.Euler(new Vector3(-90.0f, 90.0f, -90.0f));
						}
					}
				}
				
				else
				{
					// Movers here are frozen with no follow target.
					if(move != null)
					{
						// Turn off the movement behaviors
						move.enabled = false;
					}
					if(isBoss == true)
					{
						moveBoss = GetComponent<menuPlayerScript>();
						moveBoss.enabled = false;
					}
					moveTrail.enabled = false;
					Destroy(moveBody);
					
					rotateOnce = true;
				}
			}
		}
	}
}
