/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Effect row. It has no table in the shown containers, so GetPrototypeDic returns null for it.
/// </summary>
[ProtoContract]
public class EffectInfoPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string tip;
	[ProtoMember(3)] public int resId;
	[ProtoMember(4)] public int audioId;
}
