/*
 * Drives one IK goal of the animator toward a point offset from target, easing the weight in after
 * each enable.
 */
using UnityEngine;

public class SetIKPosition : MonoBehaviour {

	public	Transform	target;
	public	Animator	animator;
	public	AvatarIKGoal type;
	public	Vector3	offset;
	float weight;
	Vector3 pos;


	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		// Starting at zero means the limb blends in rather than snapping.
		weight = 0;
	}

	void OnAnimatorIK () {
		if(target == null)return;
		// offset is in the target's local space.
		pos = target.TransformPoint(offset);
		// The weight rises 2 per second and reaches 1 after 0.5 s.
		weight = Mathf.MoveTowards(weight,1,2*Time.deltaTime);


		animator.SetIKPositionWeight(type,weight);
		animator.SetIKPosition (type, pos);
		animator.SetIKRotation (type, target.rotation);
	}

	void OnDrawGizmos(){
	}
}
