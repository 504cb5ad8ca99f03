/*
 * Fades out and removes an ice sprite once the shared menu state reports that its numbered ice
 * piece is broken. Start caches the sprite renderer and the first child transform. Update then
 * matches the object's tag, ice1 to ice6, with the corresponding isBroken flag. On each frame
 * after the break, the alpha drop grows, the first child is hidden once, and the object is
 * destroyed when alpha reaches zero.
 */
using System;
using UnityEngine;

public class iceScript : MonoBehaviour
{
	private void Start()
	{
		ice = GetComponent<SpriteRenderer>();
		iceChild = transform.GetChild(0);
	}

	private void Update()
	{
		if (transform.tag == "ice1" && menuScript.menuInstance.isBroken1)
		{
			// The decrement grows every frame: from the start value 0.005, the first frame
			// subtracts 0.00525 and the second 0.0055, so the fade speeds up.
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			// Destroy is carried out at the end of the frame, so the child-hiding step below still
			// runs on this frame.
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			// doOnce limits the child deactivation to the first faded frame instead of repeating
			// it every frame.
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
		if (transform.tag == "ice2" && menuScript.menuInstance.isBroken2)
		{
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
		if (transform.tag == "ice3" && menuScript.menuInstance.isBroken3)
		{
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
		if (transform.tag == "ice4" && menuScript.menuInstance.isBroken4)
		{
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
		if (transform.tag == "ice5" && menuScript.menuInstance.isBroken5)
		{
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
		if (transform.tag == "ice6" && menuScript.menuInstance.isBroken6)
		{
			shrinkRate += 0.00025f;
			Color color = ice.color;
			color.a -= shrinkRate;
			ice.color = color;
			if (ice.color.a <= 0f)
			{
				Destroy(gameObject);
			}
			if (!doOnce)
			{
				iceChild.gameObject.SetActive(false);
				doOnce = true;
			}
		}
	}

	public bool isStatIce;

	private Vector3 shrink;

	private float shrinkRate = 0.005f;

	private SpriteRenderer ice;

	private Transform iceChild;

	private bool doOnce;
}
