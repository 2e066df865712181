/*
 * Checks on Awake whether the screen is wider than 1280 pixels.
 */
using UnityEngine;

public class SetScreenResolution : MonoBehaviour {

	void Awake () {

		if (Screen.width > 1280) {
		}
	}
}
