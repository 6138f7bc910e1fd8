/*
 * Finds src/Resources by climbing from the test binaries' folder. The first test parses every
 * level_*.json, places its characters on a 9x9 grid, locates each idiom as a horizontal or
 * vertical run of four cells, and requires every blank to lie on one of those runs. The second
 * test checks that each loadId in the level, chat-level and exam tables names an existing level
 * file. It also checks that the tutorial level's first blank has the smallest index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Checks the level files in src/Resources against the rules FUIWindow_GameUIVO rests on, and that the
    /// tables point only at level files that exist.
    /// </summary>
    public class LevelDataTests
    {
        /// <summary>
        /// Computed once when the class is first used. If FindResources throws, every test in the
        /// class fails.
        /// </summary>
        static readonly string Resources = FindResources();

        static string FindResources()
        {
            // Checks each ancestor of the test binaries' folder in turn, up to the file-system
            // root.
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string path = Path.Combine(d.FullName, "src", "Resources");
                if (Directory.Exists(path)) return path;
            }
            throw new DirectoryNotFoundException("src/Resources above " + AppContext.BaseDirectory);
        }

        static JsonElement Read(string relativePath) =>
            JsonDocument.Parse(File.ReadAllText(Path.Combine(Resources, relativePath))).RootElement;

        /// <summary>
        /// For example, loadId 10 gives Data/LevelData/level_10.json, relative to Resources.
        /// </summary>
        static string LevelPath(int loadId) => Path.Combine("Data", "LevelData", "level_" + loadId + ".json");

        [Fact]
        public void Every_level_file_is_a_consistent_crossword_of_known_idioms()
        {
            JsonElement wordInfo = Read(Path.Combine("Data", "IdiomData", "wordInfo.json"));
            string[] files = Directory.GetFiles(Path.Combine(Resources, "Data", "LevelData"), "level_*.json");
            // Without this check, an empty LevelData folder would let the loop pass with nothing
            // tested.
            Assert.NotEmpty(files);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                JsonElement level = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
                List<string> word = level.GetProperty("word").EnumerateArray().Select(e => e.GetString()).ToList();
                List<int> posx = level.GetProperty("posx").EnumerateArray().Select(e => e.GetInt32()).ToList();
                List<int> posy = level.GetProperty("posy").EnumerateArray().Select(e => e.GetInt32()).ToList();
                List<string> idioms = level.GetProperty("idiom").EnumerateArray().Select(e => e.GetString()).ToList();
                List<int> answer = level.GetProperty("answer").EnumerateArray().Select(e => e.GetInt32()).ToList();

                // word, posx and posy are parallel arrays: entry i is one cell's character and its
                // coordinates.
                Assert.True(word.Count == posx.Count && word.Count == posy.Count, name + ": word, posx and posy differ in length");
                // Each cell is listed once, so a shared cell holds one character for both of its idioms.
                Dictionary<(int x, int y), string> grid = new Dictionary<(int x, int y), string>();
                for (int i = 0; i < word.Count; i++)
                {
                    Assert.True(posx[i] >= 0 && posx[i] < 9 && posy[i] >= 0 && posy[i] < 9, name + ": cell " + i + " is off the 9x9 grid");
                    Assert.True(word[i].Length == 1, name + ": cell " + i + " does not hold one character");
                    // TryAdd returns false on a coordinate already in the grid, so duplicates fail
                    // with the clashing cell named.
                    Assert.True(grid.TryAdd((posx[i], posy[i]), word[i]), name + ": two words on cell " + posx[i] + "," + posy[i]);
                }

                // A count that shrinks under Distinct means some idiom is listed twice.
                Assert.Equal(idioms.Count, idioms.Distinct().Count());
                HashSet<(int x, int y)> idiomCells = new HashSet<(int x, int y)>();
                foreach (string idiom in idioms)
                {
                    Assert.True(idiom.Length == 4, name + ": " + idiom + " is not four characters");
                    Assert.True(wordInfo.TryGetProperty(idiom, out _), name + ": " + idiom + " is not in wordInfo");
                    // Four adjacent cells, left to right along a row or top to bottom down a column (y counts upward).
                    List<(int x, int y)> cells = null;
                    // Tries every cell holding the idiom's first character, in both directions.
                    // Because y grows upward, top to bottom steps dy = −1: a start at (2,5) going
                    // down covers (2,5), (2,4), (2,3) and (2,2).
                    foreach ((int x, int y) start in grid.Keys.Where(c => grid[c] == idiom[0].ToString()))
                        foreach ((int dx, int dy) in new[] { (1, 0), (0, -1) })
                        {
                            List<(int x, int y)> run = Enumerable.Range(0, 4).Select(k => (start.x + k * dx, start.y + k * dy)).ToList();
                            // A run matches only if all four cells exist and hold the idiom's
                            // characters in order. When several runs match, the last one found is
                            // kept.
                            if (run.Select((c, k) => grid.TryGetValue(c, out string ch) && ch == idiom[k].ToString()).All(ok => ok)) cells = run;
                        }
                    Assert.True(cells != null, name + ": " + idiom + " is not laid in four adjacent cells of a row or column");
                    // idiomCells gathers the cells of every matched idiom, so the blanks can be
                    // checked against them below.
                    idiomCells.UnionWith(cells);
                }

                Assert.NotEmpty(answer);
                // Each word index may be blanked once only.
                Assert.Equal(answer.Count, answer.Distinct().Count());
                foreach (int blank in answer)
                {
                    Assert.True(blank >= 0 && blank < word.Count, name + ": blank " + blank + " is not a word index");
                    // A blank must index a real cell, and that cell must lie on one of the matched
                    // idioms.
                    Assert.True(idiomCells.Contains((posx[blank], posy[blank])), name + ": blank " + blank + " is outside the idioms");
                }
            }
        }

        [Fact]
        public void Every_table_load_id_names_a_level_file()
        {
            // The level and chat-level tables are nested under LevelInfosPO, while the exam table
            // sits at the top level.
            JsonElement data = Read(Path.Combine("Data", "Prototype", "PropertyData.json"));
            JsonElement levels = data.GetProperty("LevelInfosPO");
            Dictionary<string, JsonElement> tables = new Dictionary<string, JsonElement>
            {
                ["LevelInfoPO"] = levels.GetProperty("LevelInfoPODic"),
                ["ChatLevelInfoPO"] = levels.GetProperty("ChatLevelInfoPODic"),
                ["ExamInfoPO"] = data.GetProperty("ExamInfoPODic"),
            };
            foreach (KeyValuePair<string, JsonElement> table in tables)
            {
                // An empty table would otherwise pass without checking any row.
                Assert.NotEmpty(table.Value.EnumerateObject());
                foreach (JsonProperty row in table.Value.EnumerateObject())
                {
                    int loadId = row.Value.GetProperty("loadId").GetInt32();
                    // The message names the table, the row key and the missing load id.
                    Assert.True(File.Exists(Path.Combine(Resources, LevelPath(loadId))), table.Key + " " + row.Name + ": no level_" + loadId);
                }
            }

            // Chat level 1 is the tutorial: loaded unshuffled, its guide fills the first blank with word[answer[0]].
            int tutorial = tables["ChatLevelInfoPO"].GetProperty("1").GetProperty("loadId").GetInt32();
            List<int> answer = Read(LevelPath(tutorial)).GetProperty("answer").EnumerateArray().Select(e => e.GetInt32()).ToList();
            // The tutorial's first listed blank must also be its lowest word index.
            Assert.Equal(answer.Min(), answer[0]);
        }
    }
}
