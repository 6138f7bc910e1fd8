/*
 * Builds a Bezier3DSplineLaya copy of the assigned Bezier3DSpline in Awake (closed flag, total
 * length, cache density, every curve and orientation), then in each Update moves this object along
 * that copy. The copy must exist before Update or OnValidate can move anything, and both return
 * early while spline is null. SetPos wraps the position according to trainType.
 */
using UnityEngine;

public class SplineTrainTest : MonoBehaviour
{
    public Bezier3DSplineLaya spline;
    public Bezier3DSpline curveTarget;
    public bool distance = true;
    public float speed = 1;
    public TrainType trainType;
    public float startPos;
    public enum TrainType
    {
        Clamp,
        Loop,
        PingPong
    }

    void Awake()
    {
        // Awake replaces any spline assigned in the inspector with a fresh copy.
        spline = new Bezier3DSplineLaya();
        spline.closed = curveTarget.closed;
        spline.totalLength = curveTarget.totalLength;
        // Must be set before the curve loop, because CopyBezier3D reads spline.cacheDensity for
        // each copied curve.
        spline.cacheDensity = curveTarget.cacheDensity;
        Debug.Log("totalLength:" + spline.totalLength);
        spline.curves = new Bezier3DCurveLaya[curveTarget.CurveCount];
        for (int i = 0; i < spline.curves.Length; i++)
        {
            spline.curves[i] = CopyBezier3D(curveTarget.GetCurve(i));
        }
        spline.orientations = new System.Collections.Generic.List<Bezier3DSplineLaya.NullableQuaternionLaya>();
        for (int i = 0; i < curveTarget.orientations.Count; i++)
        {
            spline.orientations.Add(CopyQuaternion(curveTarget.orientations[i]));
        }
    }

    private Bezier3DCurveLaya CopyBezier3D(Bezier3DCurve curve)
    {
        Debug.Log(curve.a + "|" + curve.b + "|" + curve.c + "|" + curve.d + "|" + spline.cacheDensity);
        return new Bezier3DCurveLaya(curve.a, curve.b, curve.c, curve.d, spline.cacheDensity);
    }

    /// <summary>
    /// Carries over both the rotation and the HasValue flag of the source entry.
    /// </summary>
    private Bezier3DSplineLaya.NullableQuaternionLaya CopyQuaternion(Bezier3DSpline.NullableQuaternion orientation)
    {
        Debug.Log(orientation.Value.x + " | " + orientation.Value.y + " | " + orientation.Value.z
            + " | " + orientation.Value.w);
        Bezier3DSplineLaya.NullableQuaternionLaya q = new Bezier3DSplineLaya.NullableQuaternionLaya()
        {
            rotation = orientation.Value,
            hasValue = orientation.HasValue
        };
        return q;
    }

    void Start()
    {
        if (spline == null)
        {
            Debug.LogWarning("Please assign a spline to SplineTrain", this);
            return;
        }
    }

    void OnValidate()
    {
        if (spline != null)
        {
            SetPos(startPos);
        }
    }

    void Update()
    {
        if (spline == null)
        {
            return;
        }
        // Example: time 3, speed 2, startPos 1 gives pos 7; with Loop and totalLength 5 this wraps
        // to 2, and with PingPong it becomes 3.
        SetPos(Time.time * speed + startPos);
    }
    /// <summary>
    /// set pos follow the spline
    /// </summary>
    void SetPos(float pos)
    {
        // Clamp leaves pos unchanged here.
        switch (trainType)
        {
            case TrainType.Loop:
                pos = Mathf.Repeat(pos, distance ? spline.totalLength : 1);
                break;
            case TrainType.PingPong:
                pos = Mathf.PingPong(pos, distance ? spline.totalLength : 1);
                break;
            case TrainType.Clamp:
                break;
        }
        // The transform moves only when distance is true.
        if (distance)
        {
            // Passes the source spline's transform along with pos.
            transform.position = spline.GetPoint(pos, curveTarget.transform);
            transform.rotation = spline.GetOrientation(pos);
        }
    }
}
