/*
 * Holds the chat tuning values and the message-id pools that the chat coroutines read. InitConfig
 * copies sixteen ChatConfigPO entries by index into these statics. If the table size or any
 * entry's length is wrong, it stops and LoopInit derives the ids instead by scanning every
 * ChatMsgPO by group, user and type. World ids come from ChatRandomIndex shufflers over inclusive
 * ranges, and family ids come from plain random draws from lists. World_Msg and World_Hongbao stay
 * null until one of the two init paths has run.
 */
using System.Collections.Generic;

public class ChatConfigHelper {
	public static float Main_Auto_Wait_Time = 1.7f;
	public static int System_Online_Time_Base = 0;
	public static int System_Online_Time_Unit = 5;
	public static int System_Award_Count = 2;
	public static int System_Sign_Award_Base = 700;
	public static int System_Sign_Award_Add = 50;
	public static int Family_Hongbao_Online_Minutes = 30;
	public static int World_Send_Wait_Time_Min = 5;
	public static int World_Send_Wait_Time_Max = 30;
	public static int World_Send_Weight_Msg = 1;
	public static int World_Send_Weight_Hongbao = 4;
	static int System_Sign = 0;
	static int System_Award = 0;
	static int System_Cash = 0;
	public static int Family_Hongbao_Fuli = 0;
	static List<int> Family_Hongbao_List = new List<int>();
	public static int Family_Say_Hi = 0;
	static List<int> Family_Text_List = new List<int>();
	public static int Main_Left = 0;
	public static int Main_Right = 0;
	/// <summary>
	/// Deals out each id in [l, r] once per pass, in random order. For l = 3 and r = 5, every three
	/// Get calls return 3, 4 and 5 in some order. It needs l &lt;= r.
	/// </summary>
	private class ChatRandomIndex {
		int left;
		int right;
		int index;
		List<int> list = new List<int>();

		public ChatRandomIndex(int l, int r) {
			left = l;
			right = r;
			for (int i = left; i <= right; i++) {
				list.Add(i);
			}
			// Starting at Count makes the first Get shuffle before it returns anything.
			index = list.Count;
		}
		public int Get() {
			if (index == list.Count) {
				index = 0;
				Shuffle(list);
			}
			return list[index++];
		}
	}

	static ChatRandomIndex World_Msg;
	static ChatRandomIndex World_Hongbao;

	/// <summary>
	/// Fisher–Yates shuffle in place. Unity's integer Range excludes its upper bound, so r falls in
	/// [i, n - 1].
	/// </summary>
	static void Shuffle<T>(List<T> list) {
		int n = list.Count;
		for (int i = 0; i < n; i++) {
			int r = i + UnityEngine.Random.Range(0, n - i);
			T t = list[r];
			list[r] = list[i];
			list[i] = t;
		}
	}

	public static void InitConfig() {
		if (CheckConfigError()) return;
		var configPo = ChatMsgHelper.ConfigPoAt(1);
		// Each entry must have exactly the expected msg length. On a mismatch LoopInit runs and
		// the later entries are skipped, so values LoopInit never sets, such as online times and
		// send weights, keep their defaults or the values from earlier entries.
		if (CheckConfigError(configPo, 3)) return;
		System_Sign = configPo.msg[0];
		System_Award = configPo.msg[1];
		System_Cash = configPo.msg[2];
		configPo = ChatMsgHelper.ConfigPoAt(2);
		if (CheckConfigError(configPo, 1)) return;
		Family_Hongbao_Fuli = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(3);
		if (CheckConfigError(configPo, 2)) return;
		// Bounds 10 and 13 add ids 10 to 13 inclusive. Only LoopInit clears this list, so here it
		// is appended to.
		for (int i = configPo.msg[0]; i <= configPo.msg[1]; i++) {
			Family_Hongbao_List.Add(i);
		}
		configPo = ChatMsgHelper.ConfigPoAt(4);
		if (CheckConfigError(configPo, 1)) return;
		Family_Say_Hi = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(5);
		if (CheckConfigError(configPo, 2)) return;
		for (int i = configPo.msg[0]; i <= configPo.msg[1]; i++) {
			Family_Text_List.Add(i);
		}
		configPo = ChatMsgHelper.ConfigPoAt(6);
		if (CheckConfigError(configPo, 2)) return;
		Main_Left = configPo.msg[0];
		Main_Right = configPo.msg[1];
		configPo = ChatMsgHelper.ConfigPoAt(7);
		if (CheckConfigError(configPo, 2)) return;
		int leftText = configPo.msg[0];
		int rightText = configPo.msg[1];
		configPo = ChatMsgHelper.ConfigPoAt(8);
		if (CheckConfigError(configPo, 2)) return;
		int leftHongbao = configPo.msg[0];
		int rightHongbao = configPo.msg[1];
		configPo = ChatMsgHelper.ConfigPoAt(9);
		if (CheckConfigError(configPo, 1)) return;
		System_Online_Time_Base = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(10);
		if (CheckConfigError(configPo, 1)) return;
		System_Online_Time_Unit = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(11);
		if (CheckConfigError(configPo, 1)) return;
		System_Award_Count = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(12);
		if (CheckConfigError(configPo, 1)) return;
		System_Sign_Award_Base = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(13);
		if (CheckConfigError(configPo, 1)) return;
		System_Sign_Award_Add = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(14);
		if (CheckConfigError(configPo, 1)) return;
		Family_Hongbao_Online_Minutes = configPo.msg[0];
		configPo = ChatMsgHelper.ConfigPoAt(15);
		if (CheckConfigError(configPo, 2)) return;
		World_Send_Wait_Time_Min = configPo.msg[0];
		World_Send_Wait_Time_Max = configPo.msg[1];
		configPo = ChatMsgHelper.ConfigPoAt(16);
		if (CheckConfigError(configPo, 2)) return;
		World_Send_Weight_Msg = configPo.msg[0];
		World_Send_Weight_Hongbao = configPo.msg[1];
		World_Msg = new ChatRandomIndex(leftText, rightText);
		World_Hongbao = new ChatRandomIndex(leftHongbao, rightHongbao);
		Main_Auto_Wait_Time = ConstantsInfoStatic.ChatMainWaittime;
	}

