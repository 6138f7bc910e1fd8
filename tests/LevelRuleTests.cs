/*
 * Calls the level board's idiom check and the unlock rules of the teacher, house and exam tables
 * directly, without the player. The player's saves are set by writing the UserDataManager
 * singleton's private fields through reflection, and private board methods are called by name.
 * Renaming any of those members therefore breaks these tests when they run, not when they build.
 * Each table helper numbers its rows from 1 in argument order and gives each row its argument as
 * levelId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AllGlobal;
using FairyGUI;
using Xunit;

namespace Tests
{
    /// <summary>The rules the level and home jobs rest on, called directly: the idiom check of the board and what unlocks next.</summary>
    [Collection("Game statics")]
    public class LevelRuleTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Building the game window below needs the AllGlobal and Game packages loaded and the
        /// generated classes bound first. Tests in the Game statics collection do not run in
        /// parallel with one another, and they share these packages and singletons.
        /// </summary>
        static LevelRuleTests()
        {
            UIPackage.AddPackage("UI/AllGlobal");
            UIPackage.AddPackage("UI/Game");
            FairyGUIBinders.bindAll();
        }

        /// <summary>
        /// Invokes a private parameterless instance method by name. A misspelt name gives a
        /// NullReferenceException, and an exception thrown inside the method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object o, string method) => o.GetType().GetMethod(method, Private).Invoke(o, null);
        static T Field<T>(object o, string field) => (T)o.GetType().GetField(field, Private).GetValue(o);

        /// <summary>The player's saved level and what they own, in place of the saves.</summary>
        static void Player(int level, int[] teachers, int[] houses, int[] exams)
        {
            // Only level is set on the fresh UserData, so every other field keeps its default.
            typeof(UserDataManager).GetField("_userData", Private).SetValue(UserDataManager.Instance(), new UserData { level = level });
            typeof(UserDataManager).GetField("_gameRecord", Private).SetValue(UserDataManager.Instance(),
                new GameDataRecord { TeacherIds = teachers.ToList(), HouseIds = houses.ToList(), ExamIds = exams.ToList() });
        }

        /// <summary>
        /// For example, Teachers(1, 4) gives row id 1 at levelId 1 and row id 2 at levelId 4.
        /// </summary>
        static TeacherManager Teachers(params int[] levels) =>
            new TeacherManager { infos = levels.Select((l, i) => new TeacherInfoPO { id = i + 1, levelId = l }).ToList() };

        static HouseManager Houses(params int[] levels) =>
            new HouseManager { infos = levels.Select((l, i) => new HouseInfoPO { id = i + 1, levelId = l }).ToList() };

        static ExamManager Exams(params int[] levels) =>
            new ExamManager { infos = levels.Select((l, i) => new ExamInfoPO { id = i + 1, levelId = l }).ToList() };

        [Fact]
        public void A_wrong_idiom_stays_a_solved_one_leaves_the_board_and_a_shared_character_elsewhere_joins_no_idiom()
        {
            // 一心一意 across, 心花怒放 down from its 心, and 花好月圆 across further down: the blank 花 of one
            // idiom must not hold up the other.
            LevelData level = new LevelData
            {
                word = "一心一意花怒放花好月圆".Select(c => c.ToString()).ToList(),
                idiom = new List<string> { "一心一意", "心花怒放", "花好月圆" },
                posx = new List<int> { 2, 3, 4, 5, 3, 3, 3, 2, 3, 4, 5 },
                posy = new List<int> { 6, 6, 6, 6, 5, 4, 3, 1, 1, 1, 1 },
                answer = new List<int> { 3, 4, 7 },
            };
            FUIWindow_GameUIVO board = new FUIWindow_GameUIVO();
            board.SetWindow(Game.UI_GameUI.CreateInstance());
            typeof(FUIWindow_GameUIVO).GetField("_levelData", Private).SetValue(board, level);
            Call(board, "UpdateRiddleList");
            Call(board, "SetIdiomItemDic");
            // answer 3, 4 and 7 index word, so the blanks are 意 at (5,6), 花 at (3,5) and 花 at
            // (2,1), kept in that order.
            List<UI_word_item> blanks = Field<List<UI_word_item>>(board, "_wordItems");
            Dictionary<string, List<UI_word_item>> left = Field<Dictionary<string, List<UI_word_item>>>(board, "_idiomItems");
            Assert.Equal(new[] { "意", "花", "花" }, blanks.Select(b => b._text));
            // Each idiom keeps all four of its cells, and the shared 心 at (3,6) counts in both
            // 一心一意 and 心花怒放.
            Assert.All(left.Values, cells => Assert.Equal(4, cells.Count));

            // A wrong character in the blank of 一心一意 makes the check fail and removes no idiom.
            blanks[0].m_item.m_word.text = "花";
            Assert.False((bool)Call(board, "CheckIdiom"));
            Assert.Equal(3, left.Count);

            blanks[0].m_item.m_word.text = "意";
            blanks[1].m_item.m_word.text = "花";
            // With 意 and the 花 at (3,5) filled, the across and the down idiom are both complete
            // and leave the dictionary. 花好月圆 stays, because its own 花 cell at (2,1) is still blank
            // even though the same character is filled elsewhere.
            Assert.True((bool)Call(board, "CheckIdiom"));
            Assert.Equal(new[] { "花好月圆" }, left.Keys);

            blanks[2].m_item.m_word.text = "花";
            Assert.True((bool)Call(board, "CheckIdiom"));
            Assert.Empty(left);
        }

        [Fact]
        public void A_teacher_house_or_exam_is_due_once_its_level_is_cleared_until_it_is_owned_first_in_table_order()
        {
            // A row is due once the saved level is above its levelId, that is, once that level is
            // cleared, and it stays due until its id is owned.
            TeacherManager teachers = Teachers(1, 4);
            HouseManager houses = Houses(0, 2, 5);
            ExamManager exams = Exams(1, 6);

            // At level 1 nothing is due: teacher 1 and exam 1 need level 1 cleared, house 1
            // (levelId 0) is owned, and house 2 needs level 2.
            Player(1, new int[0], new[] { 1 }, new int[0]);
            Assert.Null(teachers.UpTeacherInfo());
            Assert.Null(houses.UpHouseInfo());
            Assert.Null(exams.UpExamInfo());

            // At level 2, teacher 1 and exam 1 are due, but house 2 (levelId 2) is not, because 2
            // is not above 2.
            Player(2, new int[0], new[] { 1 }, new int[0]);
            Assert.Equal(1, teachers.UpTeacherInfo().id);
            Assert.Null(houses.UpHouseInfo());
            Assert.Equal(1, exams.UpExamInfo().id);

            // Owning teacher 2 does not skip teacher 1, since the first unowned cleared row in
            // table order is the one returned. Exam 2 (levelId 6, below 7) is due.
            Player(7, new[] { 2 }, new[] { 1, 3 }, new[] { 1 });
            Assert.Equal(1, teachers.UpTeacherInfo().id);
            Assert.Equal(2, houses.UpHouseInfo().id);
            Assert.Equal(2, exams.UpExamInfo().id);

            Player(7, new[] { 1, 2 }, new[] { 1, 2, 3 }, new[] { 1, 2 });
            Assert.Null(teachers.UpTeacherInfo());
            Assert.Null(houses.UpHouseInfo());
            Assert.Null(exams.UpExamInfo());
        }

        [Fact]
        public void The_levels_left_count_the_current_level_toward_the_one_after_the_last_owned()
        {
            TeacherManager teachers = Teachers(1, 4);
            HouseManager houses = Houses(0, 2, 5);
            ExamManager exams = Exams(3, 6);

            // Nothing owned yet counts toward the first row.
            Player(1, new int[0], new[] { 1 }, new int[0]);
            // The count is the next row's levelId minus the level plus 1: teacher 1 gives 1 - 1 +
            // 1 = 1, house 2 (after owned house 1) gives 2 - 1 + 1 = 2, and exam 1 gives 3 - 1 + 1
            // = 3.
            Assert.Equal(1, teachers.ForTeacherLevelNum());
            Assert.Equal(2, houses.ForHouseLevelNum());
            Assert.Equal(3, exams.ForExamLevelNum());

            Player(2, new[] { 1 }, new[] { 1, 2 }, new[] { 1 });
            // At level 2, teacher 2 gives 4 - 2 + 1 = 3, house 3 gives 5 - 2 + 1 = 4, and exam 2
            // gives 6 - 2 + 1 = 5.
            Assert.Equal(3, teachers.ForTeacherLevelNum());
            Assert.Equal(4, houses.ForHouseLevelNum());
            Assert.Equal(5, exams.ForExamLevelNum());

            Player(9, new[] { 1, 2 }, new[] { 1, 2, 3 }, new[] { 1, 2 });
            // With every row owned there is no next row, and the count is 0.
            Assert.Equal(0, teachers.ForTeacherLevelNum());
            Assert.Equal(0, houses.ForHouseLevelNum());
            Assert.Equal(0, exams.ForExamLevelNum());
        }
    }
}
