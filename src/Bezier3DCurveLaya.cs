using UnityEngine;

/// <summary>
/// One cubic curve of a Bezier3DSplineLaya, from a to d with the handles b and c.
/// </summary>
public class Bezier3DCurveLaya
{
    public Vector3 a, b, c, d;
    public float length;

    public Bezier3DCurveLaya(Vector3 a, Vector3 b, Vector3 c, Vector3 d, int cacheDensity)
    {
        this.a = a;
        this.b = b;
        this.c = c;
        this.d = d;
        // The length is the sum of cacheDensity straight steps along the curve.
        Vector3 last = a;
        for (int i = 1; i <= cacheDensity; i++)
        {
            Vector3 p = GetPoint((float)i / cacheDensity);
            length += Vector3.Distance(last, p);
            last = p;
        }
    }

    public Vector3 GetPoint(float t)
    {
        float u = 1 - t;
        return a * (u * u * u) + b * (3 * u * u * t) + c * (3 * u * t * t) + d * (t * t * t);
    }
}
