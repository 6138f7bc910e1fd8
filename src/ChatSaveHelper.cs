/*
 * Reads and updates the saved chat state from UserDataManager.GetChatData, and rebuilds each chat
 * group in ChatManager from it. Each *_Init first trims its saved list to ChatMessageCapacity and
 * then replays it into the group, so it has to run before new messages are added. Family and World
 * use one layout: table messages are stored as negated ids, typed messages as indexes into a pool,
 * and collected red packets as positions. Changes that should persist go through Save, which
 * writes the data and refreshes the input UI for the group.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatSaveHelper {
    /// <summary>
    /// Fetched again on every call; the section accessors below create any missing section on first
    /// use.
    /// </summary>
    static ChatSaveData Data() {
        return UserDataManager.GetChatData();
    }

    public static void Save(GroupType type) {
        UserDataManager.SaveChat();
        ChatInputHelper.UpdateMessage(type);
    }

    /**将数据填补完整
     */
    static ChatSaveMain Main() {
        if (Data().main == null) {
            Data().main = new ChatSaveMain();
        }

        return Data().main;
    }

    static ChatSaveSystem System() {
        if (Data().system == null) {
            Data().system = new ChatSaveSystem();
        }

        return Data().system;
    }

    static ChatSaveFamily Family() {
        if (Data().mine == null) {
            Data().mine = new ChatSaveFamily();
        }

        return Data().mine;
    }

    static ChatSaveChat World() {
        if (Data().world == null) {
            Data().world = new ChatSaveChat();
        }

        return Data().world;
    }

    static ChatSaveAccess Access() {
        if (Data().access == null) {
            ChatSaveAccess access = new ChatSaveAccess();
            // A newly created access section starts with ChatAccessVideo videos still to watch.
            access.video = ConstantsInfoStatic.ChatAccessVideo;
            Data().access = access;
        }

        return Data().access;
    }

    /**对主聊天进行初始化
     */
    public static void Main_Init() {
        int id = Main_GetId();
        // A saved id of -1, or any id below Main_Left, is raised to Main_Left and stored, which
        // also clears the collected flag.
        if (id < ChatConfigHelper.Main_Left) {
            id = ChatConfigHelper.Main_Left;
            Main_SetId(id);
        }

        ChatGroupDetails details = SingleBase<ChatManager>.Instance().GetGroup(GroupType.Main);
        // Replays every main message from Main_Left up to the saved id. All earlier links and red
        // packets count as collected, and only the last one uses the saved flag.
        for (int i = ChatConfigHelper.Main_Left; i <= id; i++) {
            ChatMessage chat = ChatMsgHelper.CommonGetChatMessage(i);
            bool getted = true;
            if (i == id) {
                getted = Main_IsGetted();
            }

            if (chat.type == ChatType.Link) {
                (chat.msg as ChatMessageLink).getted = getted;
            }
            else if (chat.type == ChatType.Hongbao) {
                (chat.msg as ChatMessageHongbao).getted = getted;
            }

            details.AddChat(chat);
        }
    }

    public static int Main_GetId() {
        return Main().id;
    }

    public static void Main_SetId(int id) {
        ChatSaveMain chat = Main();
        chat.id = id;
        // Moving to a new id always starts it as not collected.
        chat.getted = false;
    }

    public static bool Main_IsGetted() {
        return Main().getted;
    }

    public static void Main_SetGetted() {
        Main().getted = true;
        ChatSaveHelper.Save(GroupType.Main);
    }

    public static void Main_LevelEnter() {
        int level = Main().level;
        UIUtils.MainToChatBattle(level);
        Statistics.TaskStart(level);
    }

    public static void Main_LevelSucceed() {
        (ChatGroupHelper.LatestChat(SingleBase<ChatManager>.Instance().GetGroup(GroupType.Main)).msg as ChatMessageLink).getted = true;
        int level = Main().level;
        Main().level++;
        Main_SetGetted();
        Statistics.TaskFinish(level);
    }

    /**对系统聊天进行初始化
     */
    public static void System_Init() {
        // Trims the saved records to capacity before they are replayed.
        Clean_System_Init();
        ChatGroupDetails details = SingleBase<ChatManager>.Instance().GetGroup(GroupType.System);
        List<ChatSaveSys> datas = System().data;
        int count = datas.Count;
        for (int i = 0; i < count; i++) {
            ChatMessage chat = ChatMsgHelper.ChatMessageFromSaveData(datas[i]);
            details.AddChat(chat);
            // The group timestamp is taken from the last record only.
            if (i == count - 1) {
                details.UpdateTimestamp(datas[i].timestamp);
            }
        }
    }

    static ChatSaveSys System_CreateItem(ChatSystemType type, int unit = 0, float money = 0) {
        ChatSaveSys item = new ChatSaveSys();
        item.type = type;
        item.unit = unit;
        item.money = money;
        item.timestamp = TimeUtil.UnixTimeSecond();
        // Cash records start as collected; all other types start as not collected.
        item.getted = type == ChatSystemType.Cash;
        System().data.Add(item);
        return item;
    }

    static void System_AddItemToGroup(ChatSaveSys data) {
        ChatMessage chat = ChatMsgHelper.ChatMessageFromSaveData(data);
        ChatGroupDetails details = SingleBase<ChatManager>.Instance().GetGroup(GroupType.System);
        details.AddChat(chat);
        details.UpdateTimestamp(data.timestamp);
        Save(GroupType.System);
    }

    public static void System_AddCash(float cash) {
        System_AddItemToGroup(System_CreateItem(ChatSystemType.Cash, 0, cash));
    }

    public static void System_UpdateGetted(int index) {
        // index is the position in the saved system list.
        System().data[index].getted = true;
        ChatSaveHelper.Save(GroupType.System);
    }

    /**对家族聊天进行初始化
     */
    static ChatGroupDetails Family_GetGroup() {
        return SingleBase<ChatManager>.Instance().GetGroup(GroupType.Family);
    }

    public static void Family_Init() {
        Clean_Family_Init();
        ChatGroupDetails details = Family_GetGroup();
        ChatSaveFamily family = Family();
        List<int> chats = family.chat.chats;
        List<ChatSaveMsg> pool = family.chat.pool;
        // An empty history is seeded with the configured greeting as a table message, a fresh
        // timestamp, and hongbaoTime set to -1.
        if (chats.Count == 0) {
            Family_AddID(ChatConfigHelper.Family_Say_Hi, ChatInputType.Table);
            family.chat.timestamp = TimeUtil.UnixTimeSecond();
            family.hongbaoTime = -1;
        }

        details.UpdateTimestamp(family.chat.timestamp);
        details.lastIndex = family.chat.lastIndex;
        int getted = 0;
        List<int> gettedTable = family.chat.getted;
        // Sorting lets one cursor walk the collected positions in step with i: [4, 1] becomes [1,
        // 4], so messages 1 and 4 are marked as the cursor passes each one.
        gettedTable.Sort();
        int count = chats.Count;
        for (int i = 0; i < count; i++) {
            int id = chats[i];
            ChatMessage chat;
            if (id < 0) {
                // Negative entries are table rows; FamilyGetChatMessage also remaps every speaker
                // other than sFuli and sShifu to the player.
                chat = ChatMsgHelper.FamilyGetChatMessage(-id);
            }
            else {
                chat = ChatMsgHelper.CommonGetChatMessageInput(pool[id], id);
            }

            if (gettedTable.Count > getted && gettedTable[getted] == i) {
                //领取过的
                getted++;
                if (chat.type == ChatType.Hongbao) {
                    //需要修改红包状态
                    (chat.msg as ChatMessageHongbao).getted = true;
                }
            }

            details.AddChat(chat);
        }
    }

    static void Family_AddID(int id, ChatInputType type) {
        if (type == ChatInputType.Table) {
            // Table ids are negated so they stay apart from pool indexes, which are never
            // negative.
            id = -id;
        }

        Family().chat.chats.Add(id);
    }

    /// <summary>
    /// Appends the group's latest message to the saved list: typed messages are stored in the pool
    /// and referenced by pool index, table messages by id. When inChat is set, the read position
    /// also moves to that message.
    /// </summary>
    public static void Family_UpdateMsg(bool inChat) {
        ChatGroupDetails details = Family_GetGroup();
        ChatSaveFamily family = Family();
        int index = ChatGroupHelper.LatestIndex(details);
        if (inChat) {
            family.chat.lastIndex = index;
            details.lastIndex = index;
        }

        family.chat.timestamp = details.timestamp;
        ChatMessage chat = details.chats[index];
        int id;
        if (chat.inputType == ChatInputType.Input) {
            family.chat.pool.Add(ChatMsgHelper.GetChatSaveMsg(chat));
            id = family.chat.pool.Count - 1;
        }
        else {
            id = chat.id;
        }

        Family_AddID(id, chat.inputType);
        ChatSaveHelper.Save(GroupType.Family);
    }

    public static void Family_UpdateLastIndex(int index) {
        Family().chat.lastIndex = index;
    }

    public static void Family_SendHongbaoFuli(bool daily = false) {
        ChatGroupDetails details = Family_GetGroup();
        // Posts the configured welfare red packet and persists it. When daily is set, the group's
        // timestamp is also stored as the time of the last daily packet.
        ChatMessage hongbao = ChatMsgHelper.CommonGetChatMessage(ChatConfigHelper.Family_Hongbao_Fuli);
        details.UpdateChat(hongbao);
        if (daily) {
            Family().hongbaoTime = details.timestamp;
        }

        Family_UpdateMsg(false);
    }

    public static long Family_LastTimeFuli() {
        return Family().hongbaoTime;
    }

    public static void Family_SetGetted(int index) {
        // index is the message's position in chats, which is what Family_Init compares against.
        Family().chat.getted.Add(index);
        ChatSaveHelper.Save(GroupType.Family);
    }

    /**对世界聊天进行初始化
     */
    public static void World_Init() {
        Clean_World_Init();
        ChatSaveChat world = World();
        ChatGroupDetails details = SingleBase<ChatManager>.Instance().GetGroup(GroupType.World);
        List<int> chats = world.chats;
        List<ChatSaveMsg> pool = world.pool;
        if (chats.Count == 0) {
            // An empty world history is seeded with a random table message and a fresh timestamp.
            World_AddID(ChatConfigHelper.WorldRandomMsgID(), ChatInputType.Table);
            world.timestamp = TimeUtil.UnixTimeSecond();
        }

        details.UpdateTimestamp(world.timestamp);
        details.lastIndex = world.lastIndex;
        int getted = 0;
        List<int> gettedTable = world.getted;
        gettedTable.Sort();
        int count = chats.Count;
        for (int i = 0; i < count; i++) {
            int id = chats[i];
            ChatMessage chat;
            if (id < 0) {
                // World table messages keep their configured speaker, unlike family ones.
                chat = ChatMsgHelper.CommonGetChatMessage(-id);
            }
            else {
                chat = ChatMsgHelper.CommonGetChatMessageInput(pool[id], id);
            }

            if (gettedTable.Count > getted && gettedTable[getted] == i) {
                //领取过的
                getted++;
                if (chat.type == ChatType.Hongbao) {
                    //需要修改红包状态
                    (chat.msg as ChatMessageHongbao).getted = true;
                }
            }

            details.AddChat(chat);
        }
    }

    static void World_AddID(int id, ChatInputType type) {
        if (type == ChatInputType.Table) {
            id = -id;
        }

        World().chats.Add(id);
    }

    public static void World_UpdateLastIndex(int index) {
        World().lastIndex = index;
    }

    /// <summary>
    /// Same steps as Family_UpdateMsg, applied to the world section.
    /// </summary>
    public static void World_UpdateMsg(bool inChat) {
        ChatGroupDetails details = SingleBase<ChatManager>.Instance().GetGroup(GroupType.World);
        ChatSaveChat world = World();
        int index = ChatGroupHelper.LatestIndex(details);
        if (inChat) {
            details.lastIndex = index;
            world.lastIndex = index;
        }

        world.timestamp = details.timestamp;
        ChatMessage chat = details.chats[index];
        int id;
        if (chat.inputType == ChatInputType.Input) {
            world.pool.Add(ChatMsgHelper.GetChatSaveMsg(chat));
            id = world.pool.Count - 1;
        }
        else {
            id = chat.id;
        }

        World_AddID(id, chat.inputType);
        ChatSaveHelper.Save(GroupType.World);
    }

    public static void World_SetGetted(int index) {
        World().getted.Add(index);
        ChatSaveHelper.Save(GroupType.World);
    }

    public static int Access_Video() {
        return Access().video;
    }

    public static bool Access_CanInput() {
        // Input is allowed only once the remaining video count is 0 or less.
        return Access().video < 1;
    }

    public static void Access_WatchSucceed() {
        // Each watched video takes one off the count, which never goes below 0.
        if (Access().video > 0) {
            Access().video -= 1;
        }

        // GroupType.Count is passed because this change belongs to no single chat group.
        ChatSaveHelper.Save(GroupType.Count);
    }

    static void Clean_System_Init() {
        int capacity = ConstantsInfoStatic.ChatMessageCapacity;
        List<ChatSaveSys> datas = System().data;
        int count = datas.Count;
        // Keeps only the newest records: 120 records with a capacity of 100 keep records 20 to
        // 119.
        if (count > capacity) {
            int remove = count - capacity;
            System().data = datas.GetRange(remove, capacity);
        }
    }

    static void Clean_Family_Init() {
        Clean_CommonChat_Init(Family().chat);
    }

    static void Clean_World_Init() {
        Clean_CommonChat_Init(World());
    }

    /// <summary>
    /// Keeps the newest capacity entries and renumbers everything that points into them. Example
    /// with capacity 3: chats [-5, 0, -7, 1, 2] drops 2 entries and becomes [-7, 1, 2]. The pool
    /// then keeps the old entries 1 and 2, chats becomes [-7, 0, 1], lastIndex 4 becomes 2, and
    /// getted [1, 3] becomes [1].
    /// </summary>
    static void Clean_CommonChat_Init(ChatSaveChat chat) {
        int capacity = ConstantsInfoStatic.ChatMessageCapacity;
        int count = chat.chats.Count;
        if (count > capacity) {
            int remove = count - capacity;
            chat.chats = chat.chats.GetRange(remove, capacity);
            // A read position inside the removed part resets to -1.
            if (chat.lastIndex >= remove) {
                chat.lastIndex -= remove;
            }
            else {
                chat.lastIndex = -1;
            }

            // The new pool holds only the entries still referenced, in chat order, and each
            // non-negative id is rewritten to its new index.
            List<ChatSaveMsg> pool = new List<ChatSaveMsg>();
            int index = 0;
            for (int i = 0; i < chat.chats.Count; i++) {
                int id = chat.chats[i];
                if (id >= 0) {
                    pool.Add(chat.pool[id]);
                    chat.chats[i] = index++;
                }
            }

            chat.pool = pool;
            List<int> getted = new List<int>();
            // Collected positions are shifted down by the removed count, and those that fell off
            // are dropped.
            for (int i = 0; i < chat.getted.Count; i++) {
                int id = chat.getted[i];
                if (id >= remove) {
                    getted.Add(id - remove);
                }
            }

            chat.getted = getted;
        }
    }
}
