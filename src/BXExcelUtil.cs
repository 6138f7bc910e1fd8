/*
 * Serializes objects with protobuf-net and wraps the bytes in gzip through BXZipUtil.
 * DeserializeClass expects data made by SerializerClass; output from SerializerClassNotZip has no
 * gzip wrapper and must be read without decompressing. GetClassName turns a sheet name into a
 * class name by upper-casing its first character.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

public class BXExcelUtil
{

    public static T DeserializeClass<T>(byte[] datas)
    {
        // The bytes are decompressed into memory first, and protobuf then reads from that stream.
        using (MemoryStream ms = new MemoryStream(BXZipUtil.Decode(datas)))
        {
            return Serializer.Deserialize<T>(ms);
        }
    }

    public static byte[] SerializerClass<T>(T cls)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, cls);
            return BXZipUtil.Encode(ms.ToArray());
        }
    }

    public static byte[] SerializerClassNotZip<T>(T cls)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, cls);
            return ms.ToArray();
        }
    }

    public static string GetClassName(string sheetName)
    {
        if (!string.IsNullOrEmpty(sheetName))
        {
            if (sheetName.Length > 1)
            {
                return char.ToUpper(sheetName[0]) + sheetName.Substring(1);
            }
            // A one-character name such as "a" becomes "A". Longer names keep the rest unchanged,
            // so "item" becomes "Item". Null or empty input gives null.
            return char.ToUpper(sheetName[0]).ToString();
        }
        return null;
    }

}
