/*
 * Controls level objects. When the round ends it shrinks objects until they are destroyed. During
 * play it slides obstacles along a local axis and removes them past x −8. It also steers a boss
 * out and back before handing it to its menuPlayerScript wanderer, sharing progress through
 * levelScript.isMazeBeaten and menuScript.menuInstance flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class shrinkScript : MonoBehaviour {
	Vector3 shrink;
	private float shrinkRate = 0.005f;
	public bool isCygnet;
	public bool isObMovingLeft;
	public bool isObMovingUp;
	public bool isObMovingDown;
	public bool isObMovingRight;
	public bool isBoss;
	public bool isBossLevel;
	menuPlayerScript goal;
	private Scene _scene;

	bool isReady = false;

	private float obSpeed;
	private float bossLength;

	// Use this for initialization
	void Start () {
		_scene = SceneManager.GetActiveScene(); 
		
		obSpeed = 1.1f;
		// Once the maze is beaten, boss-level objects are removed, and a boss keeps its wanderer
		// enabled without boss logic.
		if (isBossLevel && levelScript.isMazeBeaten) {
			Destroy (gameObject);
		}

		if (isBoss) {
			goal = gameObject.GetComponent<menuPlayerScript> ();
			if (!(levelScript.isMazeBeaten)) {
				goal.enabled = false;
			} else {
				isBoss = false;
			}
	
		}

		// Only level_1-20 and level_2-20 keep their movement flags, so obstacles elsewhere stay
		// still.
		if (_scene.name != "level_1-20" && _scene.name != "level_2-20") {
			isObMovingUp = false;
			isObMovingDown = false;
			isObMovingLeft = false;
			isObMovingRight = false;
		}
			
		if (_scene.name == "level_1-20") {
			bossLength = 25;
		} else if (_scene.name == "level_2-20") {
			bossLength = 30;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!(isCygnet) && playerScript.isOver) {
			// The rate grows every frame, so the scale drops by 0.007, then 0.009, then 0.011,
			// until x or y reaches zero.
			shrinkRate += 0.002f;
			shrink = new Vector3 (transform.localScale.x - shrinkRate,
				transform.localScale.y - shrinkRate,
				transform.localScale.z - shrinkRate);
			transform.localScale = shrink;
			if (transform.localScale.x <= 0 || transform.localScale.y <= 0) {
				Destroy (gameObject);
			}
		}

		else if (isCygnet && playerScript.isOver && playerScript.isDead) {
			shrinkRate += 0.002f;
			shrink = new Vector3 (transform.localScale.x - shrinkRate,
				transform.localScale.y - shrinkRate,
				transform.localScale.z - shrinkRate);
			transform.localScale = shrink;
			if (transform.localScale.x <= 0 || transform.localScale.y <= 0) {
				Destroy (gameObject);
			}
		}

		if (isObMovingLeft && menuScript.menuInstance.isLevelPlay) {
			// Translate moves in local space, so the world direction depends on the object's
			// rotation.
			transform.Translate(Vector3.down * Time.deltaTime * obSpeed);
			if (transform.position.x <= -8) {
				Destroy (gameObject);
			}
		}

		else if (isObMovingUp && menuScript.menuInstance.isLevelPlay) {
			transform.Translate(Vector3.left * Time.deltaTime * obSpeed);
			if (transform.position.x <= -8) {
				Destroy (gameObject);
			}
		}

		else if (isObMovingRight && menuScript.menuInstance.isLevelPlay) {
			transform.Translate(Vector3.up * Time.deltaTime * obSpeed);
			if (transform.position.x <= -8) {
				Destroy (gameObject);
			}
		}

		else if (isObMovingDown && menuScript.menuInstance.isLevelPlay) {
			transform.Translate(Vector3.right * Time.deltaTime * obSpeed);
			if (transform.position.x <= -8) {
				Destroy (gameObject);
			}
		}

		if (isBoss) {
			// Past bossLength the boss reverses along its local x axis. Once it is back below x 6
			// it stops, sets cancelBoss and enables its wanderer.
			if (transform.position.x > bossLength) {
				isObMovingDown = false;
				isObMovingUp = true;
				isReady = true;
			}
			if (isReady) {
				if (transform.position.x < 6) {
					menuScript.menuInstance.cancelBoss = true;
					isObMovingUp = false;
					goal.enabled = true;
					isReady = false;
				}
			}
			// The maze is marked beaten only while the boss is on screen with bossCancelled set,
			// and clearing the flag makes this run once per cancellation.
			if (menuScript.menuInstance.bossCancelled == true && GetComponent<Renderer>().isVisible == true) {
				levelScript.isMazeBeaten = true;
				menuScript.menuInstance.bossCancelled = false;
			}
		}
	}
}
