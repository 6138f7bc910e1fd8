/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// The members are keyed by tags 1 to 8. The tags, not the names, must stay stable for existing
/// data to load.
/// </summary>
[ProtoContract]
public class UIWindowPO 
{
	[ProtoMember(1)] public int id;
	[ProtoMember(2)] public string desc;
	[ProtoMember(3)] public string name;
	[ProtoMember(4)] public string packageName;
	[ProtoMember(5)] public int focus;
	[ProtoMember(6)] public int sortingOrder;
	[ProtoMember(7)] public int bannerType;
	[ProtoMember(8)] public int nativeType;
}
