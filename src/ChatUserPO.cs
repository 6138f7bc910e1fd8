/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Chat participant row, keyed by id.
/// </summary>
[ProtoContract]
public class ChatUserPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string des;
	[ProtoMember(3)] public string head;
	[ProtoMember(4)] public string name;

}
