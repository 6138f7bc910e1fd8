/* Auto Generated, Do not modify it. */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ChatInfosPO 
{
	[ProtoMember(1)] public Dictionary<int, ChatGroupPO> ChatGroupPODic = new Dictionary<int, ChatGroupPO>();
	[ProtoMember(2)] public Dictionary<int, ChatUserPO> ChatUserPODic = new Dictionary<int, ChatUserPO>();
	[ProtoMember(3)] public Dictionary<int, ChatMsgPO> ChatMsgPODic = new Dictionary<int, ChatMsgPO>();
	[ProtoMember(4)] public Dictionary<int, ChatEmojiPO> ChatEmojiPODic = new Dictionary<int, ChatEmojiPO>();
	[ProtoMember(5)] public Dictionary<int, ChatConfigPO> ChatConfigPODic = new Dictionary<int, ChatConfigPO>();

	/// <summary>
	/// Matches T exactly against five row types. Any other T yields null, which PropertyData takes
	/// as its cue to try the next container.
	/// </summary>
	public IDictionary GetPrototypeDic<T>()
	{

		var type = typeof(T);
		if (type == typeof(ChatGroupPO))
		{
			return ChatGroupPODic;
		}
		if (type == typeof(ChatUserPO))
		{
			return ChatUserPODic;
		}
		if (type == typeof(ChatMsgPO))
		{
			return ChatMsgPODic;
		}
		if (type == typeof(ChatEmojiPO))
		{
			return ChatEmojiPODic;
		}
		if (type == typeof(ChatConfigPO))
		{
			return ChatConfigPODic;
		}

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
		// Ids outside int range yield null. For example, 4294967301 casts to 5, which differs from
		// the original, so no lookup runs.
		return (int)id == id ? dic[(int)id] as T : null;
	}
}
