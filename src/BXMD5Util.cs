/*
 * Computes the MD5 of a string's UTF-8 bytes and returns it as 32 hexadecimal characters, in upper
 * or lower case.
 */
using System.Security.Cryptography;
using System.Text;
using System;


public class BXMD5Util
{

    public static string GetMD5(string source, bool isToUpper = true)
    {
        string cl = "";
        
        try
        {
            using MD5 md5 = new MD5CryptoServiceProvider();
            Byte[] datasSource = Encoding.UTF8.GetBytes(source);
            Byte[] datasHash = md5.ComputeHash(datasSource);
            // BitConverter puts dashes between the bytes, for example "0A-1B"; removing them
            // leaves plain hex.
            cl = System.BitConverter.ToString(datasHash).Replace("-", "");
            if (isToUpper)
            {
                return cl.ToUpper();
            }
            return cl.ToLower();
            
        }
        catch (Exception)
        {
            // Any failure, such as a null source making GetBytes throw, returns the literal "0"
            // instead of a hash.
            return "0";
        }
    }
}
