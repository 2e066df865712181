/*
 * Any collision hides both t0 and t1.
 */
using UnityEngine;

public class FireRing : MonoBehaviour {

	public	GameObject	t0;
	public	GameObject	t1;
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision){
		t0.SetActive (false);
		t1.SetActive (false);
	}
}
