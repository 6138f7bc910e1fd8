/// <summary>
/// Chat message envelope. type tells which ChatMessageBase subclass msg holds, and readers cast by
/// it. inputType stays Table unless ChatInputHelper builds the message as player input.
/// </summary>
public class ChatMessage {
	public ChatType type;
	public ChatInputType inputType = ChatInputType.Table;
	public ChatMessageBase msg;
	public int user;
	public int id;
}

#region node
public abstract class ChatMessageBase {
}
public class ChatMessageText : ChatMessageBase {
	public string text;
}
public class ChatMessageImage : ChatMessageBase {
	public string image;
}

public class ChatMessageEmoji : ChatMessageBase {
	public int id;
}
/// <summary>
/// getted marks a claimed hongbao; it drives red badges and the main auto-sender.
/// </summary>
public class ChatMessageHongbao : ChatMessageBase {
	public string title;
	public string subTitle;
	public int id;
	public bool getted;
}

public class ChatMessageLink : ChatMessageBase {
	public string title;
	public string subTitle;
	public string image;
	public int user;
	public int id;
	public bool getted;
}
public class ChatMessageSystem : ChatMessageBase {
	public ChatSystemType type;
	public string title;
	public string subTitle;
	public long timestamp;
	public int unit;
	public bool getted;                  // 领取
	public string centerText;
	public float money;      // 现金
}
#endregion
