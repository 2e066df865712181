using UnityEngine;

public class SnowCtrl : MonoBehaviour {

	Vector3	dir;
	public	float		distanc=0.5f;
	public	float		height = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		dir = Camera.main.transform.forward;
		// Flattens the view direction so the effect stays level when the camera pitches; if the
		// camera looks straight down the normalized result is zero.
		dir.y = 0;
		transform.position = Camera.main.transform.position + dir.normalized * distanc;
		// Height is applied in the object's local up, after placing it in front of the camera.
		transform.Translate (0,height,0);
		transform.forward = dir.normalized;
	}
}
