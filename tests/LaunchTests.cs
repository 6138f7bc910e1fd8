/*
 * Start-up tests driven through a PlayerRun: the logo and cover lead a new player into the
 * tutorial chat and a returning player to ChatMain. The tutorial is walked from its red packet
 * through the guided level. A player whose CDN host refuses connections still reaches the chat. A
 * final unit test checks BXjoystickKey's left-stick direction holds without starting the player.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class LaunchTests
    {
        [Fact]
        public void the_logo_and_the_cover_lead_a_new_player_to_the_tutorial_chat_and_a_returning_one_to_the_chat_screen()
        {
            using PlayerRun game = new PlayerRun();
            // Forty pairs of a 0.1 s wait and a screen sample about the first four seconds, fine
            // enough to catch the logo before the cover.
            string[] polls = Enumerable.Repeat(new[] { "wait 0.1", "screen" }, 40).SelectMany(c => c).ToArray();
            var screens = PlayerRun.Screens(game.Play(polls.Concat(new[] { "wait 2", "screen" }).ToArray()));

            int logo = screens.FindIndex(s => s.Contains("sprite logo"));
            int cover = screens.FindIndex(s => s.Contains("CoverUI/progressbar") && s.Contains("CoverUI/jkzg"));
            // The range 0 to cover−1 fails both when the logo is never seen (−1) and when the
            // cover is never seen, since 0 to −2 is empty.
            Assert.InRange(logo, 0, cover - 1);
            Assert.StartsWith("ChatUI", screens.Last());
            Assert.Contains("\"成语小课堂\"", screens.Last());
            // The update check fetched the CDN's version list into the data folder.
            Assert.True(File.Exists(Path.Combine(game.Data, "Version", "update.txt")));

            // The same data folder is reused, so with the tutorial skipped the next Play starts as
            // a returning player.
            game.SkipTutorial();
            string again = PlayerRun.LastScreen(game.Play("wait 3", "screen"));
            Assert.StartsWith("ChatMain", again);
            Assert.Contains("BottomUI", again);
            Assert.DoesNotContain("ChatUI", again);
        }

        [Fact]
        public void the_tutorial_runs_from_the_new_player_red_packet_through_the_guided_level_back_to_the_chat()
        {
            using PlayerRun game = new PlayerRun();
            // List rows 3 and 6 of ChatUI/TalkField are the red-packet message and the link into
            // the guided level. The screens are taken before the red packet, at the reward window,
            // back in the chat, in the guided level, at its win window, and after going home.
            string output = game.Play(
                "wait 8", "screen",
                "click ChatUI/TalkField/list/3/Hongbao/click", "wait 1",
                "click GuoguanhongbaoUI/com/btn_open_1", "wait 2", "screen",
                "click GongxiHuodeUI/com/Btn_lingqu", "wait 8", "screen",
                "click ChatUI/TalkField/list/6/Link/click", "wait 4", "screen",
                "click GameUI/guide/word", "wait 1",
                "click GameUI/answerList/1", "wait 1",
                "click GameUI/answerList/2", "wait 4", "screen",
                "click Tanc_Over/Btn_home", "wait 3", "screen");
            var screens = PlayerRun.Screens(output);

            Assert.Contains("Hongbao/text2  text \"新人红包\"", screens[0]);
            // Captures the amount awarded, such as "0.3" from "0.3元", so later screens can be
            // matched against the exact same text.
            string money = Regex.Match(screens[1], "GongxiHuodeUI/com/Text_sl  text \"([0-9.]+)元\"").Groups[1].Value;
            Assert.True(float.Parse(money) > 0);
            Assert.Contains("Hongbao/text2  text \"已领取\"", screens[2]);
            Assert.Contains("Link/title", screens[2]);
            Assert.StartsWith("GameUI", screens[3]);
            Assert.Contains("GameUI/guide", screens[3]);
            Assert.Contains("Tanc_Over/list_chengyu/0/title  text \"温故知新\"", screens[4]);
            Assert.StartsWith("ChatMain", screens[5]);
            Assert.Contains("btn_tixian/title  text \"" + money + "元\"", screens[5]);
            Assert.DoesNotContain("ChatUI", screens[5]);
            Assert.Contains("\\u0022level\\u0022:8", File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.json")));
            // On the next start the servers still hold that money.
            Assert.Contains("btn_tixian/title  text \"" + money + "元\"", PlayerRun.LastScreen(game.Play("wait 6", "screen")));
        }

        [Fact]
        public void a_new_player_whose_update_check_cannot_reach_the_cdn_still_reaches_the_tutorial_chat()
        {
            using PlayerRun game = new PlayerRun();
            // Starting a listener on port 0 makes the OS assign a free port. Stopping it at once
            // leaves nothing listening there, so connections to it are refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            // The build's player.json is copied with only the CDN entry of hostMap redirected to
            // that closed loopback port, so every other setting stays as the other tests use it.
            JsonNode settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "player.json")));
            settings["hostMap"]["cdn.example"] = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
            string file = Path.Combine(game.Data, "player.json");
            Directory.CreateDirectory(game.Data);
            File.WriteAllText(file, settings.ToJsonString());

            // The --settings argument makes the player read the edited copy from the run's data
            // folder.
            Assert.StartsWith("ChatUI", PlayerRun.LastScreen(game.Play(new[] { "--settings", file }, "wait 8", "screen")));
        }

        [Fact]
        public void The_left_stick_lets_go_of_a_direction_it_moves_away_from()
        {
            BXjoystickKey stick = new BXjoystickKey();
            // After a full push left, a full push right must release left and hold right.
            stick.SetLeftAxis(-1, 0);
            stick.SetLeftAxis(1, 0);
            Assert.False(stick.IsKeyHold(BXJoyConst.KEY_PAD_LEFT));
            Assert.True(stick.IsKeyHold(BXJoyConst.KEY_PAD_RIGHT));
            // A small push of 0.1 toward the right no longer holds right.
            stick.SetLeftAxis(0.1f, 0);
            Assert.False(stick.IsKeyHold(BXJoyConst.KEY_PAD_RIGHT));
        }
    }
}
