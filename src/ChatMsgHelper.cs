/*
 * Static helpers that turn chat config rows (ChatMsgPO, ChatUserPO, emoji rows) and saved records
 * (ChatSaveMsg, ChatSaveSys) into ChatMessage objects and back, and work out display text, heads
 * and reward figures for them. Messages built from the table carry their row id and
 * ChatInputType.Table. Player-typed messages carry ChatInputType.Input and are rebuilt from
 * ChatSaveMsg strings in the format that each type's ToSaveData method writes. Speaker ids are
 * compared with the static sRole, sShifu and sFuli values. The player's name and head come from
 * the red-packet manager's user when it has one. MainNextMessage drives the main chat by posting
 * the next table row and then saving.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class ChatMsgHelper {
    /// <summary>
    /// Fallback name used when the account has no username; GetChatText and GetName use it directly
    /// for every message.
    /// </summary>
    public static string sNickName = "成语高材生";
    /// <summary>
    /// Head key passed to Global.GetNTextureHead for the player; UserPoHead returns it whenever the
    /// id equals sRole.
    /// </summary>
    public static string sNickHead = "1";
    public static string sCityName = "北京";
    /// <summary>
    /// Speaker ids compared against ChatMsgPO.user and ChatMessage.user; CommonGetChatMessage also
    /// uses sFuli in place of a configured user of 0.
    /// </summary>
    public static int sRole = 1;
    public static int sShifu = 2;
    public static int sFuli = 5;

    public static bool IsRole(int usr) {
        return usr == sRole;
    }

    public static string URL(string path) {
        return UIPackage.GetItemURL("Chat", path);
    }

    /// <summary>
    /// Returns the account username only when the manager instance tests true and has a user with a
    /// non-null, non-empty username; otherwise it returns sNickName.
    /// </summary>
    static string GetWechatNickName() {
        if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.username != null && !TeldanexRedPacketManager.Instance.User.username.Equals("")) {
            return TeldanexRedPacketManager.Instance.User.username;
        }

        return sNickName;
    }

    /// <summary>
    /// Same checks as GetWechatNickName, but for headimgurl; the empty string it returns otherwise
    /// is what LoadWechatHead treats as having no remote head.
    /// </summary>
    static string GetWechatHead() {
        if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.headimgurl != null && !TeldanexRedPacketManager.Instance.User.headimgurl.Equals("")) {
            return TeldanexRedPacketManager.Instance.User.headimgurl;
        }

        return "";
    }

    /// <summary>
    /// Downloaded player head shared by all calls; once it is set, LoadWechatHead shows it instead
    /// of downloading again.
    /// </summary>
    static Texture2D texture = null;

    /// <summary>
    /// Non-player ids, and a player without a remote head URL, get the local head texture at once.
    /// Otherwise, while no texture is cached, a download starts on the shared coroutine runner. A
    /// failed download falls back to the local head through the callback. Calls made after a
    /// successful download reuse the cached texture scaled to fit.
    /// </summary>
    public static void LoadWechatHead(int user, GLoader loader) {
        UserPoAt(user);
        if (!IsRole(user)) {
            loader.texture = Global.GetNTextureHead(UserPoHead(user));
            return;
        }

        if (GetWechatHead().Equals("")) {
            loader.texture = Global.GetNTextureHead(UserPoHead(user));
            return;
        }

        if (texture == null) {
            SingleMonoBase<CoroutineManger>.GetInstance()
                .StartCoroutine(headLoadRes(GetWechatHead(), loader, () => { loader.texture = Global.GetNTextureHead(UserPoHead(user)); }));
        }
        else {
            loader.texture = new NTexture(texture);
            loader.fill = FillType.Scale;
        }
    }

    /// <summary>
    /// Waits for the request to finish. On a network or HTTP error it logs the error and invokes
    /// the fallback. On success it stores the texture in the shared field before showing it, so
    /// later LoadWechatHead calls skip the download.
    /// </summary>
    static IEnumerator headLoadRes(string url, GLoader loader, System.Action error) {
        using (UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequestTexture.GetTexture(url)) {
            //拿到对应的资源
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError || uwr.isHttpError) {
                Debug.Log(uwr.error);
                error.Invoke();
            }
            else {
                texture = UnityEngine.Networking.DownloadHandlerTexture.GetContent(uwr);
                loader.texture = new NTexture(texture);
                loader.fill = FillType.Scale;
            }
        }
    }

    /**保存信息，便于下次读取还原
     */

    public static ChatSaveMsg GetChatSaveMsg(ChatMessage chat) {
        // Dispatches to the encoder for each type. Image and System have no case here, so they
        // reach the error log and return an empty ChatSaveMsg.
        switch (chat.type) {
            case ChatType.Text: return ChatTextToSaveData(chat.msg as ChatMessageText);
            case ChatType.Emoji: return ChatEmojiToSaveData(chat.msg as ChatMessageEmoji);
            case ChatType.Hongbao: return ChatHongbaoToSaveData(chat.msg as ChatMessageHongbao);
            case ChatType.Link: return ChatLinkToSaveData(chat.msg as ChatMessageLink);
        }

        Debug.LogError("输入类型未完全覆盖");
        return new ChatSaveMsg();
    }

    /**ChatMessage的get函数
     */

    public static ChatMsgPO GetPO(ChatMessage chat) {
        return MsgPoAt(chat.id);
    }

    /// <summary>
    /// Table messages show the configured speaker's name, which is the account name for sRole;
    /// input messages always show sNickName.
    /// </summary>
    public static string GetName(ChatMessage chat) {
        if (chat.inputType == ChatInputType.Table) {
            return UserPoName(chat.user);
        }

        return sNickName;
    }

    /**很多地方需要调用
     */

    public static NTexture GetHeadTexture(int user) {
        return Global.GetNTextureHead(UserPoHead(user));
    }

    public static bool IsRole(ChatMessage chat) {
        return chat.user == sRole;
    }

    /**文字
     */

    public static ChatMessageText ChatTextFromTable(ChatMsgPO po) {
        return ChatText(po.title);
    }

    public static string GetChatText(ChatMessageText msg) {
        // Every "X" in the stored text becomes sNickName at display time.
        return msg.text.Replace("X", sNickName);
    }

    public static string GetChatTextTitle(ChatMessageText msg) {
        string chatText = GetChatText(msg);
        // Keeps at most the first 20 characters: a 25-character text keeps characters 0 to 19, and
        // a 12-character text is returned whole.
        return chatText.Length <= 20 ? chatText : chatText.Substring(0, 20);
    }

    //save
    public static ChatMessageText ChatTextFromSaveData(ChatSaveMsg data) {
        return ChatText(data.data);
    }

    public static ChatSaveMsg ChatTextToSaveData(ChatMessageText msg) {
        // Stores the raw text from before the X replacement, so the replacement runs again after
        // loading.
        return new ChatSaveMsg {type = ChatType.Text, data = msg.text};
    }

    //input
    public static ChatMessageText ChatTextFromInput(string title) {
        return ChatText(title);
    }

    //create
    static ChatMessageText ChatText(string text) {
        return new ChatMessageText {text = text};
    }

    //图片

    //po
    public static ChatMessageImage ChatImageFromTable(ChatMsgPO po) {
        return ChatImage(po.image);
    }

    //create
    static ChatMessageImage ChatImage(string image) {
        return new ChatMessageImage {image = image};
    }

    /**表情
     */

    //po
    public static ChatMessageEmoji ChatEmojiFromTable(ChatMsgPO po) {
        // The emoji id is kept in the row's image column as a decimal string; int.Parse throws if
        // that column is not a number.
        return ChatEmoji(int.Parse(po.image));
    }

    //save
    public static ChatMessageEmoji ChatEmojiFromSaveData(ChatSaveMsg data) {
        return ChatEmoji(int.Parse(data.data));
    }

    public static ChatSaveMsg ChatEmojiToSaveData(ChatMessageEmoji msg) {
        // The emoji id is saved as its decimal string, which ChatEmojiFromSaveData parses back.
        return new ChatSaveMsg {type = ChatType.Emoji, data = msg.id.ToString()};
    }

    //input
    public static ChatMessageEmoji ChatEmojiFromInput(int id) {
        return ChatEmoji(id);
    }

    //create
    static ChatMessageEmoji ChatEmoji(int id) {
        return new ChatMessageEmoji {id = id};
    }

    /**红包
     */

    //po
    public static ChatMessageHongbao ChatHongbaoFromTable(ChatMsgPO po) {
        return ChatHongbao(po);
    }

    //save
    public static ChatMessageHongbao ChatHongbaoFromSaveData(ChatSaveMsg data) {
        // Decodes the id*10+flag value written by ChatHongbaoToSaveData: "1231" gives id 123 and
        // flag 1. Any last digit other than 1 reads as not collected.
        int full = int.Parse(data.data);
        int id = full / 10;
        int getted = full - id * 10;
        // Title and subtitle are read from the config row again, so only the id and the flag
        // travel in the save.
        ChatMessageHongbao hongbao = ChatHongbao(MsgPoAt(id));
        hongbao.getted = getted == 1;
        return hongbao;
    }

    public static ChatSaveMsg ChatHongbaoToSaveData(ChatMessageHongbao msg) {
        // Packs the row id and the collected flag into one number: id 123 collected becomes
        // "1231", and not collected becomes "1230".
        return new ChatSaveMsg {type = ChatType.Hongbao, data = (msg.id * 10 + (msg.getted ? 1 : 0)).ToString()};
    }

    //input
    public static ChatMessageHongbao ChatHongbaoFromInput(int id) {
        return ChatHongbao(MsgPoAt(id));
    }

    //create
    static ChatMessageHongbao ChatHongbao(ChatMsgPO po) {
        return new ChatMessageHongbao {title = po.title, subTitle = po.subTitle, id = po.id};
    }

    /**链接
     */

    //po
    public static ChatMessageLink ChatLinkFromTable(ChatMsgPO po) {
        return ChatLink(po);
    }

    public static NTexture GetChatLinkHeadNTexture(ChatMessageLink msg) {
        return Global.GetNTextureHead(UserPoHead(msg.user));
    }

    //save
    public static ChatMessageLink ChatLinkFromSaveData(ChatSaveMsg data) {
        // Same id*10+flag scheme as ChatHongbaoFromSaveData, e.g. "560" gives id 56, not
        // collected.
        int full = int.Parse(data.data);
        int id = full / 10;
        int getted = full - id * 10;
        ChatMessageLink link = ChatLink(MsgPoAt(id));
        link.getted = getted == 1;
        return link;
    }

    public static ChatSaveMsg ChatLinkToSaveData(ChatMessageLink msg) {
        return new ChatSaveMsg {type = ChatType.Link, data = (msg.id * 10 + (msg.getted ? 1 : 0)).ToString()};
    }

    //create
    static ChatMessageLink ChatLink(ChatMsgPO po) {
        return new ChatMessageLink {id = po.id, title = po.title, subTitle = po.subTitle, image = po.image, user = po.user};
    }

    /**系统
     */

    //save
    public static ChatMessage ChatMessageFromSaveData(ChatSaveSys data) {
        return new ChatMessage {type = ChatType.System, msg = ChatSystemFromSaveData(data)};
    }

    static ChatMessageSystem ChatSystemFromSaveData(ChatSaveSys data) {
        // Title, subtitle and center text come from the config row for the system type; only unit,
        // timestamp, collected flag and money come from the save.
        ChatMsgPO po = ChatConfigHelper.SystemGetPo(data.type);
        return new ChatMessageSystem {
            type = data.type,
            title = po.title,
            subTitle = po.subTitle,
            unit = data.unit,
            timestamp = data.timestamp,
            getted = data.getted,
            centerText = po.image,
            money = data.money,
        };
    }

    /// <summary>
    /// Sign messages count units directly. Other types scale the unit: with Unit 5 and Base 10,
    /// unit 2 gives 2*5+10 = 20.
    /// </summary>
    public static int ChatSystemGetCount(ChatMessageSystem msg) {
        if (msg.type == ChatSystemType.Sign) {
            return msg.unit;
        }

        return msg.unit * ChatConfigHelper.System_Online_Time_Unit + ChatConfigHelper.System_Online_Time_Base;
    }

    public static string ChatSystemGetGold(ChatMessageSystem msg, bool next = false) {
        // Cash shows the money with two decimals followed by the format string's literal suffix.
        if (msg.type == ChatSystemType.Cash) {
            return msg.money.ToString("0.00元");
        }

        int add = ChatConfigHelper.System_Sign_Award_Add;
        // Equals Base + (unit-1)*add. With Base 100 and add 10, unit 1 gives 100 and unit 3 gives
        // 120; next adds one more step, giving the reward for the following unit.
        int gold = ChatConfigHelper.System_Sign_Award_Base - add + msg.unit * add;
        if (next) {
            gold += add;
        }

        return gold.ToString();
    }

    /// <summary>
    /// Returns a fixed label for Sign, Award and Cash, and an empty string for any other type.
    /// </summary>
    public static string ChatSystemGetType(ChatMessageSystem msg) {
        switch (msg.type) {
            case ChatSystemType.Sign: return "签到";
            case ChatSystemType.Award: return "在线奖励";
            case ChatSystemType.Cash: return "提现";
        }

        return "";
    }

    public static float ChatSystemTimeCount(int unit) {
        // Same formula as the non-sign branch of ChatSystemGetCount, multiplied by 60 as a float.
        return (ChatConfigHelper.System_Online_Time_Base + unit * ChatConfigHelper.System_Online_Time_Unit) * 60.0f;
    }

    //message
    public static string ChatSystemTitle(ChatMessageSystem msg) {
        int count = ChatSystemGetCount(msg);
        return msg.title.Replace("X", count.ToString());
    }

    /// <summary>
    /// Cash returns the subtitle unchanged. Award first puts the count in place of X. Both Sign and
    /// Award then replace G with the reward for the next unit, not the current one.
    /// </summary>
    public static string ChatSystemSubTitle(ChatMessageSystem msg) {
        if (msg.type == ChatSystemType.Cash) {
            return msg.subTitle;
        }

        string time = msg.subTitle;
        if (msg.type == ChatSystemType.Award) {
            int count = ChatSystemGetCount(msg);
            time = msg.subTitle.Replace("X", count.ToString());
        }

        string gold = ChatSystemGetGold(msg, true);
        return time.Replace("G", gold);
    }

    public static string ChatSystemCenter(ChatMessageSystem msg) {
        return msg.centerText;
    }

    public static void MainNextMessage(int id) {
        // Does nothing, not even saving, when no chat group is currently open.
        ChatGroupDetails groupDetails = SingleBase<ChatManager>.Instance().CurrentDetails;
        if (groupDetails == null) {
            return;
        }

        // Only ids from Main_Left up to, but not including, Main_Right advance, so the highest id
        // posted is Main_Right; outside that range the method only saves.
        if (id >= ChatConfigHelper.Main_Left && id < ChatConfigHelper.Main_Right) {
            id++;
            ChatMessage chat = CommonGetChatMessage(id);
            // Player lines of text or emoji go to ChatInputHelper.InputMessage instead of being
            // posted, and the saved main id is not advanced for them here.
            if (IsRole(chat) && (chat.type == ChatType.Emoji || chat.type == ChatType.Text)) {
                ChatInputHelper.InputMessage(chat);
            }
            else {
                // Other messages are posted at once and stored as the saved main id, which also
                // clears the collected flag; red packets and links then trigger their tutorial
                // step.
                groupDetails.UpdateChat(chat);
                ChatSaveHelper.Main_SetId(id);
                if (chat.type == ChatType.Hongbao) {
                    TutorialUtils.Tutorial_SendHongbao();
                }
                else if (chat.type == ChatType.Link) {
                    TutorialUtils.Tutorial_SendLink();
                }
            }
        }

        // Save also calls ChatInputHelper.UpdateMessage for the current group's type.
        ChatSaveHelper.Save(groupDetails.type);
    }

    public static ChatMessage FamilyGetChatMessage(int id) {
        ChatMessage chat = CommonGetChatMessage(id);
        ChatMsgPO po = MsgPoAt(id);
        // The welfare user and the Shifu user keep their own names and heads; every other speaker
        // shows as the player.
        if (po.user == sFuli) {
            chat.user = sFuli;
        }
        else if (po.user == sShifu) {
            chat.user = sShifu;
        }
        else {
            chat.user = sRole;
        }

        return chat;
    }

    /// <summary>
    /// Builds a table message from the config row with this id. The row's type number is cast
    /// straight to ChatType, and types without a case, such as System, leave msg null.
    /// </summary>
    public static ChatMessage CommonGetChatMessage(int id) {
        ChatMessage chat = new ChatMessage();
        chat.id = id;
        chat.inputType = ChatInputType.Table;
        ChatMsgPO po = MsgPoAt(id);
        chat.type = (ChatType) po.type;
        chat.user = po.user;
        // A configured user of 0 is logged and then shown as the sFuli speaker.
        if (chat.user == 0) {
            Debug.LogError("用户id为0，检查配置");
            chat.user = sFuli;
        }

        switch (chat.type) {
            case ChatType.Text:
                chat.msg = ChatTextFromTable(po);
                break;
            case ChatType.Hongbao:
                chat.msg = ChatHongbaoFromTable(po);
                break;
            case ChatType.Emoji:
                chat.msg = ChatEmojiFromTable(po);
                break;
            case ChatType.Link:
                chat.msg = ChatLinkFromTable(po);
                break;
            case ChatType.Image:
                chat.msg = ChatImageFromTable(po);
                break;
        }

        return chat;
    }

    /// <summary>
    /// Rebuilds a player-typed message as spoken by sRole; id is the pool index it was saved under.
    /// Only Text, Hongbao and Emoji get a payload; other types leave msg unset.
    /// </summary>
    public static ChatMessage CommonGetChatMessageInput(ChatSaveMsg data, int id) {
        ChatMessage chat = new ChatMessage();
        chat.id = id;
        chat.inputType = ChatInputType.Input;
        chat.user = sRole;
        chat.type = data.type;
        switch (data.type) {
            case ChatType.Text:
                chat.msg = ChatTextFromSaveData(data);
                break;
            case ChatType.Hongbao:
                chat.msg = ChatHongbaoFromSaveData(data);
                break;
            case ChatType.Emoji:
                chat.msg = ChatEmojiFromSaveData(data);
                break;
        }

        return chat;
    }

    /// <summary>
    /// Count and keyed lookup over PropertyManager's table for the given row type; all the PoCount
    /// and PoAt wrappers below go through these two methods.
    /// </summary>
    static int PoCount<T>() where T : class {
        return PropertyManager.GetDic<T>().Count;
    }

    static T PoAt<T>(int index) where T : class {
        return PropertyManager.GetValue<T>(index);
    }

    public static int ConfigPoCount() {
        return PoCount<ChatConfigPO>();
    }

    public static ChatConfigPO ConfigPoAt(int index) {
        return PoAt<ChatConfigPO>(index);
    }

    public static ChatMsgPO MsgPoAt(int index) {
        return PoAt<ChatMsgPO>(index);
    }

    public static int GroupPoCount() {
        return PoCount<ChatGroupPO>();
    }

    public static ChatGroupPO GroupPoAt(int index) {
        return PoAt<ChatGroupPO>(index);
    }

    public static ChatUserPO UserPoAt(int index) {
        return PoAt<ChatUserPO>(index);
    }

    //表情
    public static int EmojiPoCount() {
        return PoCount<ChatEmojiPO>();
    }

    public static ChatEmojiPO EmojiPoAt(int index) {
        return PoAt<ChatEmojiPO>(index);
    }

    //静态
    public static string UserPoHead(int user) {
        // The row is looked up even for the player, whose head is sNickHead rather than the row's
        // head.
        ChatUserPO po = UserPoAt(user);
        if (IsRole(user)) {
            return sNickHead;
        }

        return po.head;
    }

    /// <summary>
    /// For the player, the name comes from the account through GetWechatNickName; other users get
    /// the row's name.
    /// </summary>
    public static string UserPoName(int user) {
        ChatUserPO po = UserPoAt(user);
        if (IsRole(user)) {
            return GetWechatNickName();
        }

        return po.name;
    }

    /// <summary>
    /// Returns one head key per user, in the same order as the input list.
    /// </summary>
    public static List<string> UserPoHeads(List<int> users) {
        List<string> heads = new List<string>();
        foreach (int user in users) {
            heads.Add(UserPoHead(user));
        }

        return heads;
    }

    public static NTexture EmojiPoTexture(int id) {
        return Global.GetNTextureEmoji(EmojiPoAt(id).image);
    }

    public static string EmojiPoName(int id) {
        return EmojiPoAt(id).name;
    }
}
