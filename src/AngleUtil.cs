/*
 * Gives the signed angle in degrees between straight up and d2 minus d1; the Vector2 overload
 * makes rightward positive, while the Vector3 overload drops z and makes rightward negative.
 */
using UnityEngine;
 
public class AngleUtil
{
    //求出以0,1为起点的，目标为h的角度值
    public static float AngleV2Up(Vector2 d1, Vector2 d2)
    {
        Vector2 v2 = d2 - d1;
        float h = Vector2.Angle(Vector2.up, v2);
        return v2.x > 0 ? h : -h;
    }

    public static float AngleV2Up(Vector3 d1, Vector3 d2)
    {
        Vector2 v2 = (Vector2)(d2 - d1);
        float h = Vector2.Angle(Vector2.up, v2);
        return v2.x > 0 ? -h : h;
    }


}
