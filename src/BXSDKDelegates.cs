/*
 * Callback signatures for SDK results: each takes a result code and a description, and most also
 * pass the data the call produced.
 */
using System.Collections.Generic;

// SDK callbacks; type is a CALLBACK_CODE.
public delegate void OnBXSDKDelegate(int type, string desc);
public delegate void OnBXSDKOssDelegate(int type, string desc, string fileName, string filePath);
public delegate void OnBXSDKLoginDelegate(int type, string desc, BXUserInfo info);
public delegate void OnBXSDKAccountDelegate(int type, string desc, BXUserInfo info);
/// <summary>
/// Unlike the others, the pay name comes before the result code.
/// </summary>
public delegate void OnBXSDKPayDelegate(string payName, int type, string desc);
public delegate void OnRestorePurchaseDelegate(int type, List<string> productIds, string desc);
public delegate void OnBXVersionDelegate(int type, string desc, BXVersionInf info);
public delegate void OnBXSDKGiftCodeDelegate(int type, string desc, List<BXSDKCodeGift> gifts);
