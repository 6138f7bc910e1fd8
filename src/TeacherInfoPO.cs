/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class TeacherInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public int levelId;
	[ProtoMember(3)] public string name;
	[ProtoMember(4)] public string icon;
	[ProtoMember(5)] public int resId;
	[ProtoMember(6)] public int interval;
	[ProtoMember(7)] public int time;

	/// <summary>
	/// Returns the backing _speakData list itself, so edits made through it change the row. The
	/// list exists before any data is read into member 8.
	/// </summary>
	public List<string> speakData
	{
		get { return _speakData; }
	}
	[ProtoMember(8)] public List<string> _speakData = new List<string>();
}
