/*
 * An editor action copies the main camera's position into targetPosition.
 */
using UnityEngine;

public class ShowCarCameraInfo : MonoBehaviour {

	public	Vector3		targetPosition;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
	}
	[ContextMenu("ReadTarget")]
	void ReadTargetCamera () {
		targetPosition = Camera.main.transform.position;
	}
}
