// Stand-in for Curvy (FluffyUnderware.Curvy): a spline whose control points are its children's localPositions,
// joined as a polyline; tf in 0..1 runs along its total length.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        // Normalized direction of the segment at tf.
        public Vector3 GetTangent(float tf)
        {
            Vector3 a, b;
            float f;
            Locate(tf, out a, out b, out f);
            return (b - a).normalized;
        }

        // The local point at tf, moved out by radius along world up made perpendicular to the tangent,
        // turned by angle degrees around the tangent.
        public Vector3 GetExtrusionPointFast(float tf, float radius, float angle)
        {
            Vector3 a, b;
            float f;
            Locate(tf, out a, out b, out f);
            Vector3 tangent = (b - a).normalized;
            Vector3 up = (Vector3.up - tangent * Vector3.Dot(Vector3.up, tangent)).normalized;
            return a + (b - a) * f + (Quaternion.AngleAxis(angle, tangent) * up) * radius;
        }

        // The segment a-b holding tf and the fraction f along it.
        void Locate(float tf, out Vector3 a, out Vector3 b, out float f)
        {
            List<Vector3> points = new List<Vector3>();
            for (int i = 0; i < transform.childCount; i++) points.Add(transform.GetChild(i).localPosition);
            float total = 0f;
            for (int i = 1; i < points.Count; i++) total += Vector3.Distance(points[i - 1], points[i]);
            float d = Mathf.Clamp01(tf) * total;
            for (int i = 1; ; i++)
            {
                float length = Vector3.Distance(points[i - 1], points[i]);
                if ((length > 0f && d <= length) || i == points.Count - 1)
                {
                    a = points[i - 1];
                    b = points[i];
                    f = length > 0f ? Mathf.Clamp01(d / length) : 0f;
                    return;
                }
                d -= length;
            }
        }
    }
}
