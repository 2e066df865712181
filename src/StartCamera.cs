/*
 * Plays an opening camera sequence on the tagged follow camera. Three named shots each aim at a
 * child point of this object. The later two fade in 5 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class StartCamera : MonoBehaviour {
	void Start () {
		StartCoroutine (CameraDeal ());
	}
	IEnumerator CameraDeal(){
		// Waiting 0.1 s before the tag lookup runs it after Start.
		yield return new WaitForSeconds (0.1f);
		SmoothFollow useCamera = GameObject.FindGameObjectWithTag ("LanvozaCamera").GetComponent<SmoothFollow> ();
		// The children StartCameraPoint1 to 3 must exist under this object.
		useCamera.ChangeTarget (transform.FindChild ("StartCameraPoint1"));
		useCamera.ChangeCameraByName ("StartCamera1",false);
		yield return new WaitForSeconds (5);
		useCamera.ChangeTarget (transform.FindChild ("StartCameraPoint2"));
		// The first shot switches directly; the later two use the fade variant.
		useCamera.ChangeCameraByNameWithFade ("StartCamera2",0.5f,0.1f);
		yield return new WaitForSeconds (5);
		useCamera.ChangeTarget (transform.FindChild ("StartCameraPoint3"));
		useCamera.ChangeCameraByNameWithFade ("StartCamera3",0.5f,0.1f);
	}
}
