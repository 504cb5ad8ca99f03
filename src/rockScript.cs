/*
 * Moves a rock along a sine-eased two-point path over time seconds, then flips the target between
 * the start and finishPos. Normal rocks loop forever. Ice-held rocks wait for the menu's isBroken1
 * and then make a single trip to finishPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class rockScript : MonoBehaviour {
	public bool isIceHeld;
	bool isAnimating = false;
	public float time;
	bool onlyOnce;

	private Vector3 movePos;
	public Vector3 finishPos;
	private Vector3 startPos;

	void Start() {
		startPos = transform.position;
		movePos = finishPos;

		if(isIceHeld == true) {
			// onlyOnce stays true after the ice breaks, so RockMove does not loop for these rocks.
			onlyOnce = true;
		}

		if(isIceHeld == false) {		//start ani for normal rocks
			if(!isAnimating) {
				StartCoroutine(RockMove());
			}
		}
	}

	void Update() {			//for ice rocks
		// isIceHeld is cleared so this starts RockMove only once.
		if(menuScript.menuInstance.isBroken1 == true && isIceHeld == true && !isAnimating) {
			StartCoroutine (RockMove());
			isIceHeld = false;		
		}
	}

	IEnumerator RockMove() {
		isAnimating = true;

		List<Vector3> waypoint = new List<Vector3>();
		waypoint.Add( transform.position );
		waypoint.Add( movePos );

		GoSpline rMove = new GoSpline(waypoint);
		yield return StartCoroutine(Go.to (transform, time, new GoTweenConfig ()
			.positionPath (rMove).setEaseType (GoEaseType.SineInOut)).waitForCompletion ());

		isAnimating = false;
		// Vector3 equality is approximate, so the tween's end position still matches the target it
		// was sent to.
		if (movePos == finishPos) {
			movePos = startPos;
		}
		else if(movePos == startPos) {
			movePos = finishPos;
		}
		
		// isAnimating was just cleared, so for normal rocks only onlyOnce decides whether the next
		// trip starts.
		if (!isAnimating && onlyOnce == false) {
			StartCoroutine (RockMove());
		}
	}
}
