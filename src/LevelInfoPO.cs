/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Level row, kept inside LevelInfosPO.
/// </summary>
[ProtoContract]
public class LevelInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string tip;
	[ProtoMember(3)] public int loadId;
}
