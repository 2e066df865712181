using UnityEngine;

public class TopToSell : MonoBehaviour {

	public	GameObject	obj;
	// Use this for initialization
	void Start () {
		// Only shown on level 1.
		if(Main.Sington().GetUserData().nowlevel == 1){
			obj.SetActive(true);
		}
	}
}
