/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class UIBtnEventPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string desc;
	[ProtoMember(3)] public int windowId;
	[ProtoMember(4)] public string eventName;
	[ProtoMember(5)] public int eventType;

	/// <summary>
	/// Exposes _eventParam itself, not a copy, so changes made through it alter the row. Tag 6 in
	/// the data maps to the backing field.
	/// </summary>
	public List<int> eventParam
	{
		get { return _eventParam; }
	}
	[ProtoMember(6)] public List<int> _eventParam = new List<int>();
}
