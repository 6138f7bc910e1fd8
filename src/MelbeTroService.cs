/*
 * Sends signed requests through BXHttpUtils and turns each reply into a callback of (status,
 * description, value), where status 1 means success and 0 means failure. The AES workers wrap
 * requestData as "method" plus "params" and encrypt it with AesEncrypt under the shared static key
 * and offset. The plain workers Base64-encode the bare requestData instead. Every worker sends the
 * encoded text as "content" together with a "sign", then decodes the reply the same way, parses it
 * with LitJson and checks its code. callBack runs only from the delegate passed to UrlGet.
 */
using System;
using System.Collections;
using BestHTTP;
using LitJson;
using melbetro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MelbeTroService
{
    /// <summary>
    /// Both directions of every AES path use this value: its ASCII bytes become the AES key in
    /// AesEncrypt and AesDecrypt, so both sides of a request must use the same value.
    /// </summary>
    public static string key = "AES_KEY_16_CHARS";
    /// <summary>
    /// Used as the CBC initialisation vector. Its UTF-8 bytes must be exactly one 16-byte AES
    /// block, or setting IV throws.
    /// </summary>
    public static string offset = "AES_IV_16_CHARS_";

    /// <summary>
    /// Joins servicePath and serviceName with no separator, so "api/" plus "login" gives
    /// "api/login". The delegate only forwards to callBack unchanged.
    /// </summary>
    public static void GetServicePathAES<T>(string servicePath, string serviceName,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, T> callBack) where T : class
    {
        GetServiceAES<T>(servicePath+serviceName, methodId,
            md5Key, requestData, delegate(int type, string desc, T t) { callBack(type, desc, t); });
    }

    private static void GetServiceAES<T>(string servicePath,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, T> callBack) where T : class
    {
        // This is the reply handler. Each failing stage reports status 0 with its own message and
        // a null value, and then returns, so later stages never see that reply.
        OnRequestFinishedDelegate onRequestFinished = (request, response) =>
        {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            // A request that threw, or an empty body, counts as no response and is never handed to
            // decryption.
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            string sResponse;
            try
            {
                // Throws on a body that is not Base64, or whose padding does not decrypt cleanly
                // (for example, ciphertext made with another key). The catch turns this into a
                // decode failure.
                sResponse = AesDecrypt(response.DataAsText, key, offset);
            }
            catch (Exception ex)
            {
                var message = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(message+":"+response.DataAsText);
                callBack(0, message, null);
                return;
            }
            Debug.Log("decode:" + sResponse);
            TeldanexMsgBeanRp<T> rp = null;
            var is101PlainDataFlag = false;
            var plainData = default(T);
            try
            {
                // A string "result" field marks a short reply that is not deserialized. "101" is
                // reported as success with "101" as the description and a null value; any other
                // string is reported as failure with that string as the description.
                var jsonData = JsonMapper.ToObject(sResponse);
                if (jsonData["result"] != null && jsonData["result"].IsString &&
                    jsonData["result"].ToString().Equals("101"))
                {
                    callBack(1, jsonData["result"].ToString(), null);
                    return;
                }
                else if (jsonData["result"] != null && jsonData["result"].IsString &&
                         !jsonData["result"].ToString().Equals("101"))
                {
                    callBack(0, jsonData["result"].ToString(), null);
                    return;
                }
                if (!is101PlainDataFlag)
                {
                    // Otherwise the whole text is mapped onto the envelope type, whose code must
                    // equal 101 for success and whose result carries the payload.
                    rp = JsonMapper.ToObject<TeldanexMsgBeanRp<T>>(sResponse);
                }
            }
            catch
            {
                var message = "失败，解析错误!";
                BXSDKLogUtil.DebugForceLog(message + ":" + sResponse);
                callBack(0, message, null);
                return;
            }

            if (!is101PlainDataFlag)
            {
                // Example: a reply with code 200 yields status 0 and the description "失败:200".
                // Code 101 yields status 1, a null description and rp.result as the value.
                if (rp.code != 101)
                {
                    var message = "失败";
                    BXSDKLogUtil.DebugForceLog(message+":"+rp.code);
                    callBack(0, message+":"+rp.code, null);
                    return;
                }
                plainData = rp.result;
            }
            callBack(1, null, plainData);
        };
        // Round-trips requestData through JSON so it nests as an object: methodId "login" with
        // {uid:5} becomes text like {"method":"login","params":{"uid":5}}.
        var json = JsonMapper.ToJson(requestData);
        var requestJson = new JsonData {["method"] = methodId, ["params"] = JsonMapper.ToObject(json)};
        var requestText = JsonMapper.ToJson(requestJson);
        BXSDKLogUtil.DebugLog("request:"+requestText);
        var content = AesEncrypt(requestText, key, offset);
        // The sign is the BXMD5Util.GetMD5 result over the encrypted content with md5Key appended,
        // and is itself AES-encrypted with the same key and offset.
        var sign = AesEncrypt(BXMD5Util.GetMD5(content + md5Key, false), key, offset);
        var data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        // The result only arrives when UrlGet invokes onRequestFinished, never before this method
        // returns through that path.
        BXHttpUtils.getInstance().UrlGet(servicePath,
            data, onRequestFinished);
    }

    public static void GetServicePath<T>(string servicePath, string serviceName,
        string md5Key, Hashtable requestData,
        Action<int, string, T> callBack) where T : class
    {
        GetService<T>(servicePath + serviceName, md5Key, requestData,
            delegate(int type, string desc, T t) { callBack(type, desc, t); });
    }

    /// <summary>
    /// Handles replies in the same stages as GetServiceAES, with two differences: the body is
    /// Base64 text rather than AES ciphertext, and the request carries the bare requestData JSON
    /// with no method wrapper.
    /// </summary>
    private static void GetService<T>(string servicePath, string md5Key, Hashtable requestData,
        Action<int, string, T> callBack) where T : class
    {
        OnRequestFinishedDelegate onRequestFinished = (request, response) =>
        {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            string sResponse;
            try
            {
                // Base64 decoding is the only transform here. A body that is not valid Base64 ends
                // in the decode-failure callback.
                sResponse = BXBase64Util.Base64Decode(response.DataAsText);
            }
            catch (Exception ex)
            {
                var message = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(message+":"+response.DataAsText);
                callBack(0, message, null);
                return;
            }
            Debug.Log("decode:" + sResponse);
            TeldanexMsgBeanRp<T> rp = null;
            var is101PlainDataFlag = false;
            var plainData = default(T);
            try
            {
                var jsonData = JsonMapper.ToObject(sResponse);
                if (jsonData["result"] != null && jsonData["result"].IsString &&
                    jsonData["result"].ToString().Equals("101"))
                {
                    callBack(1, jsonData["result"].ToString(), null);
                    return;
                }
                else if (jsonData["result"] != null && jsonData["result"].IsString &&
                         !jsonData["result"].ToString().Equals("101"))
                {
                    callBack(0, jsonData["result"].ToString(), null);
                    return;
                }
                if (!is101PlainDataFlag)
                {
                    rp = JsonMapper.ToObject<TeldanexMsgBeanRp<T>>(sResponse);
                }
            }
            catch
            {
                var message = "失败，解析错误!";
                BXSDKLogUtil.DebugForceLog(message + ":" + sResponse);
                callBack(0, message, null);
                return;
            }

            if (!is101PlainDataFlag)
            {
                if (rp.code != 101)
                {
                    var message = "失败";
                    BXSDKLogUtil.DebugForceLog(message+":"+rp.code);
                    callBack(0, message+":"+rp.code, null);
                    return;
                }
                plainData = rp.result;
            }
            callBack(1, null, plainData);
        };
        var json = JsonMapper.ToJson(requestData);
        BXSDKLogUtil.DebugLog("request:"+json);
        var content = BXBase64Util.Base64Encode(json);
        // Unlike the AES paths, the sign stays the plain BXMD5Util.GetMD5 result of content plus
        // md5Key.
        var sign = BXMD5Util.GetMD5(content + md5Key, false);
        var data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(servicePath,
            data, onRequestFinished);
    }

    public static void GetJsonDataServiceAES(string servicePath, string serviceName,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, JsonData> callBack)
    {
        GetJsonDataServiceAES(servicePath + serviceName, methodId,
            md5Key, requestData, callBack);
    }

    /// <summary>
    /// Uses the same AES request and decryption as GetServiceAES but checks no code or result
    /// field. Any reply that parses as JSON is passed back whole with status 1, leaving its meaning
    /// to the caller.
    /// </summary>
    private static void GetJsonDataServiceAES(string servicePath,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, JsonData> callBack)
    {
        OnRequestFinishedDelegate onRequestFinished = (request, response) =>
        {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, null);
                return;
            }
            string sResponse;
            try
            {
                sResponse = AesDecrypt(response.DataAsText, key, offset);
            }
            catch (Exception ex)
            {
                var message = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(message+":"+response.DataAsText);
                callBack(0, message, null);
                return;
            }
            Debug.Log("decode:" + sResponse);
            JsonData pData = null;
            try
            {
                pData = JsonMapper.ToObject(sResponse);
            }
            catch
            {
                var message = "失败，解析错误!";
                BXSDKLogUtil.DebugForceLog(message + ":" + sResponse);
                callBack(0, message, null);
                return;
            }

            // Reached only when parsing did not throw. A null parse result is still reported as
            // failure with the generic "错误" message.
            if (pData != null)
            {
                callBack(1, null, pData);
            }
            else
            {
                callBack(0, "错误", null);
            }
        };
        var json = JsonMapper.ToJson(requestData);
        var requestJson = new JsonData {["method"] = methodId, ["params"] = JsonMapper.ToObject(json)};
        var requestText = JsonMapper.ToJson(requestJson);
        BXSDKLogUtil.DebugLog("request:"+requestText);
        var content = AesEncrypt(requestText, key, offset);
        var sign = AesEncrypt(BXMD5Util.GetMD5(content + md5Key, false), key, offset);
        var data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(servicePath,
            data, onRequestFinished);
    }

    /// <summary>
    /// AES
    /// </summary>
    /// <param name="servicePath"></param>
    /// <param name="serviceName"></param>
    /// <param name="methodId"></param>
    /// <param name="md5Key"></param>
    /// <param name="requestData"></param>
    /// <param name="callBack"></param>
    public static void GetBoolServiceAES(string servicePath, string serviceName,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, bool> callBack)
    {
        GetBoolServiceAES(servicePath + serviceName,
            methodId,
            md5Key, requestData,
            delegate(int type, string desc, bool t) { callBack(type, desc, t); });
    }

    /// <summary>
    /// This public variant takes a full path. Unlike GetServiceAES, a string result of "101" does
    /// not return early but counts as success, and any other string result falls through to
    /// envelope deserialization.
    /// </summary>
    public static void GetBoolServiceAES(string servicePath,
        string methodId, string md5Key, Hashtable requestData,
        Action<int, string, bool> callBack)
    {
        OnRequestFinishedDelegate onRequestFinished = (request, response) =>
        {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, false);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, false);
                return;
            }
            string sResponse;
            try
            {
                sResponse = AesDecrypt(response.DataAsText, key, offset);
            }
            catch (Exception ex)
            {
                var message = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(message+":"+response.DataAsText);
                callBack(0, message, false);
                return;
            }
            Debug.Log("decode bool:" + sResponse);
            TeldanexMsgBeanRp<bool> rp = null;
            var is101PlainDataFlag = false;
            // False is both the value on a success that carries no payload and the value sent on
            // every failure, so callers must read the status, not the bool, to tell them apart.
            var plainData = false;
            try
            {
                var jsonData = JsonMapper.ToObject(sResponse);
                if (jsonData["result"] != null && jsonData["result"].IsString &&
                    jsonData["result"].ToString().Equals("101"))
                {
                    // Setting the flag skips deserialization and the code check, so the final
                    // callback reports (1, null, false).
                    is101PlainDataFlag = true;
                }
                if (!is101PlainDataFlag)
                {
                    rp = JsonMapper.ToObject<TeldanexMsgBeanRp<bool>>(sResponse);
                }
            }
            catch
            {
                var message = "失败，解析错误!";
                BXSDKLogUtil.DebugForceLog(message + ":" + sResponse);
                callBack(0, message, false);
                return;
            }

            if (!is101PlainDataFlag)
            {
                if (rp.code != 101)
                {
                    var message = "失败";
                    BXSDKLogUtil.DebugForceLog(message+":"+rp.code);
                    callBack(0, message+":"+rp.code, false);
                    return;
                }
                plainData = rp.result;
            }
            callBack(1, null, plainData);
        };
        var json = JsonMapper.ToJson(requestData);
        var requestJson = new JsonData {["method"] = methodId, ["params"] = JsonMapper.ToObject(json)};
        var requestText = JsonMapper.ToJson(requestJson);
        BXSDKLogUtil.DebugLog("request:"+requestText);
        var content = AesEncrypt(requestText, key, offset);
        var sign = AesEncrypt(BXMD5Util.GetMD5(content + md5Key, false), key, offset);
        var data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(servicePath,
            data, onRequestFinished);
    }
    public static void GetStringService(string servicePath, string serviceName,
        string md5Key, Hashtable requestData,
        Action<int, string, string> callBack)
    {
        GetStringService(servicePath + serviceName, md5Key, requestData,
            delegate(int type, string desc, string t) { callBack(type, desc, t); });
    }

    /// <summary>
    /// Uses Base64 transport like GetService. The reply is always read as an envelope whose result
    /// is a string.
    /// </summary>
    private static void GetStringService(string servicePath, string md5Key, Hashtable requestData,
        Action<int, string, string> callBack)
    {
        OnRequestFinishedDelegate onRequestFinished = (request, response) =>
        {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, "");
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(message);
                callBack(0, message, "");
                return;
            }
            string sResponse;
            try
            {
                sResponse = BXBase64Util.Base64Decode(response.DataAsText);
            }
            catch (Exception ex)
            {
                var message = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(message+":"+response.DataAsText);
                callBack(0, message, "");
                return;
            }
            Debug.Log("decode:" + sResponse);
            TeldanexMsgBeanRp<string> rp = null;
            try
            {
                // Parses once so that malformed JSON throws into the catch before the typed
                // mapping. The returned object is discarded.
                JsonMapper.ToObject(sResponse);
                rp = JsonMapper.ToObject<TeldanexMsgBeanRp<string>>(sResponse);
            }
            catch
            {
                var message = "失败，解析错误!";
                BXSDKLogUtil.DebugForceLog(message + ":" + sResponse);
                callBack(0, message, "");
                return;
            }

            // On failure the server's result string becomes the description and the value is "".
            // On code 101 the same string is both the description and the value.
            if (rp.code != 101)
            {
                callBack(0, rp.result, "");
            }
            else
            {
                callBack(1, rp.result, rp.result);
            }
        };
        var json = JsonMapper.ToJson(requestData);
        BXSDKLogUtil.DebugLog("request:" + json);

        var content = BXBase64Util.Base64Encode(json);
        var sign = BXMD5Util.GetMD5(content + md5Key, false);
        var data = new Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(servicePath,
            data, onRequestFinished);
    }
    //获取mac地址
    public static string GetMacAddress()
    {
        // Scans adapters in enumeration order. One whose Description is "en0" wins at once;
        // otherwise the first non-empty address stops the loop. If every address is empty, the
        // last adapter's empty text is returned, and with no adapters the initial "" is returned.
        var macAddress = "";
        foreach (var adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
        {
            Debug.Log(adapter.Description);
            if (adapter.Description == "en0")
            {
                // PhysicalAddress.ToString gives hex digits with no separators, for example
                // 0A1B2C3D4E5F.
                macAddress = adapter.GetPhysicalAddress().ToString();
                break;
            }
            else
            {
                macAddress = adapter.GetPhysicalAddress().ToString();
                if (macAddress != "")
                {
                    break;
                }
            }
        }
        return macAddress;
    }

    /// <summary> 
    /// AES加密 
    /// </summary> 
    /// <param name="str">明文（待加密）</param> 
    /// <param name="key">密钥</param> 
    /// <returns></returns> 
    public static string AesEncrypt(string str, string key, string offset)
    {
        // Null or empty input returns null instead of ciphertext.
        if (string.IsNullOrEmpty(str)) return null;
        var toEncryptArray = System.Text.Encoding.UTF8.GetBytes(str);
        var rm = new System.Security.Cryptography.RijndaelManaged
        {
            Mode = System.Security.Cryptography.CipherMode.CBC,
            Padding = System.Security.Cryptography.PaddingMode.PKCS7,
            Key = System.Text.Encoding.ASCII.GetBytes(key),
            IV = System.Text.Encoding.UTF8.GetBytes(offset)
        };
        var cTransform = rm.CreateEncryptor();
        // PKCS7 always adds padding, so the output is the next multiple of 16 above the input. For
        // example, 5 UTF-8 bytes give 16 bytes (24 Base64 characters), while exactly 16 bytes give
        // 32 bytes (44 characters).
        var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary> 
    /// AES解密 
    /// </summary> 
    /// <param name="str">密文（待解密）</param> 
    /// <param name="key">密钥</param> 
    /// <returns></returns> 
    public static string AesDecrypt(string str, string key, string offset)
    {
        // Null or empty input returns null. Otherwise FromBase64String throws on malformed text
        // and TransformFinalBlock throws on invalid padding; the reply handlers catch both.
        if (string.IsNullOrEmpty(str)) return null;
        var toEncryptArray = Convert.FromBase64String(str);
        var rm = new System.Security.Cryptography.RijndaelManaged
        {
            Mode = System.Security.Cryptography.CipherMode.CBC,
            Padding = System.Security.Cryptography.PaddingMode.PKCS7,
            Key = System.Text.Encoding.ASCII.GetBytes(key),
            IV = System.Text.Encoding.UTF8.GetBytes(offset)
        };
        var cTransform = rm.CreateDecryptor();
        var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        // The decrypted bytes are read as UTF-8, mirroring how AesEncrypt encoded the plaintext.
        return System.Text.Encoding.UTF8.GetString(resultArray);
    }
}
