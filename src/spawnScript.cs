/*
 * Spawns copies of backBubble on InvokeRepeating timers. A plain spawner drops one every 10
 * seconds at y 5. A current spawner calls Spawn2 at a scene-dependent interval inside its min/max
 * box and tags each leaf with its current number. With isStopping set, it switches its
 * BoxCollider2D and the matching menuScript isCurNMove flag off and on in cycles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class spawnScript : MonoBehaviour {
	public GameObject backBubble;
	public bool isCurrent = false;
	public bool isStopping = false;
	float stopTimer;
	bool stopGo;
	private float pos1;
	private float pos2;
	Vector3 pos;
	Quaternion rot;
	BoxCollider2D currentBox;
	private float moreLeaves;
	private Scene _scene;

	public float maxX;
	public float minX;
	public float maxY;
	public float minY;
	public float stopTime;
	public int stopCount;



	void Start() {
		_scene = SceneManager.GetActiveScene(); 

		moreLeaves = 1;
		if (isStopping) {
			currentBox = gameObject.GetComponent<BoxCollider2D> ();
			// Starting at stopTime + stopCount shortens the first run: with stopTime 5 and
			// stopCount 2, the timer reaches the threshold of 10 after 3 seconds.
			stopTimer = (stopTime + stopCount);
			stopGo = true;
		}
		if (!isCurrent) {
			InvokeRepeating ("Spawn", 0.0f, 10.0f);
		} else {
			if (_scene.name == "level_2-16") { 
				InvokeRepeating ("Spawn2", 0.0f, 2.5f);
				rot = transform.rotation;
			} else if (_scene.name == "level_2-15") { 
				InvokeRepeating ("Spawn2", 0.0f, 1.5f);
				rot.eulerAngles = new Vector3(0, 0, 90);
			} else if (_scene.name == "level_2-10") { 
				moreLeaves = 3;
				// Three times as many leaves: one every 2.5 / 3 ≈ 0.83 seconds.
				InvokeRepeating ("Spawn2", 0.0f, (2.5f / moreLeaves));
				rot.eulerAngles = new Vector3(0, 0, 90);
			} else if (_scene.name == "level_2-20") { 
				InvokeRepeating ("Spawn2", 0.0f, 2.5f);
				rot.eulerAngles = new Vector3(0, 0, 90);
			} else if (maxY >= 5 || maxY <= -5) {
				InvokeRepeating ("Spawn2", 0.0f, 2.0f);
				rot = transform.rotation;
			} else {
				InvokeRepeating ("Spawn2", 0.0f, 1.5f);
				rot.eulerAngles = new Vector3 (0, 0, 90);

			}

		
		}
	}

	void Update() {
		if (isStopping) {
			stopTimer += Time.deltaTime;
			// After the reset below, the next stop comes 2 × stopTime later. Because spawning
			// restarts after a stopTime delay, the current runs for stopTime seconds and rests for
			// stopTime seconds.
			if (stopTimer >= (stopTime * 2)) {
				CancelInvoke ("Spawn2");
				currentBox.enabled = false;
				if (tag == "current1") {
					menuScript.menuInstance.isCur1Move = false;
				} else if (tag == "current2") {
					menuScript.menuInstance.isCur2Move = false;
				} else if (tag == "current3") {
					menuScript.menuInstance.isCur3Move = false;
				} else if (tag == "current4") {
					menuScript.menuInstance.isCur4Move = false;
				} else if (tag == "current5") {
					menuScript.menuInstance.isCur5Move = false;
				} else if (tag == "current6") {
					menuScript.menuInstance.isCur6Move = false;
				} else if (tag == "current7") {
					menuScript.menuInstance.isCur7Move = false;
				} else if (tag == "current8") {
					menuScript.menuInstance.isCur8Move = false;
				}
				if (maxY >= 5 || maxY <= -5) {
					InvokeRepeating ("Spawn2", stopTime, 2.0f);
					rot = transform.rotation;
				} else {
					// Restarting uses 2 s or 1.5 / moreLeaves (0.5 s on level_2-10), not the scene
					// intervals chosen in Start.
					InvokeRepeating ("Spawn2", stopTime, (1.5f / moreLeaves) );
					rot.eulerAngles = new Vector3 (0, 0, 90);
				}
				// stopGo makes the first Spawn2 after the pause switch the collider and flag back
				// on.
				stopGo = true;
				stopTimer = 0;
			}
		}

	}
		

	void Spawn() {
		// The integer Range(1, 10) yields 1–9, giving 0.5–4.5. pos2 is −1 or 1, so x falls between
		// ±0.5 and ±4.5.
		pos1 = Random.Range (1, 10) / 2f;
		pos2 = Random.Range (1, 3) * 2 - 3;
		pos = new Vector3 (pos1 * pos2,5,10);

		Instantiate (backBubble, pos, transform.rotation);
	}

	void Spawn2() {
		if (stopGo) {
			currentBox.enabled = true;
			if (tag == "current1") {
				menuScript.menuInstance.isCur1Move = true;
			} else if (tag == "current2") {
				menuScript.menuInstance.isCur2Move = true;
			} else if (tag == "current3") {
				menuScript.menuInstance.isCur3Move = true;
			} else if (tag == "current4") {
				menuScript.menuInstance.isCur4Move = true;
			} else if (tag == "current5") {
				menuScript.menuInstance.isCur5Move = true;
			} else if (tag == "current6") {
				menuScript.menuInstance.isCur6Move = true;
			} else if (tag == "current7") {
				menuScript.menuInstance.isCur7Move = true;
			} else if (tag == "current8") {
				menuScript.menuInstance.isCur8Move = true;
			}
			stopGo = false;
		}

		pos1 = Random.Range(minX, maxX);
		pos2 = Random.Range(minY, maxY);
		pos = new Vector3(pos1, pos2, 10);

		GameObject leaf = Instantiate(backBubble, pos, rot);

		if (!isStopping) {
			// curNum is 0 for non-stopping spawners and otherwise the number taken from the
			// current tag.
			leaf.GetComponent<leafScript> ().curNum = 0;
		} else if (tag == "current1") {
			leaf.GetComponent<leafScript> ().curNum = 1;
		} else if (tag == "current2") {
			leaf.GetComponent<leafScript> ().curNum = 2;
		} else if (tag == "current3") {
			leaf.GetComponent<leafScript> ().curNum = 3;
		} else if (tag == "current4") {
			leaf.GetComponent<leafScript> ().curNum = 4;
		} else if (tag == "current5") {
			leaf.GetComponent<leafScript> ().curNum = 5;
		} else if (tag == "current6") {
			leaf.GetComponent<leafScript> ().curNum = 6;
		} else if (tag == "current7") {
			leaf.GetComponent<leafScript> ().curNum = 7;
		} else if (tag == "current8") {
			leaf.GetComponent<leafScript> ().curNum = 8;
		}
		// The leaf from this call is still spawned before spawning is cancelled.
		if (playerScript.isOver) {
			CancelInvoke ("Spawn2");
		}

	}
		
}
