/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Root of the deserialized prototype data. It holds nine tables directly plus four containers that
/// group further tables.
/// </summary>
[ProtoContract]
public class PropertyData 
{
	[ProtoMember(1)] public Dictionary<int, AchievementInfoPO> AchievementInfoPODic = new Dictionary<int, AchievementInfoPO>();
	/// <summary>
	/// The four container members have no initializer, so they are set only when the data includes
	/// them.
	/// </summary>
	[ProtoMember(2)] public ChatInfosPO ChatInfosPO;
	[ProtoMember(3)] public Dictionary<int, ExamInfoPO> ExamInfoPODic = new Dictionary<int, ExamInfoPO>();
	[ProtoMember(4)] public Dictionary<int, HeroInfoPO> HeroInfoPODic = new Dictionary<int, HeroInfoPO>();
	[ProtoMember(5)] public Dictionary<int, HouseInfoPO> HouseInfoPODic = new Dictionary<int, HouseInfoPO>();
	[ProtoMember(6)] public LevelInfosPO LevelInfosPO;
	[ProtoMember(7)] public Dictionary<int, OnlineInfoPO> OnlineInfoPODic = new Dictionary<int, OnlineInfoPO>();
	[ProtoMember(8)] public Dictionary<int, RadPacketInfoPO> RadPacketInfoPODic = new Dictionary<int, RadPacketInfoPO>();
	[ProtoMember(9)] public ResourceInfosPO ResourceInfosPO;
	[ProtoMember(10)] public Dictionary<int, SignInfoPO> SignInfoPODic = new Dictionary<int, SignInfoPO>();
	[ProtoMember(11)] public Dictionary<int, SoundInfoPO> SoundInfoPODic = new Dictionary<int, SoundInfoPO>();
	[ProtoMember(12)] public Dictionary<int, TeacherInfoPO> TeacherInfoPODic = new Dictionary<int, TeacherInfoPO>();
	[ProtoMember(13)] public UIWindowInfoPO UIWindowInfoPO;

	/// <summary>
	/// Checks the nine direct table types first, then asks each container in a fixed order. The
	/// first non-null answer wins.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{

		var type = typeof(T);
		if (type == typeof(AchievementInfoPO))
		{
			return AchievementInfoPODic;
		}
		if (type == typeof(ExamInfoPO))
		{
			return ExamInfoPODic;
		}
		if (type == typeof(HeroInfoPO))
		{
			return HeroInfoPODic;
		}
		if (type == typeof(HouseInfoPO))
		{
			return HouseInfoPODic;
		}
		if (type == typeof(OnlineInfoPO))
		{
			return OnlineInfoPODic;
		}
		if (type == typeof(RadPacketInfoPO))
		{
			return RadPacketInfoPODic;
		}
		if (type == typeof(SignInfoPO))
		{
			return SignInfoPODic;
		}
		if (type == typeof(SoundInfoPO))
		{
			return SoundInfoPODic;
		}
		if (type == typeof(TeacherInfoPO))
		{
			return TeacherInfoPODic;
		}

		IDictionary dic = null;
		// Reached only for types not matched above. Every container up to the one that owns T must
		// be non-null, since each call is made on it unconditionally.
		dic = ChatInfosPO.GetPrototypeDic<T>();
        if (dic != null)
        {
			return dic;
		}
		dic = LevelInfosPO.GetPrototypeDic<T>();
        if (dic != null)
        {
			return dic;
		}
		dic = ResourceInfosPO.GetPrototypeDic<T>();
        if (dic != null)
        {
			return dic;
		}
		dic = UIWindowInfoPO.GetPrototypeDic<T>();
        if (dic != null)
        {
			return dic;
		}

        // Null means no container knows T, and GetPrototypeValue then has no table to index.
        return null;
	}

	public T GetPrototypeValue<T>(int id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		// An absent id yields null, because the non-generic indexer of Dictionary returns null for
		// a missing key.
		return dic[id] as T;
	}

	public T GetPrototypeValue<T>(long id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		// Returns null for ids that do not round-trip through int. For example, 2147483648 casts
		// to -2147483648, so no lookup happens.
		return (int)id == id ? dic[(int)id] as T : null;
	}
}
