using System;
using UnityEngine;

/// <summary>
/// Fades and removes one ice block once its matching menuScript.isBrokenN flag is set; the tag ice1
/// to ice6 picks which flag applies.
/// </summary>
public class iceScript : MonoBehaviour
{
	private void Start()
	{
		this.ice = base.GetComponent<SpriteRenderer>();
		this.iceChild = base.transform.GetChild(0);
	}

	private void Update()
	{
		if (base.transform.tag == "ice1" && menuScript.menuInstance.isBroken1)
		{
			// The fade speeds up: the first frame takes 0.00525 off alpha, the next 0.0055, and so
			// on, so a full fade from 1 takes about 25 frames.
			this.shrinkRate += 0.00025f;
			Color color = this.ice.color;
			color.a -= this.shrinkRate;
			this.ice.color = color;
			if (this.ice.color.a <= 0f)
			{
				// Destroy runs at the end of the frame, so the rest of this Update still runs once
				// after alpha reaches zero.
				UnityEngine.Object.Destroy(base.gameObject);
			}
			// The child is hidden on the first fading frame only; doOnce keeps SetActive from
			// being called every frame.
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
			}
		}
		if (base.transform.tag == "ice2" && menuScript.menuInstance.isBroken2)
		{
			this.shrinkRate += 0.00025f;
			Color color2 = this.ice.color;
			color2.a -= this.shrinkRate;
			this.ice.color = color2;
			if (this.ice.color.a <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
			}
		}
		if (base.transform.tag == "ice3" && menuScript.menuInstance.isBroken3)
		{
			this.shrinkRate += 0.00025f;
			Color color3 = this.ice.color;
			color3.a -= this.shrinkRate;
			this.ice.color = color3;
			if (this.ice.color.a <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
			}
		}
		if (base.transform.tag == "ice4" && menuScript.menuInstance.isBroken4)
		{
			this.shrinkRate += 0.00025f;
			Color color4 = this.ice.color;
			color4.a -= this.shrinkRate;
			this.ice.color = color4;
			if (this.ice.color.a <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
			}
		}
		if (base.transform.tag == "ice5" && menuScript.menuInstance.isBroken5)
		{
			this.shrinkRate += 0.00025f;
			Color color5 = this.ice.color;
			color5.a -= this.shrinkRate;
			this.ice.color = color5;
			if (this.ice.color.a <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
			}
		}
		if (base.transform.tag == "ice6" && menuScript.menuInstance.isBroken6)
		{
			this.shrinkRate += 0.00025f;
			Color color6 = this.ice.color;
			color6.a -= this.shrinkRate;
			this.ice.color = color6;
			if (this.ice.color.a <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (!this.doOnce)
			{
				this.iceChild.gameObject.SetActive(false);
				this.doOnce = true;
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
