/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// protobuf-net matches the data by these six numbers, so they must stay fixed.
/// </summary>
[ProtoContract]
public class OnlineInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string des;
	[ProtoMember(3)] public int onlineTime;
	[ProtoMember(4)] public int rewardType;
	[ProtoMember(5)] public int rewardValue;
	[ProtoMember(6)] public string icon;
}
