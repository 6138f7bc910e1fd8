/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Member numbers 1 to 6 key each field in the serialized data, so renumbering breaks existing
/// data.
/// </summary>
[ProtoContract]
public class ResPrefabInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string name;
	[ProtoMember(3)] public string path;
	[ProtoMember(4)] public string prefabName;
	[ProtoMember(5)] public string bundleName;
	[ProtoMember(6)] public int pooltype;
}
