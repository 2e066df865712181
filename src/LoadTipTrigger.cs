/*
 * Spawns the tip once, when the player first enters, then removes this trigger.
 */
using UnityEngine;

public class LoadTipTrigger : MonoBehaviour {

	public	GameObject	tip;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.root.tag == "Player") {
			Instantiate (tip);
			Destroy (gameObject);
		}
	}
}
