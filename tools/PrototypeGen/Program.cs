// PrototypeGen <inDir> <outDir>: reads PropertyData.json and PropertyStaticData.json (the game's own
// table classes, as JSON) and writes prototype.bytes and ConstantsInfoStatic.bytes, the gzip protobuf
// assets that PropertyManager.LoadProtoData reads.
using System;
using System.IO;
using Newtonsoft.Json;

namespace PrototypeGen
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PrototypeGen <inDir> <outDir>");
                return 2;
            }
            // A misspelt field would otherwise be dropped without a word.
            JsonSerializerSettings settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
            PropertyData data = JsonConvert.DeserializeObject<PropertyData>(File.ReadAllText(Path.Combine(args[0], "PropertyData.json")), settings);
            PropertyStaticData constants = JsonConvert.DeserializeObject<PropertyStaticData>(File.ReadAllText(Path.Combine(args[0], "PropertyStaticData.json")), settings);
            // PropertyData.GetPrototypeDic dereferences every group, and Init the constants.
            if (data.ChatInfosPO == null || data.LevelInfosPO == null || data.ResourceInfosPO == null || data.UIWindowInfoPO == null || constants.ConstantInfo == null)
            {
                Console.Error.WriteLine("PrototypeGen: a table group or ConstantInfo is missing");
                return 1;
            }
            Directory.CreateDirectory(args[1]);
            File.WriteAllBytes(Path.Combine(args[1], "prototype.bytes"), BXExcelUtil.SerializerClass(data));
            File.WriteAllBytes(Path.Combine(args[1], "ConstantsInfoStatic.bytes"), BXExcelUtil.SerializerClass(constants));
            return 0;
        }
    }
}