	static readonly int configCount = 16;
	static bool CheckConfigError() {
		if (PropertyManager.GetDic<ChatConfigPO>().Count == configCount) {
			return false;
		}
		LoopInit();
		return true;
	}
	static bool CheckConfigError(ChatConfigPO config, int count) {
		if (config.msg.Count == count) return false;
		LoopInit();
		return true;
	}

	/// <summary>
	/// Min and max start inverted, at msgCount and 1, so the first matching id sets both. System
	/// ids and single family ids change only when a matching message exists.
	/// </summary>
	static void LoopInit() {
		int msgCount = PropertyManager.GetDic<ChatMsgPO>().Count;
		Family_Hongbao_List.Clear();
		Family_Text_List.Clear();
		Main_Left = msgCount;
		Main_Right = 1;
		int leftText = msgCount;
		int rightText = 1;
		int leftHongbao = msgCount;
		int rightHongbao = 1;
		for (int i = 1; i <= msgCount; i++) {
			var po = PropertyManager.GetValue<ChatMsgPO>(i);
			if (po.group == 5) {
				switch (po.user) {
				case 1:
					System_Sign = po.id;
					break;
				case 2:
					System_Award = po.id;
					break;
				case 3:
					System_Cash = po.id;
					break;
				}
			} else if (po.group == 4) {
				switch (po.user) {
				case 0:
					if (po.type == (int)ChatType.Hongbao) {
						Family_Hongbao_List.Add(po.id);
					} else if (po.type == (int)ChatType.Text) {
						Family_Text_List.Add(po.id);
					}
					break;
				case 2:
					Family_Say_Hi = po.id;
					break;
				case 5:
					Family_Hongbao_Fuli = po.id;
					break;
				}
			} else if (po.group == 2) {
				if (po.type == (int)ChatType.Hongbao) {
					// Only the min and max are tracked, so a world range covers every id between
					// them. Text ids 10 and 15 give 10..15 even if 11 to 14 belong to other groups
					// or types.
					if (po.id < leftHongbao) {
						leftHongbao = po.id;
					}
					if (po.id > rightHongbao) {
						rightHongbao = po.id;
					}
				} else if (po.type == (int)ChatType.Text) {
					if (po.id < leftText) {
						leftText = po.id;
					}
					if (po.id > rightText) {
						rightText = po.id;
					}
				}
			} else if (po.group == 1) {
				if (po.id < Main_Left) {
					Main_Left = po.id;
				}
				if (po.id > Main_Right) {
					Main_Right = po.id;
				}
			}
		}
		World_Msg = new ChatRandomIndex(leftText, rightText);
		World_Hongbao = new ChatRandomIndex(leftHongbao, rightHongbao);
		Main_Auto_Wait_Time = ConstantsInfoStatic.ChatMainWaittime;
	}

	/// <summary>
	/// Types other than Sign, Award and Cash return null.
	/// </summary>
	public static ChatMsgPO SystemGetPo(ChatSystemType type) {
		switch (type) {
		case ChatSystemType.Sign:
			return ChatMsgHelper.MsgPoAt(System_Sign);
		case ChatSystemType.Award:
			return ChatMsgHelper.MsgPoAt(System_Award);
		case ChatSystemType.Cash:
			return ChatMsgHelper.MsgPoAt(System_Cash);
		}
		return null;
	}

	/// <summary>
	/// Uniform pick that may repeat; the list must not be empty.
	/// </summary>
	public static int FamilyRandomHongbao() {
		int n = UnityEngine.Random.Range(0, Family_Hongbao_List.Count);
		return Family_Hongbao_List[n];
	}

	public static int FamilyRandomText() {
		int n = UnityEngine.Random.Range(0, Family_Text_List.Count);
		return Family_Text_List[n];
	}

	/// <summary>
	/// Both bounds are ints, so Unity's integer Range applies. The result is whole seconds from Min
	/// to Max - 1, which is 5 to 29 with the defaults.
	/// </summary>
	public static float WorldRandomWaitTime() {
		return UnityEngine.Random.Range(World_Send_Wait_Time_Min, World_Send_Wait_Time_Max);
	}

	public static ChatType WorldRandomSendType() {
		ChatType[] types = { ChatType.Text, ChatType.Hongbao };
		int[] seeds = { World_Send_Weight_Msg, World_Send_Weight_Hongbao };

		return types[RandomWidget(seeds)];
	}

	/// <summary>
	/// Weighted index pick. With weights {1, 4}, sums is 5 and current is 0..4: 0 returns index 0
	/// and 1 to 4 return index 1, so text comes one time in five. If every weight is zero, current
	/// is 0 and index 0 is returned.
	/// </summary>
	static int RandomWidget(int[] seeds) {
		int sums = 0;
		for (int i = 0; i < seeds.Length; i++) {
			sums = sums + seeds[i];
		}
		int current = UnityEngine.Random.Range(0, sums);
		int bound = 0;
		for (int i = 0; i < seeds.Length; i++) {
			bound = bound + seeds[i];

			if (current < bound) {
				return i;
			}
		}
		return 0;
	}

	public static int WorldRandomMsgID() {
		return World_Msg.Get();
	}

	public static int WorldRandomHongbaoID() {
		return World_Hongbao.Get();
	}
}
