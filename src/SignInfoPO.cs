/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Sign-in reward row, keyed by id.
/// </summary>
[ProtoContract]
public class SignInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string des;
	[ProtoMember(3)] public int rewardType;
	[ProtoMember(4)] public int rewardId;
	[ProtoMember(5)] public string icon;
}
