/*
 * Grows the ripple by 0.05 per frame in x and y while fading alpha by 0.015, and destroys it once
 * x scale passes 2.5; from scale 1 that takes 31 frames.
 */
using UnityEngine;

public class rippleScript : MonoBehaviour {

	Transform _thisTrans;

	void Start() {
		_thisTrans = transform;
	}

	void Update() {
		if(_thisTrans.localScale.x <= 2.5f) {
			_thisTrans.localScale = new Vector3(_thisTrans.localScale.x + 0.05f,
					_thisTrans.localScale.y + 0.05f, 0.1f);
			GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, GetComponent<Renderer> ().material.color.a - 0.015f);
		}
		else {
			Destroy (gameObject);
		}
	}
}
