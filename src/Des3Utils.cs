using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 3DES, in which the SDK config files are written (Base64 of 3DES-ECB, zero padded).
/// </summary>
public static class Des3Utils
{
    public static byte[] Des3key = Encoding.ASCII.GetBytes("DES3_KEY_24_CHARACTERS__");
    public static byte[] Des3iv = Encoding.ASCII.GetBytes("DES3_IV_");

    /// <summary>
    /// ECB takes no iv; it is kept for the callers' form.
    /// </summary>
    public static byte[] Des3DecodeECB(byte[] key, byte[] iv, byte[] data)
    {
        using (TripleDES des = TripleDES.Create())
        {
            des.Key = key;
            return des.DecryptEcb(data, PaddingMode.Zeros);
        }
    }
}
