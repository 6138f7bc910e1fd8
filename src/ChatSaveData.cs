/*
 * Serializable shape of the saved chat state: one section per chat group, plus the video counter,
 * with defaults set by field initializers. ChatSaveHelper creates missing sections on first use
 * and reads and writes every part.
 */
using System.Collections.Generic;
using UnityEngine;

/**保存
 */

public class ChatSaveData {
    public ChatSaveAccess access;
    public ChatSaveMain main;
    public ChatSaveChat world;
    public ChatSaveChat city;
    public ChatSaveFamily mine;
    public ChatSaveFamily shifu;
    public ChatSaveSystem system;
}

public class ChatSaveMain {
    public int id = -1; //消息id
    public int level = 1;
    public bool getted;
}

public class ChatSaveAccess {
    public int video;
}

public class ChatSaveChat {
    public long timestamp;
    public int lastIndex = -1;
    public List<ChatSaveMsg> pool = new List<ChatSaveMsg>();
    /// <summary>
    /// Negative entries are negated config ids; non-negative entries index pool.
    /// </summary>
    public List<int> chats = new List<int>();
    /// <summary>
    /// Positions in chats whose red packet was collected.
    /// </summary>
    public List<int> getted = new List<int>();
}

public class ChatSaveFamily {
    public int sign = 1;
    public int like = 5;
    public int task = 10;
    public ChatSaveChat chat = new ChatSaveChat();
    public long hongbaoTime;
}

public class ChatSaveSys {
    public ChatSystemType type;
    public int unit;
    public long timestamp;
    public bool getted;
    public float money;
}

public class ChatSaveSystem {
    public List<ChatSaveSys> data = new List<ChatSaveSys>();
}
