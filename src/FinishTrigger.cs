/*
 * Tells the car park rule that the player reached the finish.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class FinishTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			CarParkGameRule.single.OnFinishTrigger();
		}
	}
}
