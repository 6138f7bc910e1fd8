/*
 * Two SDK state enums, both numbered from 1, so 0 has no name.
 */
using UnityEngine;

public enum BXSDKADState
{
    normal = 1,
    processed,
}

public enum BXSDKState
{
    normal = 1,
    order,
    pay,
    check,
    login,
    run,
    Register,
}
