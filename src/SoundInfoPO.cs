/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Fields are read by these tag numbers, so a new field needs a new number rather than a reused
/// one.
/// </summary>
[ProtoContract]
public class SoundInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string tip;
	[ProtoMember(3)] public int resId;
	[ProtoMember(4)] public int poolsize;
	[ProtoMember(5)] public int type;
	[ProtoMember(6)] public int repeatType;
	[ProtoMember(7)] public float volume;
	[ProtoMember(8)] public float time;
}
