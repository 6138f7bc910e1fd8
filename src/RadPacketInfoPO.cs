/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Red-packet row. PropertyData stores it under tag 8.
/// </summary>
[ProtoContract]
public class RadPacketInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string name;
	[ProtoMember(3)] public int money;
}
