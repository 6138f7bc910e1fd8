/// <summary>
/// Handles player actions in the chat screens: sending text, emoji and hongbao messages, feeding
/// main-story input, and claiming hongbaos, links and system rewards. Every send passes through
/// CanInput. MakeInputMessage then appends a player-authored message to the group, saves it and
/// posts CHAT_UPDATE_MESSAGE. InputWaiting is set while main input is pending and pauses the main
/// auto-sender until InputFinished clears it.
/// </summary>
public class ChatInputHelper {
	public static bool InputWaiting = false;

	#region input
	/// <summary>
	/// UpdateChat stamps the group with the current time. The save flag true is passed for both
	/// family and world, and other groups are not saved here.
	/// </summary>
	static void MakeInputMessage(GroupType groupType, ChatType type, ChatMessageBase msg) {
		ChatMessage chat = new ChatMessage();
		chat.inputType = ChatInputType.Input;
		chat.type = type;
		chat.user = ChatMsgHelper.sRole;
		chat.msg = msg;
		ChatManager.Instance().GetGroup(groupType).UpdateChat(chat);
		if (groupType == GroupType.Family) {
			ChatSaveHelper.Family_UpdateMsg(true);
		} else if(groupType == GroupType.World){
			ChatSaveHelper.World_UpdateMsg(true);
		}
		UpdateMessage(groupType);
	}
	/// <summary>
	/// World sends depend on ChatSaveHelper's access check, and family sends are always allowed;
	/// any other group type is refused. A refusal shows a tip with the remaining video count.
	/// </summary>
	static bool CanInput(GroupType type) {
		bool can = false;
		switch (type) {
		case GroupType.World:
			can = ChatSaveHelper.Access_CanInput();
			break;
		case GroupType.Family:
			can = true;
			break;
		}
		if (can) Statistics.ClickSendMsg();
		if (!can) UIUtils.ShowAutoTip("您的账号不够活跃，再观看" + ChatSaveHelper.Access_Video() + "次视频可以发言。");
		return can;

	}
	#endregion

	#region send
	public static void SendText(GroupType type, string text) {
		if (CanInput(type)) {
			var msg = ChatMsgHelper.ChatTextFromInput(text);
			MakeInputMessage(type, ChatType.Text, msg);
			Statistics.SendMsgSuccess(text);
		} else {
			Statistics.SendFail(text, ChatSaveHelper.Access_Video());
		}
	}
	public static void SendEmoji(GroupType type, int id) {
		if (CanInput(type)) {
			var msg = ChatMsgHelper.ChatEmojiFromInput(id);
			MakeInputMessage(type, ChatType.Emoji, msg);
			Statistics.SendMsgSuccess("Emoji " + id);
		} else {
			Statistics.SendFail("Emoji " + id, ChatSaveHelper.Access_Video());
		}
	}
	public static void SendHongbao(GroupType type) {
		if (CanInput(type)) {
			// The hongbao id comes from the family pool, whichever group type is passed.
			int id = ChatConfigHelper.FamilyRandomHongbao();
			var msg = ChatMsgHelper.ChatHongbaoFromInput(id);
			MakeInputMessage(type, ChatType.Hongbao, msg);
			Statistics.SendMsgSuccess("Hongbao " + id);
		} else {
			Statistics.SendFail("Hongbao", ChatSaveHelper.Access_Video());
		}
	}
	#endregion

	#region main message
	public static void UpdateMessage(GroupType type) {
		NotificationCenter.DefaultCenter().PostNotification("CHAT_UPDATE_MESSAGE", type);
	}
	public static void InputMessage(ChatMessage msg) {
		InputWaiting = true;
		NotificationCenter.DefaultCenter().PostNotification("CHAT_INPUT_MESSAGE", msg);
	}
	/// <summary>
	/// The flag is cleared before the null check. Leaving the group therefore still unblocks the
	/// main sender, even though the message is then dropped.
	/// </summary>
	public static void InputFinished(ChatMessage msg) {
		InputWaiting = false;
		ChatGroupDetails group = ChatManager.Instance().CurrentDetails;
		if (group == null) return;
		group.UpdateChat(msg);
		ChatSaveHelper.Main_SetId(msg.id);
		ChatSaveHelper.Save(group.type);
	}
	#endregion

	#region click
	/// <summary>
	/// A hongbao is marked claimed only in the success callback of the red packet window, so
	/// closing the window another way leaves getted false. In the main chat, only the latest
	/// message can be opened.
	/// </summary>
	public static void ClickHongbao(int index) {
		if (TutorialUtils.Tutorial_ClickHongbao()) {
			return;
		}
		var group = ChatManager.Instance().CurrentDetails;
		var chat = group.chats[index];
		ChatMessageHongbao hongbao = chat.msg as ChatMessageHongbao;
		if (!hongbao.getted) {
			if (group.type == GroupType.Chat) {
				if (index == ChatGroupHelper.LatestIndex(group)) {
					UIUtils.OpenRedpacket(RedPackManager.GameRedPacket.family, () => {
						AudioManager.PlaySound(SoundId.chat_zxhb_sound);
						hongbao.getted = true;
						ChatSaveHelper.Main_SetGetted();
					}, () => { }, chat.user);
				}
			} else if (group.type == GroupType.Family) {
				UIUtils.OpenRedpacket(RedPackManager.GameRedPacket.kinGroup, () => {
					AudioManager.PlaySound(SoundId.chat_qhb_sound);
					hongbao.getted = true;
					ChatSaveHelper.Family_SetGetted(index);
				}, () => { }, chat.user);
			} else if (group.type == GroupType.World) {
				UIUtils.OpenRedpacket(RedPackManager.GameRedPacket.world, () => {
					AudioManager.PlaySound(SoundId.chat_qhb_sound);
					hongbao.getted = true;
					ChatSaveHelper.World_SetGetted(index);
				}, () => { }, chat.user);
			}
		}
	}
	public static void ClickLink(int index) {
		if (TutorialUtils.Tutorial_LinkClick()) {
			return;
		}
		var group = ChatManager.Instance().CurrentDetails;
		var chat = group.chats[index];
		ChatMessageLink link = chat.msg as ChatMessageLink;
		// Only the unclaimed latest link of the main chat starts the level; getted is not set
		// here.
		if (!link.getted && group.type == GroupType.Chat && index == ChatGroupHelper.LatestIndex(group)) {
			ChatSaveHelper.Main_LevelEnter();
		}
	}
	public static void ClickSystem(int index,bool treble = false) {
		var group = ChatManager.Instance().CurrentDetails;
		var chat = group.chats[index];
		ChatMessageSystem notice = chat.msg as ChatMessageSystem;
		if (!notice.getted && group.type == GroupType.System) {
			// With treble, the reward is marked only after the video completes. Otherwise it is
			// marked at once.
			if (treble) {
				UIUtils.OpenRewardVideo(Statistics.Video_Point_Name.online_triple, () => {
					notice.getted = true;
					ChatSaveHelper.System_UpdateGetted(index);
				}, ()=> { });
			}else{
				notice.getted = true;
				ChatSaveHelper.System_UpdateGetted(index);
			}

		}
	}
	#endregion
}
