/*
 * While a level is being played, pushes this object's 2D rigidbody with a small fixed force on
 * each physics step that it stays inside a trigger tagged as one of six current directions.
 */
using UnityEngine;

public class iceCollScript : MonoBehaviour
{
	private void OnTriggerStay2D(Collider2D coll)
	{
		if (menuScript.menuInstance.isLevelPlay)
		{
			// A collider has one tag, so at most one of these forces is added per overlapping
			// trigger.
			if (coll.tag == "current")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, -0.4f));
			}
			if (coll.tag == "current2")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f, 0f));
			}
			if (coll.tag == "current3")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f, 0f));
			}
			if (coll.tag == "current4")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 0.4f));
			}
			if (coll.tag == "current5")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0.4f, 0.4f));
			}
			if (coll.tag == "current6")
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.4f, -0.4f));
			}
		}
	}
}
