using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Tests
{
    /// <summary>
    /// The game started through the player as a child process, with its own data folder and server
    /// stand-in: commands go in, the printed screen comes out.
    /// </summary>
    public sealed class PlayerRun : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        public string Output = "";

        /// <summary>Runs the game with these commands, then quits; several calls are later starts of the same game.</summary>
        public string Play(params string[] commands) => Play(new string[0], commands);

        public string Play(string[] settings, params string[] commands)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
            };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--data", Data, "--speed", "10" }.Concat(settings))
                start.ArgumentList.Add(arg);
            using (Process player = Process.Start(start))
            {
                player.ErrorDataReceived += (s, e) => { };
                player.BeginErrorReadLine();
                player.StandardInput.WriteLine(string.Join("\n", commands.Append("quit")));
                player.StandardInput.Close();
                string output = player.StandardOutput.ReadToEnd();
                if (!player.WaitForExit(180000)) player.Kill();
                Output += output;
                return output;
            }
        }

        /// <summary>Writes a save into the game's PlayerPrefs before it starts.</summary>
        public void Save(string key, string value)
        {
            string file = Path.Combine(Data, "PlayerPrefs.json");
            Directory.CreateDirectory(Data);
            JsonObject prefs = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
            prefs[key] = value;
            File.WriteAllText(file, prefs.ToJsonString());
        }

        /// <summary>A save the game wrote into its PlayerPrefs, as JSON.</summary>
        public JsonNode Saved(string key) =>
            JsonNode.Parse(JsonNode.Parse(File.ReadAllText(Path.Combine(Data, "PlayerPrefs.json")))[key].GetValue<string>());

        /// <summary>
        /// Player settings for servers set as stubs/Servers/servers.json with a patch over it (a JSON
        /// object: an object value is merged key by key, any other replaces).
        /// </summary>
        public string[] Servers(string patch)
        {
            string source = Path.Combine(StandIn.Host.FindRepo(), "stubs", "Servers", "servers.json");
            JsonObject settings = JsonNode.Parse(File.ReadAllText(source), null, new System.Text.Json.JsonDocumentOptions { CommentHandling = System.Text.Json.JsonCommentHandling.Skip }).AsObject();
            settings["cdn"] = Path.Combine(Path.GetDirectoryName(source), settings["cdn"].ToString());
            foreach (var p in JsonNode.Parse(patch).AsObject().ToList())
                if (p.Value is JsonObject o && settings[p.Key] is JsonObject into)
                    foreach (var q in o.ToList()) into[q.Key] = q.Value.DeepClone();
                else settings[p.Key] = p.Value.DeepClone();
            string file = Path.Combine(Data, "servers-" + Guid.NewGuid().ToString("N") + ".json");
            Directory.CreateDirectory(Data);
            File.WriteAllText(file, settings.ToJsonString());
            return new[] { "--servers", file };
        }

        /// <summary>The tutorial is done: the game starts on the chat screen.</summary>
        public void SkipTutorial() => Save("TutorialSaveData", "{\"level\":8,\"money\":0}");

        /// <summary>The screens printed by each `screen` command, in order.</summary>
        public static List<string> Screens(string output) =>
            output.Split("> screen\n").Skip(1).Select(s => ("\n" + s).Split("\n> ")[0].Trim('\n')).ToList();

        public static string LastScreen(string output) => Screens(output).Last();

        public void Dispose()
        {
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
        }
    }
}
