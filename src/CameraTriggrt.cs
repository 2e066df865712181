/*
 * Switches the tagged follow camera to cameraName while the player is inside this trigger. On exit
 * it restores whichever camera was active on entry.
 */
using UnityEngine;

public class CameraTriggrt : MonoBehaviour {
	SmoothFollow	scamera;
	public	string	cameraName = "Cam2";
	public	string	oldCameraName = string.Empty;
	// Use this for initialization
	void Start () {
		scamera = GameObject.FindGameObjectWithTag ("LanvozaCamera").GetComponent<SmoothFollow>(); 
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			scamera.ChangeCameraByName (oldCameraName,true);
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			// Saved on each entry, so the exit returns to the camera that was active just before.
			oldCameraName = scamera.nowFollowData.name;
			scamera.ChangeCameraByName (cameraName,true);
		}
	}
}
