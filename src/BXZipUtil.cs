/*
 * Compresses and decompresses byte arrays in gzip format through SharpZipLib, entirely in memory.
 * BXExcelUtil relies on these two methods to wrap its protobuf data.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

public class BXZipUtil
{
    /// <summary>
    /// 压缩
    /// </summary>
    /// <param name="datas">未压缩的字节流</param>
    /// <returns></returns>
    public static byte[] Encode(byte[] datas)
    {
        MemoryStream mStream = new MemoryStream();
        Stream zipStream = new GZipOutputStream(mStream);
        zipStream.Write(datas, 0, datas.Length);
        // Closing the gzip stream writes the gzip trailer, so this must happen before the bytes
        // are taken. MemoryStream.ToArray still works after the stream is closed.
        zipStream.Close();
        return mStream.ToArray();
    }

    /// <summary>
    /// 解压 
    /// </summary>
    /// <param name="datas">被压缩的字节流</param>
    /// <returns></returns>
    public static byte[] Decode(byte[] datas)
    {
        GZipInputStream zipStream = new GZipInputStream(new MemoryStream(datas));
        MemoryStream mStream = new MemoryStream();
        int bufferLen = 0;
        byte[] buffer = new byte[4096];
        // Reads in 4 KB chunks until Read returns 0, the end of the decompressed data.
        while ((bufferLen = zipStream.Read(buffer, 0, buffer.Length)) != 0)
        {
            mStream.Write(buffer, 0, bufferLen);
        }
        return mStream.ToArray();
    }
}
