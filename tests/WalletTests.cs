/*
 * Tests the level red packet and the wallet in two ways. WalletTests plays the built game through
 * PlayerRun with the servers' settings patched for each test, and checks screens, saves and the
 * logged sdk calls; its scripts are built by Steps from single commands and runs of commands.
 * WalletRulesTests runs GameServers in process on a free port, points the game's host names at it
 * through Host.HostMap, and calls the game's managers directly while stepping the host's frames by
 * hand. Money is counted in ten-thousandths of a yuan, so 5000 is the 0.5 yuan the red packet pays
 * here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Servers;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The level red packet and the wallet, played through the player.</summary>
    public class WalletTests
    {
        /// <summary>
        /// The servers' settings with a level red packet of 0.5 yuan (so one packet covers the 0.3 yuan
        /// withdrawal) and these online parameters over the stand-in's own.
        /// </summary>
        static string[] Servers(PlayerRun game, string onlineParams = "{}") =>
            game.Servers("{\"redAmount\": {\"3\": [5000, 5000]}, \"params\": " + onlineParams + "}");

        /// <summary>Commands from single ones and runs of them.</summary>
        static string[] Steps(params object[] parts) => parts.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray();

        /// <summary>From the chat screen the game starts on to the level of the save.</summary>
        static readonly string[] ToLevel = { "wait 6", "click BottomUI/btn02", "wait 1", "click HomeUI/btn_dati", "wait 4" };

        /// <summary>The level on the board solved with one bulb a blank, and on from its result.</summary>
        static string[] SolveLevel(int blanks) =>
            Steps(Enumerable.Repeat(new[] { "click GameUI/Btn_tip", "wait 1" }, blanks).SelectMany(c => c).ToArray(), "wait 3", "click jiesuan/btn_dati");

        /// <summary>
        /// The red packet window comes up after the result window's next button, and its open
        /// button leads to the amount.
        /// </summary>
        static readonly string[] OpenRedPacket = { "wait 2", "click GuoguanhongbaoUI/com/btn_open", "wait 3" };

        /// <summary>From the congratulations window over a level to Messages.</summary>
        static readonly string[] ToMessages =
            { "click GongxiHuodeUI/com/Btn_lingqu", "wait 1", "click GameUI/Btn_home", "wait 2", "click BottomUI/btn01", "wait 1" };

        /// <summary>
        /// The chat screen's withdraw button, which also shows the balance.
        /// </summary>
        static readonly string[] OpenWallet = { "click ChatMain/btn_tixian", "wait 2" };

        /// <summary>Level 6 cleared with 0.5 yuan from its red packet, then the wallet opened from Messages.</summary>
        static readonly string[] EarnAndOpenWallet = Steps(ToLevel, SolveLevel(3), OpenRedPacket, ToMessages, OpenWallet);

        [Fact]
        public void the_level_red_packet_pops_where_the_parameters_say_closes_after_its_delay_and_opens_into_the_balance()
        {
            using PlayerRun game = new PlayerRun();
            // Saved level 5 with seven bulbs: level 5's four blanks and level 6's three use them
            // all, so no hint needs a reward video.
            game.SkipTutorial();
            game.Save("UserData", "{\"level\":5,\"gameTipCount\":7}");
            // Start 4 with loop 1 makes the packet pop after every cleared level from 4 on. The
            // same rule is worked through with other numbers in WalletRulesTests.
            string[] settings = Servers(game, "{\"LEVEL_REDPACK_POPUP\": 4, \"LEVEL_REDPACK_POPUP_LOOP\": 1}");
            // The first close press comes before the button's delay is over and is refused; after
            // two seconds the second press closes the window. Clearing level 6 then pops the
            // packet again, and this time it is opened.
            string output = game.Play(settings, Steps(ToLevel, SolveLevel(4),
                "click GuoguanhongbaoUI/com/btn_close", "wait 2", "screen", "click GuoguanhongbaoUI/com/btn_close", "wait 2", "screen",
                SolveLevel(3), OpenRedPacket, "screen", ToMessages, "screen"));
            var screens = PlayerRun.Screens(output);

            Assert.Contains("GameUI/gameLevel  text \"6\"", screens[0]);
            Assert.Contains("GuoguanhongbaoUI/com/title_text  text \"过关红包\"", screens[0]);
            // The player logs any press on a button that cannot be touched yet.
            Assert.Contains("not touchable: GuoguanhongbaoUI/com/btn_close", output);
            Assert.DoesNotContain("GuoguanhongbaoUI", screens[1]);
            Assert.Contains("GameUI/gameLevel  text \"6\"", screens[1]);
            // With every bulb spent on blanks, this reward video comes from opening the packet.
            Assert.Contains("[sdk] bxTeldanexAd.showRewardVideo", output);
            Assert.Contains("GongxiHuodeUI/com/Text_sl  text \"0.5元\"", screens[2]);
            // The amount from the opened packet becomes the balance shown on the chat screen's
            // withdraw button.
            Assert.Contains("ChatMain/btn_tixian/title  text \"0.5元\"", screens[3]);
        }

        [Fact]
        public void the_withdraw_button_opens_the_wallet_where_a_ticked_agreement_and_a_bound_wechat_withdraw_the_chosen_amount()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            game.Save("UserData", "{\"level\":6}");
            // After the wallet opens, btn_agree is pressed twice, each time before a withdraw
            // press. After the first press the withdrawal is refused for the agreement; after the
            // second it goes on.
            string output = game.Play(Servers(game), Steps(EarnAndOpenWallet,
                "screen", "click MyWalletUI/com/btn_agree", "click MyWalletUI/com/Btn_lingqu", "wait 0.5", "screen",
                "click MyWalletUI/com/btn_agree", "click MyWalletUI/com/Btn_lingqu", "wait 1", "screen", "wait 2",
                "click MyWalletUI/com/Btn_lingqu", "wait 1", "screen", "click MyWalletUI/com/Btn_guanbi", "wait 2", "screen"));
            var screens = PlayerRun.Screens(output);

            Assert.Contains("MyWalletUI/com/Text_qian  text \"约0.5元\"", screens[0]);
            Assert.Contains("MyWalletUI/com/list/0  button select=1", screens[0]);
            Assert.Contains("MyWalletUI/com/list/1/Text_1  text \"5元\"", screens[0]);
            Assert.Contains("MyWalletUI/com/list/2/Text_1  text \"100元\"", screens[0]);
            Assert.Contains("AutoCloseTipUI/text  text \"请认真阅读结算协议，并同意！\"", screens[1]);
            // No WeChat is bound yet: the server answers 306, the game binds it and the player presses again.
            Assert.Contains("AutoCloseTipUI/text  text \"绑定成功\"", screens[2]);
            Assert.Contains("AutoCloseTipUI/text  text \"提现成功\"", screens[3]);
            // The first amount is 0.3 yuan, so 0.5 - 0.3 leaves about 0.2, and that amount is used
            // up for the day.
            Assert.Contains("MyWalletUI/com/Text_qian  text \"约0.2元\"", screens[3]);
            Assert.Contains("MyWalletUI/com/list/0/Text_qian  text \"明日再来\"", screens[3]);
            Assert.Contains("ChatMain/btn_tixian/title  text \"0.2元\"", screens[4]);
            // Withdrawing also adds a system message to the chat screen.
            Assert.Contains("group  text \"系统消息\"", screens[4]);
        }

        [Fact]
        public void A_refused_withdrawal_shows_the_servers_reason_and_leaves_the_balance()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // A fresh save has no money and uses unpatched servers. The refusal text comes from
            // the server, and the balance and the day's one withdrawal are left as they were.
            string screen = PlayerRun.LastScreen(game.Play(Steps("wait 6", OpenWallet, "click MyWalletUI/com/Btn_lingqu", "wait 1", "screen")));

            Assert.Contains("AutoCloseTipUI/text  text \"余额不足\"", screen);
            Assert.Contains("MyWalletUI/com/Text_qian  text \"约0元\"", screen);
            Assert.Contains("MyWalletUI/com/list/0/Text_qian  text \"今日剩余1次\"", screen);
        }

        [Fact]
        public void bind_wechat_authorises_through_the_sdk_and_the_server_names_the_player()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // Binding goes through the sdk's WeChat authorisation, and the server's answer then
            // names the player on the bind button.
            string output = game.Play(Steps("wait 6", OpenWallet, "click MyWalletUI/com/btn_bindwechat", "wait 1", "screen"));
            string screen = PlayerRun.LastScreen(output);

            Assert.Contains("[sdk] bxWechat.Auth", output);
            Assert.Contains("AutoCloseTipUI/text  text \"绑定成功\"", screen);
            Assert.Matches("MyWalletUI/com/btn_bindwechat/btn_bindwechat  text \"微信用户.+\"", screen);
            // The bound openid is kept, so the next start binds again on its own.
            Assert.NotEmpty(JsonNode.Parse(File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.json")))["redPack_openId"].ToString());
        }

        [Fact]
        public void the_withdraw_records_list_what_was_withdrawn()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            game.Save("UserData", "{\"level\":6}");
            // Binds first so the single withdraw press goes through, then opens the records list,
            // which holds one entry of 0.3 yuan.
            string screen = PlayerRun.LastScreen(game.Play(Servers(game), Steps(EarnAndOpenWallet,
                "click MyWalletUI/com/btn_bindwechat", "wait 1", "click MyWalletUI/com/Btn_lingqu", "wait 1",
                "click MyWalletUI/com/btn_txjl", "wait 1", "screen")));

            Assert.Contains("MyRecordUI/com/list/0/Text_qian  text \"0.3元\"", screen);
            Assert.Contains("MyRecordUI/com/list/0/Text_dz  text \"提现成功\"", screen);
            Assert.DoesNotContain("MyRecordUI/com/list/1", screen);
        }

        [Fact]
        public void the_agreement_page_is_opened_through_the_sdk()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // Only the sdk call is checked, as the player logs it together with the page's
            // address.
            string output = game.Play(Steps("wait 6", OpenWallet, "click MyWalletUI/com/btn_agreement", "wait 1"));

            Assert.Contains("[sdk] bxPermission.ShowWebUrl https://agreement.example/redpacket/protocol/agreement.html", output);
        }
    }

    /// <summary>The rules the level red packet and the wallet rest on, called on the game's classes.</summary>
    [Collection("Game statics")]
    public class WalletRulesTests
    {
        /// <summary>The servers' stand-in with these online parameters on a free port; local is its address.</summary>
        static GameServers StartServers(string onlineParams, out string local)
        {
            // A settings file that holds only the params object; the accounts file is named after
            // it.
            string settings = Path.Combine(Path.GetTempPath(), "wallet-rules-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(settings, "{\"params\":" + onlineParams + "}");
            GameServers servers = new GameServers(settings, Path.ChangeExtension(settings, ".accounts.json"));
            File.Delete(settings);
            // Port 0 leaves the choice of a free port to the system, and Start returns the port in
            // use.
            local = "http://127.0.0.1:" + servers.Start(0);
            return servers;
        }

        [Fact]
        public void The_level_red_packet_pops_from_the_start_level_the_online_parameters_name_at_each_loop_while_red_packets_are_on()
        {
            using GameServers servers = StartServers("{\"melbeTroTestMode\":0,\"LEVEL_REDPACK_POPUP\":5,\"LEVEL_REDPACK_POPUP_LOOP\":3}", out string local);
            // The game's server host names are mapped to the local server, so the request below
            // goes there.
            Host.HostMap["www.game-server.example:8081"] = local;
            Host.HostMap["sdk.game-server.example"] = local;
            new GameObject("TeldanexManager").AddComponent<TeldanexManager>();
            int answer = -1;
            BXSDK.RequestOLParameter((type, desc) => answer = type);
            // Steps game time 0.1 s at a time with 10 ms of real sleep, for up to 300 rounds
            // (about 3 s of real time), until the callback has set answer.
            for (int i = 0; i < 300 && answer < 0; i++)
            {
                Host.Step(0.1f);
                Thread.Sleep(10);
            }
            Assert.Equal(1, answer);
            OnlineParamManager online = SingleBase<OnlineParamManager>.Instance();
            // Red packets are on: the rule also reads REDPACKET from the game config.
            BXGameConfigManager.Config = new BXGameConfig { param = new Dictionary<string, string> { { "REDPACKET", "true" } } };

            // The level asked about is the one after the cleared level.
            Assert.Equal(new[] { 6, 9, 12 }, Enumerable.Range(1, 13).Where(online.IsPopupLevelRedPacket));
            BXGameConfigManager.Config.param["REDPACKET"] = "false";
            // With REDPACKET false no level pops, whatever the parameters say.
            Assert.Empty(Enumerable.Range(1, 13).Where(online.IsPopupLevelRedPacket));
        }

        [Fact]
        public void A_wechat_login_asked_for_again_tells_the_new_caller_to_wait_and_its_timeout_starts_when_the_player_is_back()
        {
            using GameServers servers = StartServers("{}", out string local);
            Host.HostMap["red.rewards.example"] = local;
            // Saved to be put back at the end, because the static config outlives this test.
            BXGameConfig config = BXGameConfigManager.Config;
            BXGameConfigManager.Config = new BXGameConfig { param = new Dictionary<string, string> { { "REDPACKET", "true" } } };
            TeldanexRedPacketManager manager = new GameObject("TeldanexRedPacketManager").AddComponent<TeldanexRedPacketManager>();
            Host.Step(0.1f);
            List<string> answers = new List<string>();
            manager.WechatAuth((type, desc, info) => answers.Add("first " + type + " " + desc));
            // The second call arrives while the first is still waiting. It is answered at once
            // with type 66, ahead of the first.
            manager.WechatAuth((type, desc, info) => answers.Add("second " + type));
            Host.Step(0.1f);
            // The player stays 15 seconds on WeChat's screen before the answer comes.
            Host.Pause(true);
            Thread.Sleep(15100);
            Host.Pause(false);
            Host.Step(0.1f);
            // The sdk's notification 1001 with type 0 and its desc then reaches the first caller,
            // which is still waiting.
            BXSDKTools.PostNotification("1001", new BXNotifyDataBean { id = "1001", type = 0, param = new Dictionary<string, string> { { "desc", "取消" } } });
            UnityEngine.Object.Destroy(manager.gameObject);
            BXGameConfigManager.Config = config;

            Assert.Equal(new[] { "second 66", "first 0 取消" }, answers);
        }

        [Fact]
        public void Money_in_ten_thousandths_of_a_yuan_is_shown_in_yuan_cut_to_two_places()
        {
            // 129999 is 12.9999 yuan, which is cut to 12.99 rather than rounded to 13.
            Assert.Equal("12.99", SingleBase<RedPackManager>.Instance().CoverMoney(129999));
            // 1000000 is exactly 100 yuan, shown with no decimals.
            Assert.Equal("100", SingleBase<RedPackManager>.Instance().CoverMoney(1000000));
        }
    }
}
