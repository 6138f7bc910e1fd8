/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BXGameCoreClient.ResManager;
using BXValueObject;
using ProtoBuf;

public class PropertyManager : SingleBase<PropertyManager>
{
    public PropertyData propertyData;

	/// <summary>
	/// This coroutine must finish before lookups return data. It waits for the prototype bundle,
	/// then deserializes both assets from it.
	/// </summary>
	public IEnumerator LoadProtoData()
    {

		string bundleName = "prototype";
		yield return CoroutineManger.GetInstance().StartCoroutine(ResourceManagerCenter.GetInstance().PrepareLoadAsset(bundleName));

		string path = "Data/Prototype/prototype";
		TextAsset cfg = ResourceManagerCenter.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName, ResourceScope.All);
		// Until this assignment, the private lookups see a null propertyData and return null
		// instead of throwing.
		propertyData = BXExcelUtil.DeserializeClass<PropertyData>(cfg.bytes);

		path = "Data/Prototype/ConstantsInfoStatic";
		cfg = ResourceManagerCenter.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName, ResourceScope.All);
		PropertyStaticData staticProperty = BXExcelUtil.DeserializeClass<PropertyStaticData>(cfg.bytes);
		// Publishes the loaded constants to the static getters of ConstantsInfoStatic.
		// staticProperty itself is not kept beyond this coroutine.
		staticProperty.Init();
	}

	private IDictionary GetPrototypeDic<T>()
    {
        if (propertyData == null)
        {
            return null;
        }
		return propertyData.GetPrototypeDic<T>();
    }

	private T GetPrototypeValue<T>(int id) where T : class
	{
		if (propertyData == null)
		{
			return null;
		}
		return propertyData.GetPrototypeValue<T>(id);
    }

	private T GetPrototypeValue<T>(long id) where T : class
	{
		if (propertyData == null)
		{
			return null;
		}
		return propertyData.GetPrototypeValue<T>(id);
    }

	public static T GetValue<T>(int id) where T : class
    {
		return Instance().GetPrototypeValue<T>(id);
    }

	public static T GetValue<T>(long id) where T : class
    {
		return Instance().GetPrototypeValue<T>(id);
    }

	public static Dictionary<int, T> GetDic<T>() where T : class
    {
		// Casts the untyped table back to its concrete type. This works because each table is a
		// Dictionary<int, T> for its own T, and a null table passes through as null.
		return (Dictionary<int, T>)Instance().GetPrototypeDic<T>();
    }
}
