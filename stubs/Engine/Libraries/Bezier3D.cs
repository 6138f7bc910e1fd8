// Stands in for the Bezier3D spline component (a scene asset the game's spline test copies from).
using System.Collections.Generic;
using UnityEngine;

public class Bezier3DCurve
{
    public Vector3 a, b, c, d;
}

public class Bezier3DSpline : MonoBehaviour
{
    public struct NullableQuaternion
    {
        public Quaternion Value;
        public bool HasValue;
    }

    public bool closed;
    public float totalLength;
    public int cacheDensity = 60;
    public List<NullableQuaternion> orientations = new List<NullableQuaternion>();
    readonly List<Bezier3DCurve> curves = new List<Bezier3DCurve>();

    public int CurveCount => curves.Count;
    public Bezier3DCurve GetCurve(int i) => curves[i];
}
