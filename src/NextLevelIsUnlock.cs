/*
 * Hides this object when the level after the current one is unlocked.
 */
using UnityEngine;

public class NextLevelIsUnlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1).isunlcok) {
			gameObject.SetActive (false);
		}
	}
}
