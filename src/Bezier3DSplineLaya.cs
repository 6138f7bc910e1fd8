using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A copy of a Bezier3DSpline that is read by distance along it.
/// </summary>
public class Bezier3DSplineLaya
{
    public class NullableQuaternionLaya
    {
        public Quaternion rotation;
        public bool hasValue;
    }

    public bool closed;
    public float totalLength;
    public int cacheDensity;
    public Bezier3DCurveLaya[] curves;
    public List<NullableQuaternionLaya> orientations;

    /// <summary>
    /// The point at dist along the spline, moved by the position of the spline's transform.
    /// </summary>
    public Vector3 GetPoint(float dist, Transform tr)
    {
        float t;
        Bezier3DCurveLaya curve = CurveAt(dist, out t, out int index);
        return curve.GetPoint(t) + tr.position;
    }

    /// <summary>
    /// The orientation set at the start of the curve that holds dist; identity where none is set.
    /// </summary>
    public Quaternion GetOrientation(float dist)
    {
        CurveAt(dist, out float t, out int index);
        if (orientations != null && index < orientations.Count && orientations[index].hasValue)
        {
            return orientations[index].rotation;
        }
        return Quaternion.identity;
    }

    private Bezier3DCurveLaya CurveAt(float dist, out float t, out int index)
    {
        for (index = 0; index < curves.Length - 1 && dist > curves[index].length; index++)
        {
            dist -= curves[index].length;
        }
        Bezier3DCurveLaya curve = curves[index];
        t = curve.length > 0 ? Mathf.Clamp(dist / curve.length, 0, 1) : 0;
        return curve;
    }
}
