// Stand-in for the Curvy spline plug-in (not Curvy): the control points are the spline's child
// transforms, joined by straight segments; tf runs from 0 to 1 over the whole length.
using System.Collections.Generic;
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
    public bool IsInitialized { get { return Points().Count >= 2; } }

    List<Vector3> Points()
    {
        List<Vector3> points = new List<Vector3>();
        foreach (Transform t in transform) points.Add(t.position);
        return points;
    }

    float Length(List<Vector3> points)
    {
        float length = 0f;
        for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
        return length;
    }

    public Vector3 InterpolateByDistance(float distance)
    {
        List<Vector3> points = Points();
        if (points.Count == 0) return transform.position;
        for (int i = 1; i < points.Count; i++)
        {
            float segment = Vector3.Distance(points[i - 1], points[i]);
            if (distance <= segment && segment > 0f) return Vector3.Lerp(points[i - 1], points[i], distance / segment);
            distance -= segment;
        }
        return points[points.Count - 1];
    }

    public Vector3 Interpolate(float tf) { return InterpolateByDistance(Mathf.Clamp01(tf) * Length(Points())); }

    public float DistanceToTF(float distance)
    {
        float length = Length(Points());
        return length > 0f ? Mathf.Clamp01(distance / length) : 0f;
    }

    // Faces along the path: the object's up points along the segment at tf.
    public Quaternion GetOrientationFast(float tf)
    {
        List<Vector3> points = Points();
        float length = Length(points);
        float distance = Mathf.Clamp01(tf) * length;
        for (int i = 1; i < points.Count; i++)
        {
            float segment = Vector3.Distance(points[i - 1], points[i]);
            if ((distance <= segment || i == points.Count - 1) && segment > 0f)
                return Quaternion.LookRotation(Vector3.forward, points[i] - points[i - 1]);
            distance -= segment;
        }
        return Quaternion.identity;
    }

    // The clamping is src/CurvyEnums.cs's CurvyClamping, which this assembly cannot name:
    // 0 Clamp, 1 Loop, 2 PingPong.
    public Vector3 MoveBy<TClamping>(ref float tf, ref int direction, float distance, TClamping clamping) where TClamping : System.Enum
    {
        int mode = System.Convert.ToInt32(clamping);
        float length = Length(Points());
        if (length > 0f) tf += direction * distance / length;
        if (mode == 1)
        {
            tf %= 1f;
            if (tf < 0f) tf += 1f;
        }
        else if (mode == 2 && (tf > 1f || tf < 0f))
        {
            tf = tf > 1f ? 2f - tf : -tf;
            direction = -direction;
        }
        tf = Mathf.Clamp01(tf);
        return Interpolate(tf);
    }
}
