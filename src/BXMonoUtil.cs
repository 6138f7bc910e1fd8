/*
 * Extension and static helpers for Unity objects: adding a component only when it is missing,
 * reparenting with a reset local transform, drawing rectangle outlines as gizmos, controlling
 * layer collisions, building camera culling masks from layer numbers, and copying lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class BXMonoUtil
{
    public static T GetOrAddComponent<T>(this Transform target)where T : Component
    {
        return GetOrAddComponent<T>(target.gameObject);
    }

    public static T GetOrAddComponent<T>(this GameObject target) where T : Component
    {
        // Unity's overloaded == treats destroyed components as null, so a destroyed component is
        // replaced by a new one.
        T t = target.GetComponent<T>();
        if(t == null)  
        {
            t = target.AddComponent<T>();
        }
        return t;
    }

    /// <summary>
    /// 设置为父类的子物体，并初始物体的Identity(位置全为0,旋转全为0，size全为1)
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="child"></param>
    public static void SetChildIdentityDontChangeLayer(GameObject parent,GameObject child)
    {
        // The local values are reset after reparenting, so the child sits exactly at the parent's
        // origin with the parent's orientation and scale. The layer is left as it was.
        child.transform.parent = parent.transform;

        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
    }

    public static void GizmosDrawLine(Vector3 left, Vector3 right, Vector3 topleft, Vector3 topright,float width, Color color)
    {
        Gizmos.color = color;
        // Widths up to 0.03 draw four thin lines. Anything wider draws four boxes so the outline
        // becomes visible.
        if (width <= 0.03)
        {
            Gizmos.DrawLine(left, right);
            Gizmos.DrawLine(left, topleft);

            Gizmos.DrawLine(right, topright);
            Gizmos.DrawLine(topleft,topright);
            return;
        }

        //left -> right
        float dis = Vector3.Distance(left, right);
        // Each box is centered half a width outside its edge and sized from the edge's length, and
        // only x and y are offset. This means the shape is laid out as if the edges run along the
        // x and y axes.
        Gizmos.DrawCube(new Vector3(left.x + dis / 2, left.y - width / 2, left.z), new Vector3(dis, width, width));

        dis = Vector3.Distance(left, topleft);
        Gizmos.DrawCube(new Vector3(left.x - width / 2, left.y + dis/2, left.z), new Vector3(width, dis, width));

        dis = Vector3.Distance(right, topright);
        Gizmos.DrawCube(new Vector3(right.x + width / 2, right.y + dis / 2, right.z), new Vector3(width, dis, width));

        dis = Vector3.Distance(topleft, topright);
        Gizmos.DrawCube(new Vector3(topleft.x + dis / 2, topleft.y - width / 2, topleft.z), new Vector3(dis, width, width));
    }

    public static void IgnoreLayerCollision(string layerName1, string layerName2, bool isIgnore)
    {
        // NameToLayer gives -1 for an unknown layer name.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer(layerName1), LayerMask.NameToLayer(layerName2), isIgnore);
    }

    public static void SwapObject<T>(ref T o1, ref T o2)
    {
        T t = o1;
        o1 = o2;
        o2 = t;
    }

    /// <summary>
    /// 只渲染某些层  
    /// </summary>
    public static void SetCameraLayerOnlyIncluding(params int[] layers)
    {
        Camera.main.cullingMask = MakeMask(layers);
    }

    /// <summary>
    /// 除了某些层全部渲染 
    /// </summary>
    public static void SetCameraLayerEverythingBut(params int[] layers)
    {
        Camera.main.cullingMask = ~MakeMask(layers);
    }

    /// <summary>
    /// 全部层上都渲染 
    /// </summary>
    public static void SetCameraLayerEverything()
    {
        // -1 has every bit set, so every layer is rendered.
        Camera.main.cullingMask = -1;
    }

    /// <summary>
    /// 只渲染某层
    /// </summary>
    public static void SetCameraLayerBack(int layerCode)
    {
        // layerCode is used as a full bitmask, not as a single layer number. For one layer n, pass
        // 1 << n.
        Camera.main.cullingMask = layerCode;
    }

    static int MakeMask(params int[] layers)
    {
        int bitMask = 0;
        foreach (int layer in layers)
            bitMask |= 1 << layer;
        return bitMask;
    }
    /// <summary>
    /// 解决list.foreach遍历删除会抛异常的问题 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    /// <returns></returns>
    public static List<T> IListToList<T>(IList<T> list)
    {
        T[] Ts = new T[list.Count];
        list.CopyTo(Ts, 0);
        // The result is an independent list, so the caller can iterate over it while adding to or
        // removing from the original.
        return new List<T>(Ts);
    }
}
