/*
 * On trigger entry, passes the stunt name, this object and keepTime to StuntDetector.single for
 * colliders tagged Player, and with slowMode calls StarSlow(0.5f) for any collider.
 */
using UnityEngine;

public class StuntTrigger : MonoBehaviour {
    public string stuntName;
    public bool slowMode;
    public float keepTime = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter(Collider other )
    {
        if (other.gameObject.tag == "Player")
        {
            StuntDetector.single.AddStunts(stuntName, gameObject,keepTime);
        }
        if (slowMode) {
            StuntDetector.single.StarSlow(0.5f);
        }
    }
}
