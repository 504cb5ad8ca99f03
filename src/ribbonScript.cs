/*
 * Places one result ribbon (red, green or blue, chosen by the inspector flags), colours it from
 * the menu's active flags and flies it to its slot. After the flight it sets the matching menu
 * text flag. The target slot is built from fixed screen fractions for y and from level-dependent
 * world x values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ribbonScript : MonoBehaviour {

	bool isAnimating;
	Vector3 ribHit;
	private Color ribColor;
	private SpriteRenderer thisSprite;
	public bool isRed;
	public bool isGreen;
	public bool isBlue;

	private Vector3 redPos;
	private Vector3 greenPos;
	private Vector3 bluePos;
	private Vector3 newPos;

	float bonPos;
	float normPos;

	void Start () {
		// Screen points at 18.75% of the width and 66.25%, 43.75% and 21.25% of the height, plus a
		// middle point at 23.75% by 50%. Only their y values are used later.
		redPos = Camera.main.ScreenToWorldPoint (new Vector3 (0.375f * Screen.width / 2, 2.65f * Screen.height / 4, 0));
		greenPos = Camera.main.ScreenToWorldPoint (new Vector3 (0.375f * Screen.width / 2, 1.75f * Screen.height / 4, 0));
		bluePos = Camera.main.ScreenToWorldPoint (new Vector3 (0.375f * Screen.width / 2, 0.85f * Screen.height / 4, 0));
		newPos = Camera.main.ScreenToWorldPoint (new Vector3 (0.475f * Screen.width / 2, 2 * Screen.height / 4, 0));

		// Later level bands shift both slot x values further left by 0.1 each. bonPos serves the
		// red ribbon outside challenge mode.
		if(menuScript.menuInstance.levelNumber <= 20) {
			bonPos = -2.75f;
			normPos = -2.5f;
		}
		else if(menuScript.menuInstance.levelNumber > 20 && menuScript.menuInstance.levelNumber <= 40) {
			bonPos = -2.85f;
			normPos = -2.6f;
		}
		else if(menuScript.menuInstance.levelNumber > 40) {
			bonPos = -2.95f;
			normPos = -2.7f;
		}
		else {
			bonPos = -2.75f;
			normPos = -2.5f;
		}

		thisSprite = GetComponent<SpriteRenderer> ();

		// Outside challenge mode the red ribbon is shrunk to 0.125 and goes to the middle point.
		// Each colour is fully opaque when active and drawn at 0.35 alpha otherwise.
		if (isRed) {
			if (levelScript.isChallenge) {
				ribHit = new Vector3 (normPos, redPos.y, -4f);
			} else {
				ribHit = new Vector3 (bonPos, newPos.y, -4f);
				transform.localScale = new Vector3(0.125f, 0.125f, 0.125f);
			}
			if (menuScript.menuInstance.isRedActive) {
				ribColor = new Color (1.0f, 0.0f, 0.0f, 1.0f);
			} else {
				ribColor = new Color (1.0f, 0.0f, 0.0f, 0.35f);
			}
		} else if(isGreen) {
			ribHit = new Vector3 (normPos, greenPos.y, -4f);
			if (menuScript.menuInstance.isGreenActive) {
				ribColor = new Color (0.0f, 1.0f, 0.0f, 1.0f);
			} else {
				ribColor = new Color (0.0f, 1.0f, 0.0f, 0.35f);
			}
		} else if(isBlue) {
			ribHit = new Vector3 (normPos, bluePos.y, -4f);
			if (menuScript.menuInstance.isBlueActive) {
				ribColor = new Color (0.0f, 0.5f, 0.78f, 1.0f);
			} else {
				ribColor = new Color (0.0f, 0.5f, 0.78f, 0.35f);
			}
		}

		thisSprite.color = ribColor;

		// At levels 20, 40 and 60 no ribbon flies, and the blue text flag is set directly.
		if(menuScript.menuInstance.levelNumber == 20 || menuScript.menuInstance.levelNumber == 40 || menuScript.menuInstance.levelNumber == 60) {
			menuScript.menuInstance.isBlueText = true;
		} else {
			if(!isAnimating) {
				StartCoroutine(RibbonFly());
			}
		}
	}

	/// <summary>
	/// Tweens along a two-point spline from the current position to ribHit over 2.5 seconds, then
	/// raises the text flag for this colour.
	/// </summary>
	IEnumerator RibbonFly() {
		isAnimating = true;

		List<Vector3> waypoint = new List<Vector3>();
		waypoint.Add( transform.position );
		waypoint.Add( ribHit );

		GoSpline movePath = new GoSpline(waypoint, false);
		yield return StartCoroutine(Go.to(transform, 2.5f, new GoTweenConfig()
			.positionPath(movePath)
			.setEaseType(GoEaseType.CircInOut)).waitForCompletion()
			);

		if(isRed) {
			menuScript.menuInstance.isRedText = true;
			// Outside challenge mode the red ribbon also raises the blue text flag, since no blue
			// ribbon flight sets it here.
			if(!levelScript.isChallenge) {
				menuScript.menuInstance.isBlueText = true;
			}
		}
		else if (isGreen) {
			menuScript.menuInstance.isGreenText = true;
		}	
		else if (isBlue) {
			menuScript.menuInstance.isBlueText = true;
		}
		isAnimating = false;
	}
}
