/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class UIInterfacePO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string desc;
	[ProtoMember(3)] public string name;

	public List<int> windowIds
	{
		get { return _windowIds; }
	}
	/// <summary>
	/// Tag 4 sits between name and interfacePath. Matching is by tag, so the declaration order of
	/// members does not matter.
	/// </summary>
	[ProtoMember(4)] public List<int> _windowIds = new List<int>();
	[ProtoMember(5)] public string interfacePath;
	[ProtoMember(6)] public int sceneId;
}
