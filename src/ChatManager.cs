/*
 * Singleton that owns the chat groups and runs the coroutines that feed them. Init builds one
 * group per GroupType in enum order, loads config, main and system state, and starts the main
 * sender. World and family start only once, the first time online params stop shielding chat
 * groups. CurrentGroup equal to GroupType.Count means no group is open; this gates both
 * CurrentDetails and the main auto-sender.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatManager : SingleBase<ChatManager> {
	List<ChatGroupDetails> m_Groups = new List<ChatGroupDetails>();
	public GroupType CurrentGroup = GroupType.Count;
	private bool isInit;

	#region group
	public ChatGroupDetails GetGroup(GroupType type) {
		// The list index is the enum value, so Init must already have added the groups in order.
		return m_Groups[(int)type];
	}
	#endregion

	#region org
	public void Init() {
		for (int i = 0; i < (int)GroupType.Count; i++) {
			m_Groups.Add(new ChatGroupDetails(ChatMsgHelper.GroupPoAt(i)));
		}
		ChatConfigHelper.InitConfig();

		ChatSaveHelper.Main_Init();
		CoroutineManger.GetInstance().StartCoroutine(MainSender());

		ChatSaveHelper.System_Init();

		ChatSaveHelper.Save(GroupType.Count);

		NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");
		RefreshOLParam();
	}

	void RefreshOLParam(Notification notif = null) {
		if (!OnlineParamManager.Instance().isShieldChatGroup() && !isInit) {
			isInit = true;
			ChatSaveHelper.World_Init();
			CoroutineManger.GetInstance().StartCoroutine(WorldSender());

			ChatSaveHelper.Family_Init();
			FamilySender();

			ChatSaveHelper.Save(GroupType.Count);
		}

	}

	public ChatGroupDetails CurrentDetails {
		get {
			if (CurrentGroup == GroupType.Count) {
				return null;
			} else {
				return GetGroup(CurrentGroup);
			}
		}
	}
	public void EnterGroup(GroupType type) {
		CurrentGroup = type;
	}
	public void ExitGroup() {
		if (CurrentGroup == GroupType.Count) {
			return;
		}
		// Main and system groups keep no persisted read index. CurrentGroup is reset first, so the
		// notification carries GroupType.Count.
		if (CurrentGroup == GroupType.Chat || CurrentGroup == GroupType.System) {
			CurrentGroup = GroupType.Count;
			ChatInputHelper.UpdateMessage(CurrentGroup);
		} else {
			ChatGroupHelper.UpdateLatestIndex(CurrentDetails);
			CurrentGroup = GroupType.Count;
			ChatSaveHelper.Save(CurrentGroup);
		}
	}
	bool CanMainSend() {
		if (ChatInputHelper.InputWaiting) {
			return false;
		}
		if (CurrentGroup != GroupType.Chat) {
			return false;
		}
		FUIWindowBase topWindow = SingleBase<FUIPopupManager>.Instance().GetTopControlWindow();
		if (topWindow == null) {
			return false;
		}
		if (topWindow.Id!=FUIWindowId.ChatUI) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Checks every frame. When the latest main message is a text, image or emoji below Main_Right,
	/// or a claimed hongbao or link, it waits Main_Auto_Wait_Time. If the main group is still open,
	/// it then advances from that message's id.
	/// </summary>
	IEnumerator MainSender() {
		while (true) {
			if (CanMainSend()) {
				bool click = false;
				var chat = ChatGroupHelper.LatestChat(CurrentDetails);
				switch (chat.type) {
				case ChatType.Text:
				case ChatType.Image:
				case ChatType.Emoji:
					if (chat.id < ChatConfigHelper.Main_Right) {
						click = true;
					}
					break;
				case ChatType.Hongbao:
					if ((chat.msg as ChatMessageHongbao).getted) {
						click = true;
					}
					break;
				case ChatType.Link:
					if ((chat.msg as ChatMessageLink).getted) {
						click = true;
					}
					break;
				}
				if (click) {
					yield return new WaitForSeconds(ChatConfigHelper.Main_Auto_Wait_Time);
					if (CurrentGroup == GroupType.Chat) {
						ChatMsgHelper.MainNextMessage(chat.id);
					}
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion

	#region family
	void FamilySender() {
		long fuliTime = ChatSaveHelper.Family_LastTimeFuli();
		// A negative last time means the daily hongbao was never sent.
		if (fuliTime < 0 || TimeUtil.PassDays(fuliTime) > 0) {
			ChatSaveHelper.Family_SendHongbaoFuli(true);
		}
		CoroutineManger.GetInstance().StartCoroutine(FamilyLoopDaily());
		CoroutineManger.GetInstance().StartCoroutine(FamilyLoopMinutes());
	}
	IEnumerator FamilyLoopDaily() {
		while (true) {
			// Sleeps until the next day boundary, counted from the last daily hongbao.
			int next = (int)TimeUtil.TimeToNextDaySeconds(ChatSaveHelper.Family_LastTimeFuli());
			yield return new WaitForSeconds(next);
			ChatSaveHelper.Family_SendHongbaoFuli(true);
		}
	}
	IEnumerator FamilyLoopMinutes() {
		while (true) {
			// Converts minutes to seconds: the default 30 gives 1800.
			yield return new WaitForSeconds(ChatConfigHelper.Family_Hongbao_Online_Minutes * 60);
			ChatSaveHelper.Family_SendHongbaoFuli(false);
		}
	}
	#endregion

	#region world
	IEnumerator WorldSender() {
		while (true) {
			yield return new WaitForSeconds(ChatConfigHelper.WorldRandomWaitTime());

			int index;
			if (ChatConfigHelper.WorldRandomSendType() == ChatType.Text) {
				index = ChatConfigHelper.WorldRandomMsgID();
			} else {
				index = ChatConfigHelper.WorldRandomHongbaoID();
			}

			ChatMessage msg = ChatMsgHelper.CommonGetChatMessage(index);
			GetGroup(GroupType.World).AddChat(msg);

			// Passes whether the world group is currently open.
			ChatSaveHelper.World_UpdateMsg(CurrentGroup == GroupType.World);
		}
	}
	#endregion
}
