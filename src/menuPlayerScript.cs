/*
 * Moves a menu creature with random physics kicks. Every 2.75 seconds Update pushes its
 * Rigidbody2D toward x 0.3 and y 0.5, then turns it once to face the push. Start also hides swans
 * according to the highest level reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class menuPlayerScript : MonoBehaviour {
	public bool isCyg;
	private float moveBrake;
	private Vector2 moveAngle;
	private float timer = 2f, moveSpeed;
	bool moveOnce = true;
	private float moveDir = 1f;
	private float moveUp = 10f;
	private float moveDown;

	public GameObject swan1;
	public GameObject swan2;
	public GameObject swan3;
	private Scene _scene;

	// Use this for initialization
	void Start () {
		_scene = SceneManager.GetActiveScene(); 


		if (isCyg) {
			moveBrake = 0.5f;
		} else {
			moveBrake = 1f;
		}

		// Below level 21 all three swans are hidden, from 21 to 40 only swan1 shows, and from 41
		// on all three stay visible.
		if (_scene.name == "menu") {
			if (levelScript.levelInstance.maxLevel < 21) {
				swan1.SetActive (false);
				swan2.SetActive (false);
				swan3.SetActive (false);

			} else if (levelScript.levelInstance.maxLevel >= 21 && levelScript.levelInstance.maxLevel < 41) { 
				swan2.SetActive (false);
				swan3.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// timer starts at 2, so the first kick comes after about 0.75 seconds.
		timer += Time.deltaTime;
		if (timer >= 2.75f) {
			if (transform.position.y < 0.5f) {
				moveDown = 1f;
			} else if (transform.position.y > 0.5f) {
				moveDown = -1f;
			} else {
				moveDown = Random.Range(1, 3) * 2 - 3;
			}

			moveSpeed = Random.Range (10, 25);
			// moveDir and moveUp still hold the previous cycle's values here, since both are
			// rerolled below. For example, moveDir 1, moveSpeed 10, moveDown 1, moveUp 10 and
			// moveBrake 1 give a force of (80, 80).
			moveAngle = new Vector2 (moveDir * moveSpeed * 8.0f * moveBrake, moveDown * moveUp * 8.0f * moveBrake);

			if (transform.position.x < 0.3f) {
				moveDir = 1f;
			} else if (transform.position.x > 0.3f) {
				moveDir = -1f;
			} else {
				moveDir = Random.Range(1, 3) * 2 - 3;
			}
			

			

			moveUp = Random.Range (10, 25);
			GetComponent<Rigidbody2D> ().AddForce (moveAngle);
			moveOnce = false;
			timer = 0;
		}
		if (!moveOnce) {
			float angle = Mathf.Atan2 (moveAngle.y, moveAngle.x) * Mathf.Rad2Deg;
			if (!(isCyg)) {
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle + 90f));	
			} else {
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
			}
			moveOnce = true;
		}

	}
}
