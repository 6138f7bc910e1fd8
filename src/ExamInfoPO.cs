/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Exam row, keyed by id, holding a levelId.
/// </summary>
[ProtoContract]
public class ExamInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public int levelId;
	[ProtoMember(3)] public string tip;
	[ProtoMember(4)] public int loadId;
	[ProtoMember(5)] public int time;
	[ProtoMember(6)] public string data;
}
