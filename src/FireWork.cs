/*
 * Plays the firework effect each time the player enters.
 */
using UnityEngine;

public class FireWork : MonoBehaviour {

	public	ParticleSystem	effect;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			effect.Play();
		}
	}
}
