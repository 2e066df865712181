/*
 * Orbits this object with mouse drags and zooms it with the scroll wheel by scaling it, rebuilding
 * rotation from yaw X and pitch Y on every GUI event.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {

    public float X = 0;
    public float Y = 0;
    public float Speed = 0.2f;
    public float MaxY = 60;
    public float MinY = -10;
    // Use this for initialization
	void Start () 
    {
        transform.rotation = Quaternion.Euler(0,X,0) * Quaternion.Euler(Y,0,0);
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDrag)
        {
            // Adding 360 before the modulo keeps yaw within 0 to 360 for small negative steps: X=1
            // with a step of -3 gives 358.
            X = (X + Speed * Event.current.delta.x + 360) % 360;
            Y = Mathf.Clamp(Y + Speed * Event.current.delta.y,MinY,MaxY);
        }

        if (Event.current.type == EventType.ScrollWheel)
        {
            transform.localScale = transform.localScale * Mathf.Pow(0.99f,-Event.current.delta.y);
        }

        transform.rotation = Quaternion.Euler(0,X,0) * Quaternion.Euler(Y,0,0);

    }
}
