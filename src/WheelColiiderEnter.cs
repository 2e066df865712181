/*
 * Polls this object's WheelCollider each frame and sends OnWheelHitEnter to a newly touched ground
 * object and OnWheelHitExit to the object it leaves, tracking that object in target.
 */
using UnityEngine;

public class WheelColiiderEnter : MonoBehaviour {
    public WheelCollider wheel;
    public bool hasHit;
    public GameObject target;
    public WheelHit hit;
	// Use this for initialization
	void Start () {
        if (GetComponent<WheelCollider>() != null)
        {
            wheel = GetComponent<WheelCollider>();
        }
        else
        {
            // Without a WheelCollider the component disables itself, so Update never runs with a
            // null wheel.
            enabled = false;
        }
        target = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (wheel.GetGroundHit(out hit))
        {
            // Switching straight to another collider exits the old target and clears hasHit so the
            // new one gets its enter message.
            if (target != hit.collider.gameObject)
            {
                target.SendMessage("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
                target = hit.collider.gameObject;
                hasHit = false;
            }
            if (!hasHit)
            {
                hit.collider.gameObject.SendMessage("OnWheelHitEnter", SendMessageOptions.DontRequireReceiver);
            }
            hasHit = true;
            
        }
        else
        {
            if (hasHit)
            {
                target.SendMessage("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
            }
            // Pointing target back at this object stands for no ground contact.
            target = gameObject;
            hasHit = false;
            
        }
	}
}
