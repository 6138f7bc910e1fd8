/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class HeroInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public int levelId;
	[ProtoMember(3)] public string name;
	[ProtoMember(4)] public int resId;
	[ProtoMember(5)] public int interval;
	[ProtoMember(6)] public int time;

	/// <summary>
	/// Returns the _speakData list itself, not a copy. The list starts empty, so it is present even
	/// when member 7 is absent.
	/// </summary>
	public List<string> speakData
	{
		get { return _speakData; }
	}
	[ProtoMember(7)] public List<string> _speakData = new List<string>();
}
