/// <summary>
/// Static helpers that derive a group's list-row text and unread badge from its ChatGroupDetails.
/// Titles substitute an X placeholder, and the preview depends on the type of the latest message.
/// Red counts unread items differently for each group type. UpdateLatestIndex marks everything read
/// and persists that for family and world groups.
/// </summary>
public class ChatGroupHelper {
	public static string LatestTime(ChatGroupDetails group) {
		if (group.type == GroupType.Chat) {
			return "";
		}
		return TimeUtil.UnixTimeShowLastestMsgTime(group.timestamp);
	}
	public static string LongTitle(ChatGroupDetails group) {
		string title = group.title;
		switch (group.type) {
		case GroupType.City:
			title = title.Replace("X", ChatMsgHelper.sCityName);
			break;
		case GroupType.Family:
			string someone = ChatMsgHelper.UserPoName(group.familyOwner);
			title = title.Replace("X", someone);
			break;
		}
		return title;
	}
	public static string ShortTitle(ChatGroupDetails group) {
		string title = LongTitle(group);
		// Titles over seven characters keep the first four and the last two around "..", so a
		// ten-character title becomes eight characters.
		if (title.Length > 7) {
			title = title.Substring(0, 4) + ".."
				+ title.Substring(title.Length - 2, 2);
		}
		return title;
	}
	public static string LatestMessage(ChatGroupDetails group) {
		string msg = "";
		// The group must hold at least one message. System messages get no sender name.
		var chat = LatestChat(group);
		string name = "";
		if (chat.type != ChatType.System) {
			name = StringUtil.WrapSomeone(ChatMsgHelper.GetName(chat));
		}
		switch (chat.type) {
		case ChatType.Text:
			ChatMessageText textMsg = chat.msg as ChatMessageText;
			msg = name + StringUtil.WrapGrey(ChatMsgHelper.GetChatTextTitle(textMsg));
			break;
		case ChatType.Image:
			msg = name + StringUtil.WrapGreyImage();
			break;
		case ChatType.Emoji:
			var emojiMsg = chat.msg as ChatMessageEmoji;
			string emoji = ChatMsgHelper.EmojiPoName(emojiMsg.id);
			msg = name + StringUtil.WrapGrey(emoji);
			break;
		case ChatType.Hongbao:
			if (Red(group) > 0) {
				msg = StringUtil.SomeoneAtYou() + name + StringUtil.WrapRedHongbao();
			} else {
				msg = name + StringUtil.WrapRedHongbao();
			}
			break;
		case ChatType.Link:
			ChatMessageLink linkMsg = chat.msg as ChatMessageLink;
			msg = name + StringUtil.WrapGrey(linkMsg.title);
			break;
		case ChatType.System:
			msg = StringUtil.WrapGrey(ChatMsgHelper.ChatSystemGetType(chat.msg as ChatMessageSystem));
			break;
		}
		return msg;
	}
	public static int Red(ChatGroupDetails group) {
		// A private chat shows at most 1, and only while its latest hongbao or link is unclaimed.
		if (group.type == GroupType.Chat) {
			ChatMessage latest = LatestChat(group);
			if (latest.type == ChatType.Hongbao) {
				if (!(latest.msg as ChatMessageHongbao).getted) {
					return 1;
				}
			} else if (latest.type == ChatType.Link) {
				if (!(latest.msg as ChatMessageLink).getted) {
					return 1;
				}
			}
		} else if (group.type == GroupType.Family || group.type == GroupType.World) {
			// Counts the messages after the read position: 10 messages with lastIndex 6 gives 9 -
			// 6 = 3.
			return LatestIndex(group) - group.lastIndex;
		} else if (group.type == GroupType.System) {
			int count = 0;
			foreach (var message in group.chats) {
				// Counts unclaimed notices. The cast assumes every message in this group is a
				// ChatMessageSystem.
				if (!(message.msg as ChatMessageSystem).getted) {
					count++;
				}
			}
			return count;
		}
		return 0;
	}
	public static int LatestIndex(ChatGroupDetails group) {
		return (group.chats.Count - 1);
	}
	public static ChatMessage LatestChat(ChatGroupDetails group) {
		return group.chats[group.chats.Count - 1];
	}
	public static void UpdateLatestIndex(ChatGroupDetails group) {
		int last = LatestIndex(group);
		group.lastIndex = last;
		if (group.type == GroupType.Family) {
			ChatSaveHelper.Family_UpdateLastIndex(last);
		} else if (group.type == GroupType.World) {
			ChatSaveHelper.World_UpdateLastIndex(last);
		}
	}
}
