/*
 * Plain data shapes: a result with its reason, and a key with an integer value.
 */
using UnityEngine;

public class BXSDKResponseBase
{
    public string result;
    public string reason;


}

public class BXSDKCodeGift
{
    public string key;
    public int value;
}
