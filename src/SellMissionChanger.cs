/*
 * Holds a goods number and offers an editor action that drops the object onto the surface below
 * it.
 */
using UnityEngine;

public class SellMissionChanger : MonoBehaviour {

	[Header("需求蔬果 填1-10:")]
	public	int		good = 1;
	void Start(){
	}
	void Update(){
	}

	[ContextMenu("对齐到地面")]
	void FixedToGround(){
		RaycastHit hit;
		float yaw = transform.eulerAngles.y;
		// The ray starts 20 units above the object along its own up axis and travels up to 1000
		// units. On a miss nothing changes.
		if (Physics.Raycast (transform.position+transform.up*20, -transform.up, out hit,1000)) {
			transform.up = hit.normal;
			transform.position = hit.point;
			// Setting up also alters yaw, so the yaw saved earlier is put back.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,yaw,transform.eulerAngles.z);
		}
	}
}
