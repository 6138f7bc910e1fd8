/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// House row, keyed by id, holding a levelId.
/// </summary>
[ProtoContract]
public class HouseInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public int levelId;
	[ProtoMember(3)] public string name;
	[ProtoMember(4)] public string path;
}
