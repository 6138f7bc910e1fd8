/* Auto Generated, Do not modify it. */
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// protobuf-net identifies each value in the data by its member number, not its field name, so
/// renumbering breaks existing data.
/// </summary>
[ProtoContract]
public class AchievementInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string des;

	/// <summary>
	/// Returns the _nums list itself, not a copy, so changes made through it alter the row.
	/// </summary>
	public List<int> nums
	{
		get { return _nums; }
	}
	[ProtoMember(3)] public List<int> _nums = new List<int>();

	public List<int> drops
	{
		get { return _drops; }
	}
	[ProtoMember(4)] public List<int> _drops = new List<int>();
}
