/*
 * Tags a pooled copy with the template Transform it was made from.
 */
using UnityEngine;

public class ObjectPoolId : MonoBehaviour
{
    public Transform memory;
}
