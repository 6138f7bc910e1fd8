/*
 * Tests of the chat: ChatTests plays whole chat jobs through PlayerRun and asserts on the screen
 * dumps, with lines such as path  text "…" or path  loader tex:…. Screens splits the output into
 * one dump per "screen" command, in order. game.Save seeds a saved key before play, and game.Saved
 * reads it back as JSON. ChatRuleTests calls the helpers under those jobs directly on shared
 * singletons. It builds the tables and groups once in its static constructor, and gives each test
 * a fresh ChatSaveData and its own data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The chat jobs played through the player after the tutorial.</summary>
    public class ChatTests
    {
        [Fact]
        public void messages_lists_the_groups_with_heads_last_message_unread_marks_and_family_countdown_and_opens_one()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // The three dumps are the group list, group 2 opened, and the list again after going
            // back.
            var screens = PlayerRun.Screens(game.Play("wait 6", "screen", "click ChatMain/group/2", "wait 1", "screen",
                "click ChatUI/Title/btn_back", "wait 1", "screen"));

            Assert.Contains("ChatMain/group/0/group  text \"成语小课堂\"", screens[0]);
            Assert.Contains("ChatMain/group/0/head/head  loader tex:2", screens[0]);
            Assert.Contains("ChatMain/group/1/group  text \"世界频道\"", screens[0]);
            Assert.Contains("ChatMain/group/2/group  text \"福利官的家族\"", screens[0]);
            Assert.Contains("ChatMain/group/2/head/h1  loader tex:5", screens[0]);
            // The red mark's title holds the unread count of the family group.
            Assert.Contains("ChatMain/group/2/red/title  text \"2\"", screens[0]);
            // The countdown is matched only as two digits per field, because its value depends on
            // the clock.
            Assert.Matches("ChatMain/group/2/counting  text \"百元红包:\\d\\d:\\d\\d:\\d\\d\"", screens[0]);
            Assert.Contains("福利官:[/color][color=#ff0000][红包]", screens[0]);
            Assert.DoesNotContain("系统消息", screens[0]);
            Assert.Contains("ChatUI/Title/title  text \"福利官的家族\"", screens[1]);
            Assert.Contains("ChatUI/TalkField/list/1/Hongbao/text2  text \"福利红包\"", screens[1]);
            Assert.DoesNotContain("ChatUI", screens[2]);
            // Opening the family chat and going back removes its red mark, so reading the group
            // clears its unread count.
            Assert.DoesNotContain("ChatMain/group/2/red", screens[2]);
        }

        [Fact]
        public void after_the_tutorial_the_main_chat_goes_on_with_its_script_and_its_red_packet_opens()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // The wait of 8 gives the main chat time to play its script up to the packet in row 3.
            var screens = PlayerRun.Screens(game.Play("wait 6", "click ChatMain/group/0", "wait 8", "screen",
                "click ChatUI/TalkField/list/3/Hongbao/click", "wait 1", "screen",
                "click GuoguanhongbaoUI/com/btn_open", "wait 3", "screen",
                "click GongxiHuodeUI/com/Btn_lingqu", "wait 8", "screen"));

            Assert.Contains("list/1/Text/text  text \"林老师好！我想多学些成语。\"", screens[0]);
            Assert.Contains("list/1/name  text \"成语高材生\"", screens[0]);
            Assert.Contains("list/3/Hongbao/text2  text \"新人红包\"", screens[0]);
            Assert.Contains("GuoguanhongbaoUI/com/title_text  text \"林老师的红包\"", screens[1]);
            Assert.Matches("GongxiHuodeUI/com/Text_sl  text \"0\\.\\d+元\"", screens[2]);
            Assert.Contains("list/3/Hongbao/text2  text \"已领取\"", screens[3]);
            Assert.Contains("list/6/Link/desc  text \"这几个成语怎么填？\"", screens[3]);
            // After the packet is claimed, the script moves on and the saved main chat reaches id
            // 7.
            Assert.Equal(7, (int)game.Saved("ChatSaveData")["main"]["id"]);
        }

        [Fact]
        public void a_help_link_opens_its_chat_level_and_winning_it_moves_the_chat_to_the_next_level()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // The seeded main chat stands at id 7 on level 1, so the help link in row 6 is already
            // shown when the group opens.
            game.Save("ChatSaveData", "{\"main\":{\"id\":7,\"level\":1,\"getted\":false}}");
            // Three hint clicks are used to finish the level, which brings up Tanc_Over.
            string output = game.Play("wait 6", "click ChatMain/group/0", "wait 1",
                "click ChatUI/TalkField/list/6/Link/click", "wait 4", "screen",
                "click GameUI/Btn_tip", "wait 1", "click GameUI/Btn_tip", "wait 1", "click GameUI/Btn_tip", "wait 4", "screen",
                "click Tanc_Over/Btn_home", "wait 8", "screen");
            var screens = PlayerRun.Screens(output);

            Assert.StartsWith("GameUI", screens[0]);
            Assert.Contains("GameUI/topicMap/20/item/word  text \"温\"", screens[0]);
            Assert.Contains("Tanc_Over/list_chengyu/1/title  text \"知足常乐\"", screens[1]);
            Assert.Contains("ChatUI/Title/title  text \"成语小课堂\"", screens[2]);
            Assert.Contains("list/7/Emoji  loader tex:emoji_3", screens[2]);
            Assert.Contains("list/9/Hongbao/text2  text \"学霸红包\"", screens[2]);
            // Winning raises the saved chat level from 1 to 2, and the finish is also reported to
            // Umeng.
            Assert.Equal(2, (int)game.Saved("ChatSaveData")["main"]["level"]);
            Assert.Contains("[sdk] bxUmeng.finishLevel task_1", output);
        }

        [Fact]
        public void world_and_family_red_packets_open_through_the_server_titled_with_their_sender()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // Negative entries in chats name table rows, here rows 16 and 19, as the trimming test
            // below shows. lastIndex -1 leaves both unread.
            game.Save("ChatSaveData", "{\"world\":{\"timestamp\":1,\"lastIndex\":-1,\"chats\":[-16,-19]}}");
            var screens = PlayerRun.Screens(game.Play("wait 6", "click ChatMain/group/1", "wait 0.5",
                "click ChatUI/TalkField/list/1/Hongbao/click", "wait 1", "screen",
                "click GuoguanhongbaoUI/com/btn_open", "wait 3", "screen",
                "click GongxiHuodeUI/com/Btn_lingqu", "click ChatUI/Title/btn_back", "wait 1", "click ChatMain/group/2", "wait 1",
                "click ChatUI/TalkField/list/1/Hongbao/click", "wait 1", "screen",
                "click GuoguanhongbaoUI/com/btn_open", "wait 3", "screen"));

            Assert.Contains("GuoguanhongbaoUI/com/title_text  text \"小红的红包\"", screens[0]);
            Assert.Matches("GongxiHuodeUI/com/Text_sl  text \"0\\.\\d+元\"", screens[1]);
            Assert.Contains("list/1/Hongbao/text2  text \"已领取\"", screens[1]);
            Assert.Contains("GuoguanhongbaoUI/com/title_text  text \"福利官的红包\"", screens[2]);
            Assert.Matches("GongxiHuodeUI/com/Text_sl  text \"0\\.\\d+元\"", screens[3]);
            Assert.Contains("list/1/Hongbao/text2  text \"已领取\"", screens[3]);
            JsonNode saved = game.Saved("ChatSaveData");
            // getted holds positions in the chat list, so [1] marks the second message, the packet
            // that was claimed.
            Assert.Equal("[1]", saved["world"]["getted"].ToJsonString());
            Assert.Equal("[1]", saved["mine"]["chat"]["getted"].ToJsonString());
        }

        [Fact]
        public void family_welfare_packets_and_world_messages_arrive_on_their_own()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // "--speed 1000" runs game time fast, so "wait 601" covers enough time for many world
            // messages and new welfare packets.
            var screens = PlayerRun.Screens(game.Play(new[] { "--speed", "1000" },
                "wait 6", "screen", "wait 601", "screen", "click ChatMain/group/2", "wait 1", "screen"));

            int Unread(string screen) => int.Parse(Regex.Match(screen, "ChatMain/group/1/red/title  text \"(\\d+)\"").Groups[1].Value);
            // More than 50 new world messages must arrive during the long wait.
            Assert.True(Unread(screens[1]) > Unread(screens[0]) + 50);
            Assert.Contains("ChatMain/group/2/red/title  text \"3\"", screens[1]);
            Assert.Contains("list/1/Hongbao/text2  text \"福利红包\"", screens[2]);
            Assert.Contains("list/2/Hongbao/text2  text \"福利红包\"", screens[2]);
        }

        [Fact]
        public void world_refuses_text_until_enough_videos_while_family_takes_text_and_emoji()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // With one video still owed, World refuses text, and the tip names exactly one more
            // video.
            game.Save("ChatSaveData", "{\"access\":{\"video\":1}}");
            var screens = PlayerRun.Screens(game.Play("wait 6", "click ChatMain/group/1", "wait 1",
                "type ChatUI/InputField/edit/input 大家好", "click ChatUI/InputField/edit/send2", "wait 0.5", "screen",
                "click ChatUI/Title/btn_back", "wait 1", "click ChatMain/group/2", "wait 1",
                "type ChatUI/InputField/edit/input 我来了", "click ChatUI/InputField/edit/send2", "wait 0.5",
                "click ChatUI/InputField/edit/emoji", "click ChatUI/InputField/emoji/list/1", "wait 0.5", "screen",
                "click ChatUI/TalkField/list/1/Hongbao/click", "wait 1", "click GuoguanhongbaoUI/com/btn_open", "wait 3",
                "click GongxiHuodeUI/com/Btn_lingqu", "click ChatUI/Title/btn_back", "wait 1", "click ChatMain/group/1", "wait 1",
                "type ChatUI/InputField/edit/input 大家好", "click ChatUI/InputField/edit/send2", "wait 0.5", "screen"));

            // The text must be refused, not posted: the tip appears and the greeting is absent.
            Assert.Contains("AutoCloseTipUI/text  text \"您的账号不够活跃，再观看1次视频可以发言。\"", screens[0]);
            Assert.DoesNotContain("大家好", screens[0]);
            Assert.Contains("list/2/name  text \"成语高材生\"", screens[1]);
            Assert.Contains("list/2/Text/text  text \"我来了\"", screens[1]);
            Assert.Contains("list/3/Emoji  loader tex:emoji_2", screens[1]);
            // Claiming the family packet watched a video, which settles the count, so the same
            // text now posts in World with no tip.
            Assert.Contains("Text/text  text \"大家好\"", screens[2]);
            Assert.DoesNotContain("AutoCloseTipUI", screens[2]);
        }

        [Fact]
        public void the_rules_and_family_details_windows_open_from_the_group_title_and_close()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            var screens = PlayerRun.Screens(game.Play("wait 6", "click ChatMain/group/2", "wait 1",
                "click ChatUI/Title/btn_menu", "wait 1", "screen", "click ChatFamily/btn_back", "wait 1",
                "click ChatUI/Title/btn_warn1", "wait 1", "screen", "click ChatRegulation/btn_back", "wait 1", "screen"));

            // The title shows level 1 and a count of 1 out of 20.
            Assert.Contains("ChatFamily/title  text \"家族详情Lv.1(1/20)\"", screens[0]);
            Assert.Contains("ChatFamily/list/0/title  text \"福利官\"", screens[0]);
            Assert.Contains("ChatFamily/f_name/name  text \"福利官的家族\"", screens[0]);
            Assert.Contains("ChatRegulation/btn_back", screens[1]);
            Assert.DoesNotContain("ChatFamily", screens[1]);
            Assert.DoesNotContain("ChatRegulation", screens[2]);
            Assert.Contains("ChatUI/Title/title  text \"福利官的家族\"", screens[2]);
        }
    }

    /// <summary>
    /// The chat rules the jobs rest on, called directly: saved chats and their trimming, unread marks,
    /// the video gate of World, and the tables, notifications, times, picks and pools under them. Each test starts from the built tables, an empty saved chat and a data
    /// folder of its own.
    /// </summary>
    [Collection("Game statics")]
    public class ChatRuleTests : IDisposable
    {
        /// <summary>
        /// Binding flags for reaching the private fields of the singletons by reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The tables are read once from the Resources prototype asset and reused by every test.
        /// </summary>
        static readonly PropertyData Tables = BXExcelUtil.DeserializeClass<PropertyData>(((TextAsset)Resources.Load("Data/Prototype/prototype")).bytes);
        /// <summary>
        /// A capacity of 4 is what the trimming test below depends on, and the world gate asks for
        /// 2 videos.
        /// </summary>
        static readonly ConstantsInfoStatic Constants = new ConstantsInfoStatic { chatAccessVideo = 2, chatMessageCapacity = 4 };
        readonly string data = Host.PersistentDataPath;

        /// <summary>
        /// Runs once per test class. Besides loading the tables and constants, it fills
        /// ChatManager's private group list with five groups from GroupPoAt(0..4), so GetGroup
        /// works without Init.
        /// </summary>
        static ChatRuleTests()
        {
            PropertyManager.Instance().propertyData = Tables;
            Constants.Init();
            ChatConfigHelper.InitConfig();
            // ChatManager.Init also starts the senders, which need the online parameters: only its groups are made here.
            var groups = (List<ChatGroupDetails>)typeof(ChatManager).GetField("m_Groups", Private).GetValue(ChatManager.Instance());
            for (int i = 0; i < 5; i++) groups.Add(new ChatGroupDetails(ChatMsgHelper.GroupPoAt(i)));
        }

        /// <summary>
        /// Runs before each test. Other tests in the collection may change the shared property
        /// data, so the tables and constants are set again. A new ChatSaveData is put into the
        /// private field so no saved chat carries over.
        /// </summary>
        public ChatRuleTests()
        {
            Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "chat-rules-" + Guid.NewGuid().ToString("N"));
            PropertyManager.Instance().propertyData = Tables;
            Constants.Init();
            typeof(UserDataManager).GetField("_chatSaveData", Private).SetValue(UserDataManager.Instance(), new ChatSaveData());
        }

        /// <summary>
        /// Deletes this test's folder and restores the previous data path.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(Host.PersistentDataPath)) Directory.Delete(Host.PersistentDataPath, true);
            Host.PersistentDataPath = data;
        }

        /// <summary>
        /// Clears a shared group and resets lastIndex to -1, so a later Init rebuilds it only from
        /// the saved chat.
        /// </summary>
        static ChatGroupDetails Emptied(GroupType type)
        {
            ChatGroupDetails group = ChatManager.Instance().GetGroup(type);
            group.chats.Clear();
            group.lastIndex = -1;
            return group;
        }

        /// <summary>
        /// A text message stored in the pool, as the player's typed text is.
        /// </summary>
        static ChatSaveMsg Typed(string text) => new ChatSaveMsg { type = ChatType.Text, data = text };

        [Fact]
        public void A_world_save_past_capacity_keeps_its_newest_messages_with_their_typed_texts_claims_and_read_mark()
        {
            // chats mixes table rows (negative) with pool indexes (0 and up); getted holds
            // positions in chats.
            UserDataManager.GetChatData().world = new ChatSaveChat
            {
                lastIndex = 3,
                pool = { Typed("old"), Typed("kept"), Typed("newest") },
                chats = { -16, 0, -19, 1, -20, 2 },
                getted = { 4, 2 },
            };
            ChatGroupDetails world = Emptied(GroupType.World);
            ChatSaveHelper.World_Init();

            ChatSaveChat save = UserDataManager.GetChatData().world;
            // With six entries and capacity 4, the first two (-16 and pool 0) are dropped. The
            // remaining pool indexes 1 and 2 become 0 and 1, and "old" leaves the pool. The claims
            // at positions 4 and 2 shift to 2 and 0, and lastIndex 3 becomes 1.
            Assert.Equal(new[] { -19, 0, -20, 1 }, save.chats);
            Assert.Equal(new[] { "kept", "newest" }, save.pool.Select(p => p.data));
            Assert.Equal(new[] { 0, 2 }, save.getted);
            Assert.Equal(1, save.lastIndex);
            // Table rows 19 and 20 are packets; the pool entries come back as text.
            Assert.Equal(new[] { ChatType.Hongbao, ChatType.Text, ChatType.Hongbao, ChatType.Text }, world.chats.Select(c => c.type));
            Assert.True((world.chats[0].msg as ChatMessageHongbao).getted);
            Assert.True((world.chats[2].msg as ChatMessageHongbao).getted);
            Assert.Equal("kept", (world.chats[1].msg as ChatMessageText).text);
            Assert.Equal(ChatInputType.Input, world.chats[1].inputType);
            // Four chats with lastIndex 1 leave positions 2 and 3 unread: 2.
            Assert.Equal(2, ChatGroupHelper.Red(world));
        }

        [Fact]
        public void A_new_family_save_greets_then_keeps_the_welfare_packet_claim_and_the_players_emoji_across_a_reload()
        {
            ChatGroupDetails family = Emptied(GroupType.Family);
            ChatSaveHelper.Family_Init();
            // Before any welfare packet is sent, the last welfare time is -1.
            Assert.Equal(-1, ChatSaveHelper.Family_LastTimeFuli());

            // The packet lands at position 1 after the greeting; the emoji follows and is saved,
            // then position 1 is claimed.
            ChatSaveHelper.Family_SendHongbaoFuli(true);
            family.UpdateChat(new ChatMessage { inputType = ChatInputType.Input, type = ChatType.Emoji, user = ChatMsgHelper.sRole, msg = ChatMsgHelper.ChatEmojiFromInput(3) });
            ChatSaveHelper.Family_UpdateMsg(true);
            ChatSaveHelper.Family_SetGetted(1);

            // Emptying and a second Init act as a reload, so what follows comes only from the
            // save.
            family = Emptied(GroupType.Family);
            ChatSaveHelper.Family_Init();
            Assert.Equal(new[] { ChatType.Text, ChatType.Hongbao, ChatType.Emoji }, family.chats.Select(c => c.type));
            Assert.Equal(new[] { ChatMsgHelper.sFuli, ChatMsgHelper.sFuli, ChatMsgHelper.sRole }, family.chats.Select(c => c.user));
            Assert.True((family.chats[1].msg as ChatMessageHongbao).getted);
            Assert.Equal(3, (family.chats[2].msg as ChatMessageEmoji).id);
            Assert.True(ChatSaveHelper.Family_LastTimeFuli() > 0);
            // After the reload nothing is unread, and the claimed packet adds no mark.
            Assert.Equal(0, ChatGroupHelper.Red(family));
            // A family row of the master (here row 1) keeps the master as its speaker.
            Assert.Equal(ChatMsgHelper.sShifu, ChatMsgHelper.FamilyGetChatMessage(1).user);
        }

        [Fact]
        public void A_reused_head_block_and_text_row_show_their_new_group_and_text_alone()
        {
            // The packages and binders must be loaded before CreateInstance can build the chat
            // components.
            foreach (string p in new[] { "UI/AllGlobal", "UI/Chat" }) FairyGUI.UIPackage.AddPackage(p);
            FairyGUIBinders.bindAll();
            Chat.UI_HeadIcons heads = Chat.UI_HeadIcons.CreateInstance();
            // The second call has fewer heads, so the third slot must be cleared and not keep the
            // texture from the first call.
            heads.SetHeads(new List<string> { "5", "3", "4" });
            heads.SetHeads(new List<string> { "3", "4" });
            Assert.Null(heads.m_h3.texture);
            heads.SetHeads(new List<string>());
            Assert.Null(heads.m_h1.texture);

            Chat.UI_TalkItem row = Chat.UI_TalkItem.CreateInstance();
            ChatMessage Text(string text) => new ChatMessage { inputType = ChatInputType.Input, type = ChatType.Text, user = ChatMsgHelper.sRole, msg = ChatMsgHelper.ChatTextFromInput(text) };
            row.SetChat(Text("好的"), 0);
            // 32 characters force the reused row to wrap, and its background must grow past the
            // text width.
            row.SetChat(Text(string.Concat(Enumerable.Repeat("成语接龙", 8))), 0);
            Assert.True(row.m_Text.m_text.asTextField.textLines > 1);
            Assert.True(row.m_Text.m_bg.width > row.m_Text.m_text.width);
        }

        [Fact]
        public void Unread_marks_count_the_main_chats_open_packet_or_link_new_group_messages_and_unclaimed_notices()
        {
            ChatGroupDetails main = new ChatGroupDetails(ChatMsgHelper.GroupPoAt((int)GroupType.Main));
            // In the main group, row 3 alone adds nothing; the unclaimed packet of row 4 makes the
            // count 1.
            main.AddChat(ChatMsgHelper.CommonGetChatMessage(3));
            main.AddChat(ChatMsgHelper.CommonGetChatMessage(4));
            Assert.Equal(1, ChatGroupHelper.Red(main));
            (main.chats[1].msg as ChatMessageHongbao).getted = true;
            Assert.Equal(0, ChatGroupHelper.Red(main));
            // Row 7 is a link, which counts again.
            main.AddChat(ChatMsgHelper.CommonGetChatMessage(7));
            Assert.Equal(1, ChatGroupHelper.Red(main));

            ChatGroupDetails world = new ChatGroupDetails(ChatMsgHelper.GroupPoAt((int)GroupType.World));
            foreach (int id in new[] { 16, 19, 17 }) world.AddChat(ChatMsgHelper.CommonGetChatMessage(id));
            // lastIndex -1 counts all three; at 0 two remain; UpdateLatestIndex moves it to the
            // last position (2) and also writes it to the saved world chat.
            Assert.Equal(3, ChatGroupHelper.Red(world));
            world.lastIndex = 0;
            Assert.Equal(2, ChatGroupHelper.Red(world));
            ChatGroupHelper.UpdateLatestIndex(world);
            Assert.Equal(0, ChatGroupHelper.Red(world));
            Assert.Equal(2, UserDataManager.GetChatData().world.lastIndex);

            ChatGroupDetails system = new ChatGroupDetails(ChatMsgHelper.GroupPoAt((int)GroupType.System));
            system.AddChat(ChatMsgHelper.ChatMessageFromSaveData(new ChatSaveSys { type = ChatSystemType.Award }));
            system.AddChat(ChatMsgHelper.ChatMessageFromSaveData(new ChatSaveSys { type = ChatSystemType.Cash, getted = true }));
            system.AddChat(ChatMsgHelper.ChatMessageFromSaveData(new ChatSaveSys { type = ChatSystemType.Sign }));
            // The unclaimed Award and Sign notices count; the claimed Cash does not.
            Assert.Equal(2, ChatGroupHelper.Red(system));
        }

        [Fact]
        public void The_world_video_count_stops_at_zero()
        {
            // Three watches from a fresh save leave the count at 0, not below.
            for (int i = 0; i < 3; i++) ChatSaveHelper.Access_WatchSucceed();
            Assert.Equal(0, ChatSaveHelper.Access_Video());
        }

        [Fact]
        public void A_table_row_is_found_by_a_long_id_as_by_an_int_id()
        {
            // Each lookup passes a long id; the Keys are cast because the dictionaries are keyed
            // by int.
            Assert.Equal(1, PropertyManager.GetValue<HeroInfoPO>(1L).id);
            Assert.NotNull(Tables.ChatInfosPO.GetPrototypeValue<ChatMsgPO>((long)Tables.ChatInfosPO.ChatMsgPODic.Keys.First()));
            Assert.NotNull(Tables.LevelInfosPO.GetPrototypeValue<LevelInfoPO>((long)Tables.LevelInfosPO.LevelInfoPODic.Keys.First()));
            Assert.NotNull(Tables.ResourceInfosPO.GetPrototypeValue<ResPrefabInfoPO>(101L));
            Assert.NotNull(Tables.UIWindowInfoPO.GetPrototypeValue<UIWindowPO>((long)Tables.UIWindowInfoPO.UIWindowPODic.Keys.First()));
        }

        [Fact]
        public void A_prefab_that_cannot_be_loaded_is_left_out_of_the_pools_and_spawns_as_null()
        {
            // A row whose prefab cannot load is added to the shared table and removed in finally,
            // so other tests never see it.
            Tables.ResourceInfosPO.ResPrefabInfoPODic[9001] = new ResPrefabInfoPO { id = 9001, path = "Prefab/", prefabName = "none", pooltype = (int)PoolType.other };
            try
            {
                ResourceManagerCenter.GetInstance().Init(ResourceLoaderType.TypeResources);
                // Running the Create enumerator to its end builds the pools synchronously.
                for (var create = GamePoolManager.Instance().Create(); create.MoveNext();) { }
                GamePoolManager.Instance().AddPoolObjcet(PoolType.effect, 9001);
                bool called = false;
                Transform spawned = null;
                // The callback must still run, with null, so callers waiting on it are not left
                // hanging.
                GamePoolManager.Instance().SpawnAsync(9001, form => { called = true; spawned = form; });
                for (int i = 0; i < 10; i++) Host.Step(0.1f);
                Assert.True(called);
                Assert.Null(spawned);
            }
            finally
            {
                Tables.ResourceInfosPO.ResPrefabInfoPODic.Remove(9001);
            }
        }

        [Fact]
        public void A_notification_reaches_each_handler_once_and_none_after_its_observer_is_removed()
        {
            // A fresh center keeps these observers away from the game's own notifications.
            NotificationCenter center = new NotificationCenter();
            object chat = new object(), other = new object();
            List<string> got = new List<string>();
            center.AddObserver(chat, n => got.Add("chat"), "CHAT_UPDATE_MESSAGE");
            // A second handler for the same observer and name never runs: only "chat" is recorded.
            center.AddObserver(chat, n => got.Add("chat again"), "CHAT_UPDATE_MESSAGE");
            center.PostNotification("CHAT_UPDATE_MESSAGE");
            center.RemoveObserver(chat);
            center.PostNotification("CHAT_UPDATE_MESSAGE");
            Assert.Equal(new[] { "chat" }, got);

            // A handler that removes its own observer while the post is dispatched.
            got.Clear();
            // Removing itself during dispatch must not stop the other observer registered for the
            // same post.
            center.AddObserver(chat, n => { got.Add("chat"); center.RemoveObserver(chat); }, "CHAT_UPDATE_MESSAGE");
            center.AddObserver(other, n => got.Add("other"), "CHAT_UPDATE_MESSAGE");
            center.PostNotification("CHAT_UPDATE_MESSAGE");
            Assert.Equal(new[] { "chat", "other" }, got);
        }

        [Fact]
        public void A_message_time_is_shown_in_the_zone_offset_of_its_own_date()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
                // Clearing the cached data makes .NET read TZ again, so the local zone becomes
                // Berlin.
                TimeZoneInfo.ClearCachedData();
                // 09:46:40 UTC on 3 July 2024 is 11:46:40 summer time in Berlin.
                Assert.Equal("2024-07-03 11:46:40", TimeUtil.UnixTimeYYYYMMDDHHMMSS(1720000000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void Picks_without_repeat_never_return_an_index_twice()
        {
            // A fixed seed makes the 1000 draws the same on every run. Each draw picks 3 of 3
            // indexes, so sorted they must be exactly 0, 1 and 2.
            UnityEngine.Random.InitState(1);
            for (int i = 0; i < 1000; i++)
                Assert.Equal(new[] { 0, 1, 2 }, RandomMgr.GetByPros(new[] { 1f, 1f, 1f }, 3).OrderBy(x => x));
        }
    }
}
