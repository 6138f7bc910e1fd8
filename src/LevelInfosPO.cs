/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class LevelInfosPO 
{
	[ProtoMember(1)] public Dictionary<int, LevelInfoPO> LevelInfoPODic = new Dictionary<int, LevelInfoPO>();
	[ProtoMember(2)] public Dictionary<int, ChatLevelInfoPO> ChatLevelInfoPODic = new Dictionary<int, ChatLevelInfoPO>();

	/// <summary>
	/// Returns the table for LevelInfoPO or ChatLevelInfoPO, or null for any other T, which lets
	/// PropertyData move on to its next container.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{

		var type = typeof(T);
		if (type == typeof(LevelInfoPO))
		{
			return LevelInfoPODic;
		}
		if (type == typeof(ChatLevelInfoPO))
		{
			return ChatLevelInfoPODic;
		}

        return null;
	}

	public T GetPrototypeValue<T>(int id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		return dic[id] as T;
	}

	public T GetPrototypeValue<T>(long id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		// This is a range check. An id such as 2147483648 casts to -2147483648, which differs from
		// the original, so null is returned without a lookup.
		return (int)id == id ? dic[(int)id] as T : null;
	}
}
