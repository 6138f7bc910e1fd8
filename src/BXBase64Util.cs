/*
 * Converts between text and Base64 through a chosen text encoding, with UTF-8 as the default. The
 * one-argument overloads only forward to the encoding-taking versions, so all the work is done by
 * the two-argument methods.
 */
using System.Text;
using System;

public class BXBase64Util
{
    /// <summary>
    /// Base64加密，Encoding.UTF8
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string Base64Encode(string source)
    {
        return Base64Encode(Encoding.UTF8, source);
    }
    /// <summary>
    /// Base64加密
    /// </summary>
    /// <param name="encodeType">加密采用的编码方式</param>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string Base64Encode(Encoding encodeType, string source)
    {
        string retStr = string.Empty;
        // The string is turned into bytes before the try block, so a failure in GetBytes is not
        // caught here and goes to the caller.
        byte[] bytes = encodeType.GetBytes(source);
        try
        {
            retStr = Convert.ToBase64String(bytes);
        }
        catch
        {
            // If conversion fails, the unchanged input is returned instead of Base64 text.
            retStr = source;
        }
        return retStr;
    }

    /// <summary>
    /// Base64解密，采用Encoding.UTF8
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static string Base64Decode(string result)
    {
        return Base64Decode(Encoding.UTF8, result);
    }
    /// <summary>
    /// Base64解密
    /// </summary>
    /// <param name="encodeType">解密采用的编码方式，注意和加密时采用的方式一致</param>
    /// <param name="result"></param>
    /// <returns></returns>
    public static string Base64Decode(Encoding encodeType, string result)
    {
        string retStr = string.Empty;
        // Decoding runs outside the try, so text that is not valid Base64 throws to the caller.
        // Only a failure while turning the bytes back into text falls back to returning the input.
        byte[] bytes = Convert.FromBase64String(result);
        try
        {
            retStr = encodeType.GetString(bytes);
        }
        catch
        {
            retStr = result;
        }
        return retStr;
    }
}
