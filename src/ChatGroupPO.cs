/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class ChatGroupPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string title;
	[ProtoMember(3)] public int sign;

	public List<int> heads
	{
		get { return _heads; }
	}
	/// <summary>
	/// Starts as an empty list, so heads is non-null after construction even when the data carries
	/// no member 4.
	/// </summary>
	[ProtoMember(4)] public List<int> _heads = new List<int>();
}
