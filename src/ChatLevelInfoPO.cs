/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Chat level row, with the same fields as LevelInfoPO.
/// </summary>
[ProtoContract]
public class ChatLevelInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string tip;
	[ProtoMember(3)] public int loadId;
}
