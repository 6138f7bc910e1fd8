/*
 * Tests for the services that run beside the game: ads shown on window changes, online parameters
 * and the red packet account, statistics events, the Lua hotfix download, the SDK managers and the
 * update check. PlayerRun plays a script of commands ("wait N", "click path", "type path text",
 * "screen") and returns everything printed, which the tests search with regexes. Settings from
 * game.Servers, built from a JSON string, go first in Play's arguments. The two classes in the
 * "Game statics" collection call game singletons and statics directly, so xUnit runs them one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using UnityEngine;
using Servers;
using StandIn;
using Xunit;

namespace Tests
{
    public class BackgroundTests
    {
        [Fact]
        public void window_changes_show_and_hide_ads_the_red_packet_popup_counts_to_an_interstitial_and_its_video_is_watched()
        {
            using PlayerRun game = new PlayerRun();
            // Starting past the tutorial puts the first wait on the chat screen, where the banner
            // assertion expects the first showBanner.
            game.SkipTutorial();
            // With the online parameter at 1, the red packet popup opened later is enough to bring
            // an interstitial, as the second assertion checks.
            string output = game.Play(game.Servers("{\"params\": {\"WINDOW_SHOW_INSTER_AD_COUNT\": 1}}"),
                "wait 6", "# the chat screen shows a banner",
                "click ChatMain/group/2", "wait 2", "# a group hides it",
                "click ChatUI/TalkField/list/1/Hongbao/click", "wait 2",
                "click GuoguanhongbaoUI/com/btn_open", "wait 3", "screen");

            // [\s\S]* also spans newlines, so this only matches when showBanner comes before the
            // click line and a hideBanner comes after it. A hide printed before the click does not
            // satisfy it.
            Assert.Matches(@"bxTeldanexAd\.showBanner[\s\S]*click ChatMain/group/2\n[\s\S]*bxTeldanexAd\.hideBanner", output);
            Assert.Matches(@"popup_redpacket[\s\S]*bxTeldanexAd\.showInsertionAd", output);
            // The order is part of the check: the reward video must finish before the packet
            // reports that it opened.
            Assert.Matches(@"bxTeldanexAd\.showRewardVideo[\s\S]*video_success[\s\S]*open_redpacket_success", output);
            // LastScreen keeps only the final screen dump, so an amount field seen on an earlier
            // screen does not count.
            Assert.Contains("GongxiHuodeUI/com/Text_sl", PlayerRun.LastScreen(output));
        }

        [Fact]
        public void online_parameters_and_the_red_packet_account_load_at_start_and_a_changed_parameter_steers_the_next_start()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // The first start uses the default parameters, under which the withdrawal button and
            // the world channel both appear.
            string first = PlayerRun.LastScreen(game.Play("wait 8", "screen"));
            Assert.Contains("ChatMain/btn_tixian", first);
            Assert.Contains("\"世界频道\"", first);
            // Spaces are removed so the regex does not depend on how PlayerPrefs.json is
            // formatted. The key must be a non-empty string.
            Assert.Matches("\"redPack_accountkey\":\"[^\"]+\"", File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.json")).Replace(" ", ""));

            // The same PlayerRun is played again, so the saved account stays in place and only the
            // changed parameter differs between the two starts.
            string next = PlayerRun.LastScreen(game.Play(game.Servers("{\"params\": {\"OPEN_REDPACKET\": 0}}"), "wait 8", "screen"));
            Assert.StartsWith("ChatMain", next);
            Assert.DoesNotContain("ChatMain/btn_tixian", next);
        }

        [Fact]
        public void statistics_events_reach_the_three_statistics_sdks()
        {
            using PlayerRun game = new PlayerRun();
            // No SkipTutorial here: the run starts fresh, so the logo, cover and home events are
            // all sent.
            string output = game.Play("wait 8");

            Assert.Contains("[sdk] bxUmeng.Event {\"eventID\":\"in_logo\"", output);
            Assert.Contains("[sdk] bxBaiduStatistics.Event {\"eventID\":\"in_cover\"", output);
            Assert.Contains("[talkingdata] loadmainres_finish", output);
            Assert.Contains("[sdk] bxUmeng.Event {\"eventID\":\"click_home_btn\"", output);
        }

        [Fact]
        public void The_update_check_downloads_a_newer_lua_hotfix_from_the_cdn_and_runs_it()
        {
            using PlayerRun game = new PlayerRun();
            // The CDN tree is built inside the run's data folder, under the path the update check
            // requests for this build.
            string cdn = Path.Combine(game.Data, "cdn", "hotupdate", "1.0.0", "official");
            Directory.CreateDirectory(Path.Combine(cdn, "Version"));
            Directory.CreateDirectory(Path.Combine(cdn, "fishhotfix"));
            // A version list naming the one hotfix file; the device has no list yet, so the file
            // counts as new.
            File.WriteAllText(Path.Combine(cdn, "Version", "update.txt"), "HotFix.lua.txt:1:1\n");
            // The script prints a computed value, so finding "42" in the output shows the Lua was
            // executed and not only downloaded.
            File.WriteAllText(Path.Combine(cdn, "fishhotfix", "HotFix.lua.txt"), "print('hotfix ran: ' .. 6 * 7)\n");

            // JsonObject escapes the folder path, which may contain backslashes, before it goes
            // into the servers' JSON.
            string output = game.Play(game.Servers(new JsonObject { ["cdn"] = Path.Combine(game.Data, "cdn") }.ToJsonString()), "wait 8");

            // The file is stored under the data folder's fishhotfix, separate from the CDN copy.
            Assert.True(File.Exists(Path.Combine(game.Data, "fishhotfix", "HotFix.lua.txt")));
            Assert.Contains("hotfix ran: 42", output);
        }
    }

    /// <summary>The SDK managers that BXSDKManager adds at start, called directly as the BXSDK facade calls them.</summary>
    [Collection("Game statics")]
    public class SdkCallTests
    {
        [Fact]
        public void A_short_gift_code_fails_to_its_caller_the_camera_is_asked_for_and_a_dialog_may_open_from_a_dialog_result()
        {
            // Device.Print is static and shared, so the old printer is kept and put back in
            // finally; meanwhile every SDK line goes into sdk.
            List<string> sdk = new List<string>();
            Action<string> print = StandIn.Device.Print;
            StandIn.Device.Print = sdk.Add;
            GameObject go = new GameObject("SdkCallTests");
            try
            {
                // Both start at -1, so a callback that never fires fails the assertions.
                int gift = -1, again = -1;
                // A three-letter code is too short; the test expects the callback to report type
                // 0.
                go.AddComponent<BXSDKGiftManager>().GetCodeGift((type, desc, gifts) => gift = type, "abc");
                go.AddComponent<BXPhonePhotoManager>().SaveCameraPhoto((type, desc) => { }, 200, 200, "head");
                BXSDKGlobalManager global = go.AddComponent<BXSDKGlobalManager>();
                // The second dialog opens from inside the first dialog's callback. again only
                // changes if that nested callback fires too.
                global.AlertDialog((type, desc) => global.AlertDialog((t, d) => again = t, "sure?", "yes", "no"), "quit?", "yes", "no");
                // Posted twice, with type 1 and then type 0. There is no assertion on these, so
                // the test only requires that the posts do not throw.
                BXSDKTools.PostNotification("22001", new BXNotifyDataBean { id = "22001", type = 1 });
                BXSDKTools.PostNotification("22001", new BXNotifyDataBean { id = "22001", type = 0 });

                Assert.Equal(0, gift);
                Assert.Contains(sdk, line => line.StartsWith("[sdk] bxPhotoOss.getCameraPhoto "));
                Assert.Equal(0, again);
            }
            finally
            {
                StandIn.Device.Print = print;
                UnityEngine.Object.Destroy(go);
            }
        }
    }

    /// <summary>The update check called directly against a CDN of the servers' stand-in: each check ends in one callback.</summary>
    [Collection("Game statics")]
    public class UpdateCheckTests
    {
        /// <summary>
        /// Check points the static CDN path at cdn and starts UpdateByTxt on the singleton. It then
        /// steps the host 50 times by 0.1 s, 5 s of game time in all. Each callback appends a word,
        /// so a check that called both would return "success fail" and fail an Equal.
        /// </summary>
        static string Check(string cdn)
        {
            DownloaderManager.cdnPath = cdn;
            DownloaderManager.cdnFieldName = "/";
            string calls = "";
            SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateByTxt(() => calls += "success ", () => calls += "fail "));
            for (int i = 0; i < 50; i++) Host.Step(0.1f);
            return calls.Trim();
        }

        [Fact]
        public void A_check_reports_success_or_failure_once_and_a_version_list_that_cannot_be_fetched_is_a_failure()
        {
            // A unique temp folder keeps the device list and the CDN of this test apart from any
            // other run.
            string data = Path.Combine(Path.GetTempPath(), "update-check-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "cdn", "Version"));
            // An empty version list on the CDN means a reachable check finds nothing to download.
            File.WriteAllText(Path.Combine(data, "cdn", "Version", "update.txt"), "");
            File.WriteAllText(Path.Combine(data, "servers.json"), "{\"cdn\": \"cdn\"}");
            string local = DownloaderManager.localTxtPath;
            // The device list points into the temp folder, where no file exists at first. The
            // static is restored in finally.
            DownloaderManager.localTxtPath = Path.Combine(data, "Version", "update.txt");
            // Binding to port 0 and stopping at once gives a local port with nothing listening, so
            // connecting to it is refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            try
            {
                using GameServers servers = new GameServers(Path.Combine(data, "servers.json"), Path.Combine(data, "accounts.json"));
                string cdn = "http://127.0.0.1:" + servers.Start(0) + "/idiom_redpacket";

                // The "/none" prefix has no files behind it, so the version list cannot be fetched
                // and the check fails.
                Assert.Equal("fail", Check(cdn + "/none"));
                // The retry, with nothing to download.
                Assert.Equal("success", Check(cdn));
                // The device keeps its list; the CDN cannot be reached, then answers 404.
                Assert.Equal("fail", Check("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port));
                // After the successful check, a 404 still ends in exactly one "fail".
                Assert.Equal("fail", Check(cdn + "/none"));
            }
            finally
            {
                DownloaderManager.localTxtPath = local;
                Directory.Delete(data, true);
            }
        }
    }
}
