/*
 * Two tests exercise the in-game console (the GMUI window). The first plays a scripted session
 * through a PlayerRun: it types commands into GMUI/input, recalls them with the arrow keys, and
 * opens the level editor on level 3 to swap a blank. It then saves the level to the repo's
 * StreamingAssets and jumps straight into level 3 with goto=3. The second skips the player process
 * entirely: it points the persistent data at an empty temp folder, rebuilds the UserDataManager
 * singleton, and calls the console's private AnalysisStr parser by reflection to check the gold
 * balance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit never runs two tests of one collection in parallel. This keeps tests sharing this name
    /// from racing on static state, such as Host.PersistentDataPath and the UserDataManager
    /// singleton that the gold test replaces.
    /// </summary>
    [Collection("Game statics")]
    public class ConsoleTests
    {
        [Fact]
        public void the_console_on_home_recalls_commands_edits_and_saves_a_level_and_goes_to_a_level()
        {
            using PlayerRun game = new PlayerRun();
            game.SkipTutorial();
            // The editor's btn_save is expected to write this file. The test reads it back after
            // the session and deletes it in finally.
            string saved = Path.Combine(Host.FindRepo(), "src", "StreamingAssets", "Leveldata", "level_3.json");
            try
            {
                // Screens come back in the order of the script's "screen" commands. [0] is the
                // freshly opened console, [1] is after UpArrow, [2] is after DownArrow, [3] is the
                // editor on level 3, [4] is after the two cell clicks and the save, and [5] is
                // after goto=3.
                var screens = PlayerRun.Screens(game.Play(
                    "wait 6", "click BottomUI/btn02", "wait 2",
                    "click HomeUI/com_level", "wait 1", "screen",
                    "type GMUI/input gold=100\\n", "wait 1",
                    "click HomeUI/com_level", "wait 1", "type GMUI/input gold=-30\\n", "wait 1",
                    "click HomeUI/com_level", "wait 1", "key Space", "wait 0.2",
                    "key UpArrow", "wait 0.2", "screen", "key DownArrow", "wait 0.2", "screen",
                    "type GMUI/input 3", "click GMUI/btn_editor", "wait 1", "screen",
                    "click GMUI/EditorUI/topicMap/10", "click GMUI/EditorUI/topicMap/13", "click GMUI/EditorUI/btn_save", "wait 1", "screen",
                    "click GMUI/EditorUI/Btn_home", "type GMUI/input goto=3\\n", "wait 2", "screen"));

                Assert.Contains("GMUI/input  input \"空格输入！\"", screens[0]);
                Assert.Contains("GMUI/input  input \"gold=100\"", screens[1]);
                Assert.Contains("GMUI/input  input \"gold=-30\"", screens[2]);
                // Level 3 in the editor: 兔 (cell 13) is a blank, 守 (cell 10) is shown; a click swaps each.
                Assert.Contains("EditorUI/topicMap/10/item/word  text \"守\"", screens[3]);
                // A cell whose text line ends straight after "text", with no quoted value, is
                // shown empty, that is, as a blank.
                Assert.Contains("EditorUI/topicMap/13/item/word  text\n", screens[3]);
                Assert.Contains("EditorUI/topicMap/13/item/word  text \"兔\"", screens[4]);
                // The saved file may begin with a byte-order mark, which JsonDocument.Parse would
                // reject as a leading character.
                JsonElement level = JsonDocument.Parse(File.ReadAllText(saved).TrimStart('\uFEFF')).RootElement;
                // GetRawText compares the array's exact serialized form, so the order and the
                // spacing of the saved answer list both matter.
                Assert.Equal("[0,4,7,9]", level.GetProperty("answer").GetRawText());
                Assert.Contains("\"守株待兔\"", File.ReadAllText(saved));
                // goto=3 plays level 3 in place of Home.
                Assert.StartsWith("GameUI", screens[5]);
                // Checking that HomeUI is gone shows the level replaced Home rather than opening
                // on top of it.
                Assert.DoesNotContain("HomeUI", screens[5]);
                Assert.Contains("GameUI/gameLevel  text \"3\"", screens[5]);
                Assert.Contains("GameUI/topicMap/10/item/word  text \"守\"", screens[5]);
            }
            finally
            {
                File.Delete(saved);
                // The Leveldata folder is removed only when the deleted file was its last entry,
                // so other files in it are kept.
                if (Directory.GetFiles(Path.GetDirectoryName(saved)).Length == 0) Directory.Delete(Path.GetDirectoryName(saved));
            }
        }

        [Fact]
        public void The_gold_command_adds_the_typed_gold()
        {
            // Kept so finally can restore the path for later tests in the collection.
            string data = Host.PersistentDataPath;
            // A fresh GUID folder holds no saves, so Init below starts from a new player's data.
            Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "console-test-" + Guid.NewGuid().ToString("N"));
            // No PlayerRun loads the tables in this test, so the prototype resource is
            // deserialized into PropertyManager by hand before the user data is built.
            PropertyManager.Instance().propertyData = BXExcelUtil.DeserializeClass<PropertyData>(((TextAsset)Resources.Load("Data/Prototype/prototype")).bytes);
            // A new player's saves, whatever other tests left in the user data.
            typeof(SingleBase<UserDataManager>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // With the static instance field cleared, Instance() builds a new manager, and Init
            // reads from the empty temp folder.
            UserDataManager.Instance().Init();
            FUIWindow_GMUIVO console = new FUIWindow_GMUIVO();
            // AnalysisStr is a private instance method, so it is found by reflection and invoked
            // with the raw console text, newline included.
            MethodInfo analysis = typeof(FUIWindow_GMUIVO).GetMethod("AnalysisStr", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                // Reading the balance first makes the assertion relative (before plus 100),
                // whatever gold a new player starts with.
                int gold = UserDataManager.GetCurrency(CurrencyType.gold);
                analysis.Invoke(console, new object[] { "gold=100\n" });
                Assert.Equal(gold + 100, UserDataManager.GetCurrency(CurrencyType.gold));
            }
            finally
            {
                // The temp folder is deleted recursively with its saves before the previous path
                // is restored.
                if (Directory.Exists(Host.PersistentDataPath)) Directory.Delete(Host.PersistentDataPath, true);
                Host.PersistentDataPath = data;
            }
        }
    }
}
