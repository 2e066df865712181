/*
 * Straightens a player who enters roughly aligned with this trigger. It turns the player to the
 * trigger's yaw and moves them onto the trigger's centre line, which is local x = 0. On entry it
 * also clears spin and redirects the velocity along the new heading. With keep set, it repeats the
 * snap while the player stays inside.
 */
using UnityEngine;

public class PositionFixedTrigger : MonoBehaviour {

	public	GameObject	target;
	public	bool		keep;
	/// <summary>
	/// The first re-snap comes 0.5 s after keep starts, then one every 0.1 s. The value is never
	/// reset, so later entries use the 0.1 s pace.
	/// </summary>
	float	times = 0.5f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(keep && target !=null){
			times -= Time.deltaTime;
			if(times < 0){
				Vector3 local = target.transform.forward;
				// The directions are flattened here so that pitch does not count toward the 30°
				// test. The entry test below uses unflattened directions.
				local.y = 0;
				Vector3 local2 = transform.forward;
				local2.y = 0;
				if(Vector3.Angle(local,local2) <30){
					target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x,transform.eulerAngles.y,target.transform.eulerAngles.z);
					// Only the sideways offset is dropped: a local point of (2,0,5) becomes
					// (0,0,5).
					local = transform.InverseTransformPoint(target.transform.position);
					local.x = 0;
					local = transform.TransformPoint(local);
					target.transform.position = local;
				}
				// Position is only corrected here; the velocity is left as it is.
				times = 0.1f;
			}
		}
	}
	void OnTriggerExit(Collider other){
		// Compared with the root, which is the object stored on entry.
		if(target !=null && other.transform.root.gameObject == target){
			target = null;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.transform.root.tag == "Player"){
			// The root is stored because the collider may belong to a child of the player.
			target = other.transform.root.gameObject;
			Vector3 local = other.transform.forward;
			Vector3 local2 = transform.forward;
			Debug.Log(Vector3.Angle(local,local2));
			if(Vector3.Angle(local,local2) <30){
				target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x,transform.eulerAngles.y,target.transform.eulerAngles.z);
				local = transform.InverseTransformPoint(target.transform.position);
				local.x = 0;
				local = transform.TransformPoint(local);
				target.transform.position = local;
				// The player's root must have a Rigidbody.
				target.GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
				// Speed is kept and only its direction changes: 10 m/s sideways-drifting becomes
				// 10 m/s along the corrected forward.
				target.GetComponent<Rigidbody>().velocity = target.transform.forward * target.GetComponent<Rigidbody>().velocity.magnitude;
			}
		}
	}
}
