/*
 * A floating arrow that sits on the target each frame and points across the ground toward
 * SellLevelMission's current mission. It shrinks to nothing when it is within 5 horizontal units
 * of that mission.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour 
{
    public Transform target;

    public Vector3 angleOffset;

    Vector3 point;
    Vector3 point2;
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ((!target) || (!SellLevelMission.single))
        {
            Debug.Log("notargetorlevelsingle");
            Destroy (gameObject);
            return;
        }

        transform.position = target.position;

	    transform.LookAt (SellLevelMission.single.GetNowMission().transform.position);

        transform.eulerAngles = new Vector3 (0 ,transform.eulerAngles.y ,0 );

        transform.Rotate (angleOffset);

        point = SellLevelMission.single.GetNowMission ().transform.position;

        point.y = transform.position.y;

        if (Vector3.Distance(point,transform.position) < 5)
        {
            transform.localScale = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one;
        }


        point = target.forward;
        point.y = 0;
        point = point.normalized;
       

        point2 = transform.forward;
        point2.y = 0;
        point2 = point2.normalized;

        
         // The tilt comes from how far the arrow's heading is from the target's heading. The same
         // or the opposite heading gives an angle of 0 or 180, percent 1, tilt x 15 and z 0. A
         // right angle gives percent 0, x 0 and z 20. The new offset is applied by the next
         // frame's Rotate.
         float angle = (Vector3.Angle(point ,point2)) -90;

        float precent = Mathf.Abs(angle)/90;

        angleOffset.x = precent*15;
        angleOffset.z = (1-(precent)) * 20;


	}
}
