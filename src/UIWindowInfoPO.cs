/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UIWindowInfoPO 
{
	[ProtoMember(1)] public Dictionary<int, UIInterfacePO> UIInterfacePODic = new Dictionary<int, UIInterfacePO>();
	[ProtoMember(2)] public Dictionary<int, UIWindowPO> UIWindowPODic = new Dictionary<int, UIWindowPO>();
	[ProtoMember(3)] public Dictionary<int, UIBtnEventPO> UIBtnEventPODic = new Dictionary<int, UIBtnEventPO>();

	/// <summary>
	/// Resolves one of three UI table types by exact match. Other types give null, so PropertyData
	/// falls through to its final null.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{

		var type = typeof(T);
		if (type == typeof(UIInterfacePO))
		{
			return UIInterfacePODic;
		}
		if (type == typeof(UIWindowPO))
		{
			return UIWindowPODic;
		}
		if (type == typeof(UIBtnEventPO))
		{
			return UIBtnEventPODic;
		}

        return null;
	}

	public T GetPrototypeValue<T>(int id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		// A missing id returns null through the non-generic indexer of Dictionary. A T outside the
		// three types leaves dic null.
		return dic[id] as T;
	}

	public T GetPrototypeValue<T>(long id) where T : class
	{
		var dic = GetPrototypeDic<T>();
		// Ids outside int range return null without a lookup.
		return (int)id == id ? dic[(int)id] as T : null;
	}
}
