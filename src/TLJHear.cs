/*
 * Tilts this object by up to ±10° of yaw with horizontal input, turning at 50° per second.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class TLJHear : MonoBehaviour {

	float	nowangel;

	void Start(){
	}
	// Update is called once per frame
	void Update () {
		// Full input of 1 targets 10°, which is reached from 0 in 0.2 s.
		nowangel = Mathf.MoveTowards (nowangel,CrossPlatformInputManager.GetAxis("Horizontal")*10,50*Time.deltaTime) ;
		transform.localEulerAngles = new Vector3 (-90,nowangel,0);
	}
}
