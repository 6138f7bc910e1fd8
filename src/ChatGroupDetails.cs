/*
 * Holds one chat group's display data, its message list, and its read position and time. lastIndex
 * starts at -1, so every message counts as unread, and only UpdateChat, not AddChat, refreshes
 * timestamp.
 */
using System.Collections.Generic;

public class ChatGroupDetails {
	public GroupType type;
	public string title;
	public GroupSign sign;
	public List<string> heads;
	public int familyOwner;
	public List<ChatMessage> chats = new List<ChatMessage>();

	public int lastIndex = -1;
	public long timestamp;

	public ChatGroupDetails(ChatGroupPO po) {
		type = (GroupType)po.id;
		title = po.title;
		sign = (GroupSign)po.sign;
		heads = ChatMsgHelper.UserPoHeads(po.heads);
		familyOwner = po.heads[0];
	}

	public void AddChat(ChatMessage msg) {
		chats.Add(msg);
	}

	public void UpdateTimestamp(long time) {
		timestamp = time;
	}

	public void UpdateChat(ChatMessage msg) {
		chats.Add(msg);
		timestamp = TimeUtil.UnixTimeSecond();
	}
}
