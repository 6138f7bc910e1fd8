/*
 * Tests of the exam flow, each run as a separate player process. ExamDue writes save data for a
 * player at level 4 with exam 1 not yet taken, and InExam prefixes any commands with the steps
 * from launch through Home's exam button and the notice's confirm. Each test then reads its
 * screens in the order of its "screen" commands. The solve test also checks the saved PlayerPrefs
 * through Prefs.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class ExamTests
    {
        /// <summary>A player past level 3 with its teacher and house taken: Home offers exam 1 (level_10, 60 s).</summary>
        static PlayerRun ExamDue()
        {
            // The caller owns the returned run and disposes it with using.
            PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // Save writes raw JSON under the given key before Play starts the player, so the run
            // begins from this state.
            game.Save("UserData", "{\"achievements\":[],\"atkLevel\":1,\"earningsLevel\":1,\"gameTipCount\":4,\"isOpenComment\":false,\"level\":4,\"levelRedpacketCount\":0,\"page\":0,\"tutorialDatas\":[]}");
            // ExamIds is empty, so no exam has been taken yet.
            game.Save("GameDataRecord", "{\"ExamIds\":[],\"HeroIds\":[1],\"HouseIds\":[1,2],\"TeacherIds\":[1]}");
            return game;
        }

        /// <summary>From the start through Home's exam button and the notice's confirm into the exam, then these commands.</summary>
        static string[] InExam(params string[] commands) =>
            new[] { "wait 6", "click BottomUI/btn02", "wait 1", "click HomeUI/btn_kaoshi", "wait 1", "click Tanc_Text/com/btn_sure", "wait 2" }.Concat(commands).ToArray();

        static string Prefs(PlayerRun game) => File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.json")).Replace("\\u0022", "\"");

        [Fact]
        public void the_exam_button_opens_the_notice_whose_confirm_starts_the_timed_exam_level()
        {
            using PlayerRun game = ExamDue();
            // The three screens are Home, the exam notice, and the exam's GameUI.
            string output = game.Play("wait 6", "click BottomUI/btn02", "wait 1", "screen",
                "click HomeUI/btn_kaoshi", "wait 1", "screen", "click Tanc_Text/com/btn_sure", "wait 2", "screen");
            var screens = PlayerRun.Screens(output);

            Assert.Contains("HomeUI/btn_kaoshi  button", screens[0]);
            // For this save Home shows the exam button but neither btn_jiazhang nor btn_build.
            Assert.DoesNotContain("HomeUI/btn_jiazhang", screens[0]);
            Assert.DoesNotContain("HomeUI/btn_build", screens[0]);
            Assert.Contains("Tanc_Text/com/btn_sure", screens[1]);
            Assert.StartsWith("GameUI", screens[2]);
            Assert.Contains("GameUI/kaoshiTi  text \"县试：60秒内填出全部成语\"", screens[2]);
            // The pattern accepts 50 to 59 seconds, since about two seconds of the 60 s countdown
            // pass before the screen is taken.
            Assert.Matches("GameUI/time  text \"5[0-9]秒\"", screens[2]);
            Assert.Contains("item/word  text \"谋\"", screens[2]);
            Assert.DoesNotContain("Tanc_Text", screens[2]);
            // The level start is also written to the run's output as a log line tagged with the
            // exam's desc.
            Assert.Contains("level_start desc=_exam1", output);
        }

        [Fact]
        public void a_solved_exam_adds_bulbs_and_its_home_button_plays_the_letter_and_upgrades_the_hero()
        {
            using PlayerRun game = ExamDue();
            // Four Btn_tip clicks solve the exam's blanks. The three screens are the win window,
            // Home right after Btn_home, and Home four seconds later.
            string output = game.Play(InExam(
                "click GameUI/Btn_tip", "wait 0.5", "click GameUI/Btn_tip", "wait 0.5",
                "click GameUI/Btn_tip", "wait 0.5", "click GameUI/Btn_tip", "wait 3", "screen",
                "click Tanc_Win/Btn_home", "wait 1", "screen", "wait 4", "screen"));
            var screens = PlayerRun.Screens(output);

            Assert.Contains("Tanc_Win/Text_miaoshu  text \"恭喜你通过县试，考中秀才！\"", screens[0]);
            Assert.Contains("Tanc_Win/list_chengyu/2/title  text \"深谋远虑\"", screens[0]);
            Assert.StartsWith("HomeUI", screens[1]);
            Assert.Contains("HomeUI/Letter_effect", screens[1]);
            // By the later screen the letter effect has finished, the school loader shows the new
            // rank, and the exam button is gone.
            Assert.Contains("HomeUI/com_school/loader  text \"秀才\"", screens[2]);
            Assert.DoesNotContain("Letter_effect", screens[2]);
            Assert.DoesNotContain("btn_kaoshi", screens[2]);
            // Four bulbs spent on hints, three given by the exam.
            string prefs = Prefs(game);
            // The worked count is 4 bulbs saved, minus 4 spent, plus 3 given, which leaves 3.
            Assert.Contains("\"gameTipCount\":3", prefs);
            // Passing the exam appends 1 to ExamIds and 2 to HeroIds, serialized in this key
            // order.
            Assert.Contains("\"ExamIds\":[1],\"HeroIds\":[1,2]", prefs);
        }

        [Fact]
        public void running_out_of_time_opens_the_fail_window_whose_retry_restarts_the_exam_and_home_goes_home()
        {
            using PlayerRun game = ExamDue();
            // InExam ends about 2 s into the exam. After wait 54 roughly 56 s have passed, so the
            // timer still shows a single digit. The next 8 s take it past 60 s into the fail
            // window. After retrying, wait 62 lets the restarted exam run out again so that
            // Btn_Home can be clicked.
            string output = game.Play(InExam(
                "wait 54", "screen", "wait 8", "screen",
                "click Tanc_Fail/com/Btn_again", "wait 2", "screen",
                "wait 62", "click Tanc_Fail/com/Btn_Home", "wait 1", "screen"));
            var screens = PlayerRun.Screens(output);

            // The countdown runs from the exam table's 60 s and ends the exam one tick after it shows 0.
            Assert.Matches("GameUI/time  text \"[1-9]秒\"", screens[0]);
            Assert.DoesNotContain("Tanc_Fail", screens[0]);
            Assert.Contains("GameUI/time  text \"0秒\"", screens[1]);
            Assert.Contains("Tanc_Fail/com/Btn_again", screens[1]);
            // Two seconds after retry the timer is back in the 50s, which shows Btn_again
            // restarted the countdown from 60 s.
            Assert.Matches("GameUI/time  text \"5[0-9]秒\"", screens[2]);
            Assert.DoesNotContain("Tanc_Fail", screens[2]);
            Assert.StartsWith("HomeUI", screens[3]);
            Assert.Contains("HomeUI/btn_kaoshi  button", screens[3]);
            Assert.DoesNotContain("GameUI", screens[3]);
            Assert.DoesNotContain("Tanc_Fail", screens[3]);
        }
    }
}
