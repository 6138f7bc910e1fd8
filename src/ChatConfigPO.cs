/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// Chat configuration row. msg holds a list of int ids.
/// </summary>
[ProtoContract]
public class ChatConfigPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string des;

	public List<int> msg
	{
		get { return _msg; }
	}
	[ProtoMember(3)] public List<int> _msg = new List<int>();
}
