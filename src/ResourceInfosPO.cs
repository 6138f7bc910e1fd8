/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ResourceInfosPO 
{
	[ProtoMember(1)] public Dictionary<int, ResPrefabInfoPO> ResPrefabInfoPODic = new Dictionary<int, ResPrefabInfoPO>();

	/// <summary>
	/// Only ResPrefabInfoPO is known here. Any other T gives null, so PropertyData tries its next
	/// container.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{

		var type = typeof(T);
		if (type == typeof(ResPrefabInfoPO))
		{
			return ResPrefabInfoPODic;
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
		// Ids that change under the int cast, such as 4294967297 becoming 1, give null.
		return (int)id == id ? dic[(int)id] as T : null;
	}
}
