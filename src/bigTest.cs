using UnityEngine;
using FluffyUnderware.Curvy;

public class bigTest : MonoBehaviour {
    public FluffyUnderware.Curvy.CurvySpline road;
    public Transform ff;
    public Vector3 point;
    public float value;
    public float p;
    public float a;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Only the spline's world position is added to the extrusion point.
        point = road.GetExtrusionPointFast(value, p, a)+road.transform.position;
        ff.position = point;

        // Faces along the tangent at the same spline value.
        ff.forward = road.GetTangent(value);
	}
}
