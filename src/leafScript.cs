/*
 * Gives a drifting leaf a per-scene speed and a direction aimed toward the scene centre, then
 * moves its 3D rigidbody on each physics step. Start derives a fixed vector from the speed, a
 * random factor and the isCurrent flags. FixedUpdate either sets that vector as the velocity, for
 * curNum 0, or adds it as a force while the matching current flag in the shared menu state is on.
 * Update destroys the leaf once it leaves a fixed rectangle.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class leafScript : MonoBehaviour
{
	private void Start()
	{
		_scene = SceneManager.GetActiveScene();
		brakeLeaf = 60f;
		brake2 = 2f;
		if (_scene.name == "level_2-10" || _scene.name == "level_2-11" || _scene.name == "level_2-12")
		{
			speed = 150f;
		}
		else if (_scene.name == "level_2-13")
		{
			speed = 75f;
			brake2 = 10f;
		}
		else if (_scene.name == "level_2-14" || _scene.name == "level_3-16")
		{
			speed = 60f;
		}
		else if (_scene.name == "level_3-11")
		{
			speed = 5f;
		}
		else
		{
			speed = 10f;
		}
		// Directions point back toward the origin: a leaf starting at x = 4 gets Xdir = -1 and
		// moves left.
		if (transform.position.x > 0f)
		{
			Xdir = -1f;
		}
		else
		{
			Xdir = 1f;
		}
		if (transform.position.y > 0f)
		{
			Ydir = -1f;
		}
		else
		{
			Ydir = 1f;
		}
		// The integer Range overload returns 10 to 29. A default leaf with speed 10 and brake2 2
		// therefore gets a vertical speed of 10 * leafInt / 120, from about 0.83 to 2.42.
		leafInt = UnityEngine.Random.Range(10, 30);
		if (isCurrent2)
		{
			leafSpeed = new Vector2(speed * Xdir * leafInt / brakeLeaf, 0f);
		}
		else if (isCurrent3)
		{
			leafSpeed = new Vector2(speed * leafInt / brakeLeaf, speed * Ydir * leafInt / brakeLeaf);
		}
		else if (isCurrent4)
		{
			leafSpeed = new Vector2(-speed * leafInt / brakeLeaf, speed * Ydir * leafInt / brakeLeaf);
		}
		else
		{
			leafSpeed = new Vector2(0f, speed * Ydir * leafInt / (brakeLeaf * brake2));
		}
	}

	private void Update()
	{
		if (transform.position.y <= -7f || transform.position.y >= 7f || transform.position.x <= -10f || transform.position.x >= 11.6f)
		{
			Destroy(gameObject);
		}
	}

	private void FixedUpdate()
	{
		// With curNum 0 the velocity is overwritten every step, so any change from collisions is
		// replaced on the next step; other values push only while their current is running.
		if (curNum == 0)
		{
			GetComponent<Rigidbody>().velocity = leafSpeed;
		}
		else if (curNum == 1)
		{
			if (menuScript.menuInstance.isCur1Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 2)
		{
			if (menuScript.menuInstance.isCur2Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 3)
		{
			if (menuScript.menuInstance.isCur3Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 4)
		{
			if (menuScript.menuInstance.isCur4Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 5)
		{
			if (menuScript.menuInstance.isCur5Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 6)
		{
			if (menuScript.menuInstance.isCur6Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 7)
		{
			if (menuScript.menuInstance.isCur7Move)
			{
				GetComponent<Rigidbody>().AddForce(leafSpeed);
			}
		}
		else if (curNum == 8 && menuScript.menuInstance.isCur8Move)
		{
			GetComponent<Rigidbody>().AddForce(leafSpeed);
		}
	}

	private float leafInt;

	private Vector3 leafSpeed;

	public bool isCurrent1;

	public bool isCurrent2;

	public bool isCurrent3;

	public bool isCurrent4;

	private float Xdir;

	private float Ydir;

	private float speed;

	private float brake2;

	private float brakeLeaf;

	public int curNum;

	private Scene _scene;
}
