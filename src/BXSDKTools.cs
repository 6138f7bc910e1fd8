/*
 * Static helpers. DecodeClientECB reverses the client encoding: Base64 to bytes, Triple DES ECB
 * decryption, UTF-8 text, then trailing NUL characters left by block padding are trimmed.
 * PostNotification and AddObserver forward to the default NotificationCenter. The dictionary
 * getters return "", false or 0 when the dictionary is null or the key is missing. Otherwise they
 * use bool.Parse, int.Parse or float.Parse, which throw on malformed text; float.Parse follows the
 * current culture's decimal separator. SetDicString only overwrites keys that already exist and
 * never adds one.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using LitJson;

public class BXSDKTools
{

    /// <summary>
    /// 数据解密 ECB
    /// </summary>
    public static string DecodeClientECB(string value)
    {
        var utf8Value = UTF8Encoding.UTF8;
        byte[] byteArray =System.Convert.FromBase64String(value);
        byte[] decodeValue = Des3Utils.Des3DecodeECB(Des3Utils.Des3key, Des3Utils.Des3iv, byteArray);
        string returnText = UTF8Encoding.UTF8.GetString(decodeValue);

        return returnText.TrimEnd('\0');
    }

    public static void PostNotification(string name, object obj)
    {
        NotificationCenter.DefaultCenter().PostNotification(name, obj);
    }

    public static void AddObserver(object observer, NotificationCenter.NotificationHandler handler, string name)
    {
        NotificationCenter.DefaultCenter().AddObserver(observer, handler, name);
    }

    /// <summary>
    ///  获取字典中string
    /// </summary>
    public static string GetDicString(Dictionary<string,string> dic, string key)
    {
        if(dic!=null && dic.ContainsKey(key))
        {
            return dic[key];
        }
        return "";
    }
    /// <summary>
    ///  获取字典中bool
    /// </summary>
    public static bool GetDicBool(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return bool.Parse(dic[key]);
        }
        return false;
    }
    /// <summary>
    ///  获取字典中int
    /// </summary>
    public static int GetDicInt(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return int.Parse(dic[key]);
        }
        return 0;
    }
    /// <summary>
    ///  获取字典中float
    /// </summary>
    public static float GetDicFloat(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return float.Parse(dic[key]);
        }
        return 0;
    }

    /// <summary>
    ///  设置dic中的内容，如果没有不会做处理
    /// </summary>
    public static void SetDicString(Dictionary<string, string> dic, string key,string value)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            dic[key] = value; 
        }
    }
}
