/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Emoji row, keyed by id.
/// </summary>
[ProtoContract]
public class ChatEmojiPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string image;
	[ProtoMember(3)] public string name;

}
