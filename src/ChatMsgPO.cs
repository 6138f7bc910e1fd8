/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// The seven members are keyed by tag number. None has an initializer, so each is zero or null
/// until data sets it.
/// </summary>
[ProtoContract]
public class ChatMsgPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public int group;
	[ProtoMember(3)] public int user;
	[ProtoMember(4)] public int type;
	[ProtoMember(5)] public string title;
	[ProtoMember(6)] public string subTitle;
	[ProtoMember(7)] public string image;
}
