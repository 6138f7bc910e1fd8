// Stands in for the Unity player: starts the game's first scene, runs its frames and takes the tester's commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Servers;
using StandIn;
using UnityEngine;

static class Program
{
    static float fps, speed;

    static int Main(string[] args)
    {
        // Settings: player.json beside the player, each key overridable as --key value.
        Dictionary<string, string> cli = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2) cli[args[i].TrimStart('-')] = args[i + 1];
        string settingsFile = cli.TryGetValue("settings", out string sf) ? sf : Path.Combine(AppContext.BaseDirectory, "player.json");
        JsonObject settings = JsonNode.Parse(File.ReadAllText(settingsFile)).AsObject();
        string Setting(string key) => cli.TryGetValue(key, out string v) ? v : settings[key]?.ToString() ?? "";
        string repo = Host.FindRepo() ?? Directory.GetCurrentDirectory();
        string FromRepo(string path) => Path.GetFullPath(Path.Combine(repo, path));

        fps = float.Parse(Setting("fps"), CultureInfo.InvariantCulture);
        speed = float.Parse(Setting("speed"), CultureInfo.InvariantCulture);
        Host.Latency = float.Parse(Setting("latency"), CultureInfo.InvariantCulture);
        Host.ScreenWidth = int.Parse(Setting("width"));
        Host.ScreenHeight = int.Parse(Setting("height"));
        Host.PersistentDataPath = FromRepo(Setting("data"));
        Directory.CreateDirectory(Host.PersistentDataPath);

        using GameServers servers = new GameServers(FromRepo(Setting("servers")), Path.Combine(Host.PersistentDataPath, "servers-accounts.json"));
        int port = servers.Start(int.Parse(Setting("port")));
        foreach (KeyValuePair<string, JsonNode> host in settings["hostMap"].AsObject())
            Host.HostMap[host.Key] = host.Value.ToString().Replace("{port}", port.ToString());

        // The roots each scene holds in the build; scenes are not part of the project.
        Host.Scenes["0"] = () =>
        {
            new GameObject("BXSDKManager").AddComponent<BXSDKManager>();
            new GameObject("Logo").AddComponent<BXChannelLogoBase>();
        };
        Host.Scenes["1"] = () => new GameObject("title").transform.SetParent(new GameObject("Spine_cover").transform);
        Host.Scenes["Battle"] = () => { };
        Host.Scenes["0"]();

        BlockingCollection<string> commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        long frames = 0;
        while (!Host.Quit)
        {
            if (commands.TryTake(out string command, 0))
            {
                Run(command.Trim());
                continue;
            }
            if (commands.IsCompleted) break;
            // Between commands the game runs on in real time, sped up by the speed setting.
            frames++;
            // Every frame advances the game clock by exactly 1/fps, no matter how much real time
            // passed; Unity measures deltaTime from the real frame time.
            Host.Step(1 / fps);
            double ahead = frames / (fps * speed) - clock.Elapsed.TotalSeconds;
            if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            else if (ahead < -1) frames = (long)(clock.Elapsed.TotalSeconds * fps * speed);
        }
        return 0;
    }

    static void Frames(float seconds)
    {
        for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds * fps)); i < n && !Host.Quit; i++)
        {
            Host.Step(1 / fps);
            Thread.Sleep(TimeSpan.FromSeconds(1 / (fps * speed)));
        }
    }

    static void Run(string command)
    {
        string[] parts = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].StartsWith("#")) return;
        Console.WriteLine("> " + command);
        string result = "";
        switch (parts[0])
        {
            case "screen":
                result = string.Concat(Host.Sprites().Select(name => "sprite " + name + "\n")) + UIScreen.Print();
                break;
            case "click" when parts.Length > 1:
                result = UIScreen.Click(command.Substring(6).Trim());
                Frames(0);
                break;
            case "type" when parts.Length > 1:
                result = UIScreen.Type(parts[1], parts.Length > 2 ? parts[2].Replace("\\n", "\n") : "");
                Frames(0);
                break;
            case "key" when parts.Length > 1 && Enum.TryParse(parts[1], out KeyCode key):
                Input.Press(key);
                Frames(0);
                break;
            case "wait" when parts.Length > 1:
                Frames(float.Parse(parts[1], CultureInfo.InvariantCulture));
                break;
            case "quit":
                Host.Quit = true;
                break;
            default:
                result = "unknown command: " + command;
                break;
        }
        if (result.Length > 0) Console.WriteLine(result.TrimEnd('\n'));
    }
}
