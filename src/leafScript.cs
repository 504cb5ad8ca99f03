using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A floating leaf. Its drift speed is set by the scene and randomised per leaf, and it is
/// destroyed once it leaves the play area.
/// </summary>
public class leafScript : MonoBehaviour
{
	private void Start()
	{
		this._scene = SceneManager.GetActiveScene();
		this.brakeLeaf = 60f;
		this.brake2 = 2f;
		if (this._scene.name == "level_2-10" || this._scene.name == "level_2-11" || this._scene.name == "level_2-12")
		{
			this.speed = 150f;
		}
		else if (this._scene.name == "level_2-13")
		{
			this.speed = 75f;
			this.brake2 = 10f;
		}
		else if (this._scene.name == "level_2-14" || this._scene.name == "level_3-16")
		{
			this.speed = 60f;
		}
		else if (this._scene.name == "level_3-11")
		{
			this.speed = 5f;
		}
		else
		{
			this.speed = 10f;
		}
		// Direction points toward the origin, so leaves drift across the screen from whichever
		// side they spawn on.
		if (base.transform.position.x > 0f)
		{
			this.Xdir = -1f;
		}
		else
		{
			this.Xdir = 1f;
		}
		if (base.transform.position.y > 0f)
		{
			this.Ydir = -1f;
		}
		else
		{
			this.Ydir = 1f;
		}
		// The integer Range excludes 30, so leafInt is 10 to 29. For example, with speed 10,
		// leafInt 20, brakeLeaf 60 and brake2 2, the default vertical speed is 10·20/120 ≈ 1.67.
		this.leafInt = UnityEngine.Random.Range(10, 30);
		if (this.isCurrent2)
		{
			this.leafSpeed = new Vector2(this.speed * this.Xdir * this.leafInt / this.brakeLeaf, 0f);
		}
		else if (this.isCurrent3)
		{
			this.leafSpeed = new Vector2(this.speed * this.leafInt / this.brakeLeaf, this.speed * this.Ydir * this.leafInt / this.brakeLeaf);
		}
		else if (this.isCurrent4)
		{
			this.leafSpeed = new Vector2(-this.speed * this.leafInt / this.brakeLeaf, this.speed * this.Ydir * this.leafInt / this.brakeLeaf);
		}
		else
		{
			this.leafSpeed = new Vector2(0f, this.speed * this.Ydir * this.leafInt / (this.brakeLeaf * this.brake2));
		}
	}

	private void Update()
	{
		if (base.transform.position.y <= -7f || base.transform.position.y >= 7f || base.transform.position.x <= -10f || base.transform.position.x >= 11.6f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void FixedUpdate()
	{
		// With curNum 0 the velocity is set directly every step. With other values leafSpeed is
		// used as a force, applied only while that current's isCurNMove flag is on, so speed
		// builds up over time.
		if (this.curNum == 0)
		{
			base.GetComponent<Rigidbody>().velocity = this.leafSpeed;
		}
		else if (this.curNum == 1)
		{
			if (menuScript.menuInstance.isCur1Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 2)
		{
			if (menuScript.menuInstance.isCur2Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 3)
		{
			if (menuScript.menuInstance.isCur3Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 4)
		{
			if (menuScript.menuInstance.isCur4Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 5)
		{
			if (menuScript.menuInstance.isCur5Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 6)
		{
			if (menuScript.menuInstance.isCur6Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 7)
		{
			if (menuScript.menuInstance.isCur7Move)
			{
				base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
			}
		}
		else if (this.curNum == 8 && menuScript.menuInstance.isCur8Move)
		{
			base.GetComponent<Rigidbody>().AddForce(this.leafSpeed);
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
