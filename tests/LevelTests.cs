/*
 * Plays the built game end to end through PlayerRun. Each test writes saves into the data folder,
 * sends a script of waits, clicks by UI path and screen dumps, and then checks the printed screen
 * lines and the saves the game wrote. Scripts are command arrays joined with Concat, and they
 * start from the chat screen that a finished tutorial leads to. Each Play is a new start of the
 * game on the same data folder, so a later Play in the same test resumes from what an earlier one
 * saved. A screen line reads as the path, two spaces, the object's kind, then its text, state or
 * resource.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Tests
{
    /// <summary>Idiom levels, their result window and the home screen, played through the player.</summary>
    public class LevelTests
    {
        /// <summary>The game on the Home screen of a player past the tutorial, at this level with these bulbs and teachers.</summary>
        static PlayerRun AtHome(int level = 1, int bulbs = 3, string teachers = "")
        {
            // The caller owns the run, and disposing it deletes the data folder with all its
            // saves.
            PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // level is the next level to play and gameTipCount holds the hint bulbs; both are
            // stored as a JSON string under the key.
            game.Save("UserData", "{\"level\":" + level + ",\"gameTipCount\":" + bulbs + ",\"achievements\":[],\"tutorialDatas\":[],\"atkLevel\":1,\"earningsLevel\":1}");
            // teachers is pasted into the JSON array as it is, so "1" gives [1] and "" gives an
            // empty list; hero 1 and house 1 are owned in every AtHome run.
            game.Save("GameDataRecord", "{\"ExamIds\":[],\"HeroIds\":[1],\"HouseIds\":[1],\"TeacherIds\":[" + teachers + "]}");
            return game;
        }

        /// <summary>
        /// The first wait lets the game reach the chat screen before the bottom bar's Home button
        /// is pressed.
        /// </summary>
        static readonly string[] ToHome = { "wait 6", "click BottomUI/btn02", "wait 1" };
        /// <summary>
        /// Home's btn_dati opens the saved level.
        /// </summary>
        static readonly string[] ToLevel = ToHome.Concat(new[] { "click HomeUI/btn_dati", "wait 2" }).ToArray();

        /// <summary>Level 1: 一心一意 across (blank 意 at cell 23) and 心花怒放 down (blanks 花 at 30, 放 at 48).</summary>
        static readonly string[] WinLevel1 = ToLevel.Concat(new[] {
            "click GameUI/topicMap/23", "click GameUI/answerList/\"意\"",
            "click GameUI/topicMap/30", "click GameUI/answerList/\"花\"",
            "click GameUI/topicMap/48", "click GameUI/answerList/\"放\"", "wait 3" }).ToArray();

        /// <summary>
        /// Returns a new array, so the shared scripts such as ToLevel are never changed.
        /// </summary>
        static string[] Then(string[] start, params string[] more) => start.Concat(more).ToArray();

        [Fact]
        public void the_bottom_bar_switches_between_Messages_and_Home()
        {
            using PlayerRun game = AtHome();
            // Dumps the screen three times: at start (chat), after btn02 (Home, with the bottom
            // bar still shown) and after btn01 (chat again).
            var screens = PlayerRun.Screens(game.Play("wait 6", "screen", "click BottomUI/btn02", "wait 1", "screen", "click BottomUI/btn01", "wait 1", "screen"));

            Assert.StartsWith("ChatMain", screens[0]);
            Assert.StartsWith("HomeUI", screens[1]);
            Assert.DoesNotContain("ChatMain", screens[1]);
            Assert.Contains("BottomUI", screens[1]);
            Assert.StartsWith("ChatMain", screens[2]);
            Assert.DoesNotContain("HomeUI", screens[2]);
        }

        [Fact]
        public void a_level_shows_a_wrong_idiom_and_a_solved_one_and_the_win_saves_the_next_level()
        {
            using PlayerRun game = AtHome();
            // Dumps the screen at the level start, after 放 is put into blank 23, after it is
            // replaced with 意, and after the last two blanks are filled and the result window has
            // come up.
            var screens = PlayerRun.Screens(game.Play(Then(ToLevel, "screen",
                "click GameUI/topicMap/23", "click GameUI/answerList/\"放\"", "wait 1", "screen",
                "click GameUI/topicMap/23", "click GameUI/answerList/\"意\"", "wait 1", "screen",
                "click GameUI/topicMap/30", "click GameUI/answerList/\"花\"",
                "click GameUI/topicMap/48", "click GameUI/answerList/\"放\"", "wait 3", "screen")));

            Assert.StartsWith("GameUI", screens[0]);
            Assert.Contains("GameUI/gameLevel  text \"1\"", screens[0]);
            // After the intro a normal level has its home and hint buttons, enabled.
            Assert.Contains("GameUI/Btn_home  button\n", screens[0]);
            Assert.Contains("GameUI/Btn_tip  button\n", screens[0]);
            Assert.Contains("GameUI/topicMap/23/item/word  text \"放\"", screens[1]);
            // Cells 20 to 23 are the four cells of 一心一意. The wrong character plays error on each
            // cell, and the right one plays succeed on each cell's item.
            foreach (int cell in new[] { 20, 21, 22, 23 })
            {
                Assert.Contains("GameUI/topicMap/" + cell + "  com played=error", screens[1]);
                Assert.Contains("GameUI/topicMap/" + cell + "/item  com played=succeed", screens[2]);
            }
            // 心花怒放 still has blanks 30 and 48 empty at that point, so its cells do not play
            // succeed.
            Assert.DoesNotContain("GameUI/topicMap/30/item  com played=succeed", screens[2]);
            Assert.Contains("jiesuan/Text_guanka  text \"1\"", screens[3]);
            Assert.Contains("jiesuan/list_chengyu/1/title  text \"心花怒放\"", screens[3]);
            // Winning saves 2, the next level to play, into UserData.
            Assert.Equal(2, (int)game.Saved("UserData")["level"]);

            // The next start opens the saved level from Home.
            string again = PlayerRun.LastScreen(game.Play(Then(ToLevel, "screen")));
            Assert.Contains("GameUI/gameLevel  text \"2\"", again);
            Assert.Contains("GameUI/topicMap/10/item/word  text \"画\"", again);
        }

        [Fact]
        public void a_hint_spends_a_bulb_and_with_none_left_a_reward_video_gives_it()
        {
            // Level 3: the hint fills the first blank, 兔 of 守株待兔 at cell 13.
            using PlayerRun game = AtHome(level: 3, bulbs: 1);
            // With one bulb, the hint spends it. The blank is filled, the saved bulb count becomes
            // 0, and the button now shows the video icon, all without a reward video.
            string bulb = PlayerRun.LastScreen(game.Play(Then(ToLevel, "click GameUI/Btn_tip", "wait 1", "screen")));
            Assert.Contains("GameUI/topicMap/13/item/word  text \"兔\"", bulb);
            Assert.Contains("GameUI/Btn_tip/Img_video  image", bulb);
            // At this point Output holds only the first run's text, because each Play appends its
            // own output to it.
            Assert.DoesNotContain("showRewardVideo", game.Output);
            Assert.Equal(0, (int)game.Saved("UserData")["gameTipCount"]);

            // Level 3 was not solved, so the second start opens it again, now with no bulbs. The
            // hint press goes through the reward video and still fills cell 13.
            string output = game.Play(Then(ToLevel, "click GameUI/Btn_tip", "wait 1", "screen"));
            Assert.Contains("[sdk] bxTeldanexAd.showRewardVideo", output);
            Assert.Contains("GameUI/topicMap/13/item/word  text \"兔\"", PlayerRun.LastScreen(output));
        }

        [Fact]
        public void the_home_button_leaves_the_level_for_Home()
        {
            using PlayerRun game = AtHome();
            var screens = PlayerRun.Screens(game.Play(Then(ToLevel, "screen", "click GameUI/Btn_home", "wait 1", "screen")));

            Assert.StartsWith("GameUI", screens[0]);
            Assert.StartsWith("HomeUI", screens[1]);
            Assert.DoesNotContain("GameUI", screens[1]);
        }

        [Fact]
        public void the_result_window_leads_to_the_next_level_and_home()
        {
            using PlayerRun game = AtHome(bulbs: 9);
            // Level 1 is solved by hand, so all nine bulbs remain. Four hint presses then fill
            // level 2's four blanks and bring up its result window, whose home button leads to
            // Home.
            var screens = PlayerRun.Screens(game.Play(Then(WinLevel1, "click jiesuan/btn_dati", "wait 2", "screen",
                "click GameUI/Btn_tip", "click GameUI/Btn_tip", "click GameUI/Btn_tip", "click GameUI/Btn_tip", "wait 3", "screen",
                "click jiesuan/Btn_home", "wait 1", "screen")));

            Assert.StartsWith("GameUI", screens[0]);
            Assert.DoesNotContain("jiesuan", screens[0]);
            Assert.Contains("GameUI/gameLevel  text \"2\"", screens[0]);
            // Level 2 has four blanks, so four answer tiles.
            Assert.Contains("GameUI/answerList/3/word", screens[0]);
            Assert.Contains("GameUI/answerList/0/word", screens[0]);
            Assert.Contains("jiesuan/Text_guanka  text \"2\"", screens[1]);
            Assert.StartsWith("HomeUI", screens[2]);
            Assert.DoesNotContain("GameUI", screens[2]);
            Assert.Contains("HomeUI/com_level/title  text \"已完成2关\"", screens[2]);
        }

        [Fact]
        public void an_idiom_of_the_result_window_shows_its_explanation()
        {
            using PlayerRun game = AtHome();
            // Index 0 of the result list is 一心一意, and closing its explanation returns to the
            // result window.
            var screens = PlayerRun.Screens(game.Play(Then(WinLevel1, "click jiesuan/list_chengyu/0", "wait 1", "screen",
                "click Tanc_Explain/com/Btn_close", "wait 1", "screen")));

            Assert.Contains("Tanc_Explain/com/Com_title/title  text \"一心一意\"", screens[0]);
            Assert.Contains("Tanc_Explain/com/Com_title/pinyin  text \"yī xīn yī yì\"", screens[0]);
            Assert.Contains("Tanc_Explain/com/exp_list/0/Text_wz_2  text \"心思专一，没有别的念头。\"", screens[0]);
            Assert.DoesNotContain("Tanc_Explain", screens[1]);
            Assert.Contains("jiesuan/btn_dati", screens[1]);
        }

        [Fact]
        public void the_build_button_raises_the_school()
        {
            // Level 3 with the first teacher: the second house (学堂, level 2) is due.
            using PlayerRun game = AtHome(level: 3, teachers: "1");
            // Building hides the button and changes the school image's resource, and house 2 joins
            // the saved HouseIds after house 1.
            var screens = PlayerRun.Screens(game.Play(Then(ToHome, "screen", "click HomeUI/btn_build", "wait 3", "screen")));

            Assert.Contains("HomeUI/btn_build  button", screens[0]);
            Assert.Contains("HomeUI/Img_school/loader  loader ui://5buhelmpimg00", screens[0]);
            Assert.DoesNotContain("HomeUI/btn_build", screens[1]);
            Assert.Contains("HomeUI/Img_school/loader  loader ui://5buhelmpimg01", screens[1]);
            Assert.Equal("[1,2]", game.Saved("GameDataRecord")["HouseIds"].ToJsonString());
        }

        [Fact]
        public void the_recruit_button_adds_a_teacher_to_Home()
        {
            using PlayerRun game = AtHome(level: 2);
            var screens = PlayerRun.Screens(game.Play(Then(ToHome, "click HomeUI/btn_jiazhang", "wait 1", "screen",
                "click Tanc_Get/com/Btn_qd", "wait 1", "screen")));

            Assert.Contains("Tanc_Get/com/title_laoshi  text \"张老师\"", screens[0]);
            Assert.DoesNotContain("HomeUI/List_teacher/0", screens[0]);
            Assert.DoesNotContain("Tanc_Get", screens[1]);
            Assert.DoesNotContain("HomeUI/btn_jiazhang", screens[1]);
            Assert.Contains("HomeUI/List_teacher/0/Img_effect", screens[1]);
            Assert.Equal("[1]", game.Saved("GameDataRecord")["TeacherIds"].ToJsonString());
        }

        [Fact]
        public void the_school_hero_and_teacher_lists_open_from_Home_and_close()
        {
            using PlayerRun game = AtHome(level: 2, teachers: "1");
            // Each window is closed before the next Home item is clicked, and the last dump checks
            // that no Tanc_ window is left over Home.
            var screens = PlayerRun.Screens(game.Play(Then(ToHome,
                "click HomeUI/Img_school", "wait 1", "screen", "click Tanc_School/com/Btn_close", "wait 1",
                "click HomeUI/Img_body", "wait 1", "screen", "click Tanc_Study/com/Btn_close", "wait 1",
                "click HomeUI/List_teacher/0", "wait 1", "screen", "click Tanc_Teacher/com/Btn_close", "wait 1", "screen")));

            Assert.Contains("Tanc_School/com/List_xf/0/Text_list_hint  text \"已完成\"", screens[0]);
            Assert.Contains("Tanc_School/com/List_xf/1/List_State_next", screens[0]);
            Assert.Contains("Tanc_School/com/List_xf/1/Text_list_name  text \"学堂\"", screens[0]);
            Assert.Contains("Tanc_Study/com/List_qx/1/Text_list_hint  text \"完成第3关并通过考试\"", screens[1]);
            Assert.Contains("Tanc_Teacher/com/List_lsyy/0/Text_list_5  text \"张老师\"", screens[2]);
            Assert.Contains("Tanc_Teacher/com/Text_guanka_1  text \"3\"", screens[2]);
            Assert.StartsWith("HomeUI", screens[3]);
            Assert.DoesNotContain("Tanc_", screens[3]);
        }
    }
}
