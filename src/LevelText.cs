/*
 * Shows ftx followed by the current level as two digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {

	public	string ftx = string.Empty;
	// Use this for initialization
	void Start () {
		// The format "00" pads the number, so level 3 shows as "03".
		GetComponent<Text> ().text = ftx+Main.Sington ().GetUserData ().nowlevel.ToString ("00");
	}
}
