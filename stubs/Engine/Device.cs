// Stands in for the Android device and its Java SDK plugins: what the game's AndroidJavaClass/AndroidJavaObject calls reach. Answers go back through the Notify_Sdk object's unifiedcallback, as on a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace StandIn
{
    public static class Device
    {
        /// <summary>What the device prints of the SDK calls (ads, web pages, statistics).</summary>
        public static Action<string> Print = line => Console.WriteLine(line);

        public const string Model = "StandIn Phone";

        /// <summary>One id per data folder, kept there.</summary>
        public static string DeviceId
        {
            get
            {
                string file = Path.Combine(Host.PersistentDataPath, "device.id");
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(Host.PersistentDataPath);
                    File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 16));
                }
                return File.ReadAllText(file);
            }
        }

        /// <summary>A call of a Java method; returns its result.</summary>
        public static object Call(string className, string method, object[] args)
        {
            switch (className + "." + method)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    return new AndroidJavaObject("com.unity3d.player.UnityPlayer$Activity");
                case "com.teldanex.slgrogue.NotchSupport.getNotchHeight":
                    return 0;
                case "com.quatator.plugin.tools.DeviceIdUtil.getDeviceOnlyId":
                    return DeviceId;
                case "com.quatator.plugin.tools.DeviceIdUtil.getPhoneModel":
                    return Model;
                case "com.unity3d.player.UnityPlayer$Activity.notifySdkUnified":
                    Notify(JsonNode.Parse((string)args[0]));
                    return null;
                case "com.unity3d.player.UnityPlayer$Activity.SystemExit":
                    Application.Quit();
                    return null;
                default:
                    Print("[device] " + method + " " + string.Join(" ", args));
                    return null;
            }
        }

        static void Notify(JsonNode call)
        {
            string handler = (string)call["handlerName"], method = (string)call["methodName"], param = (string)call["methodParam"];
            Print("[sdk] " + handler + "." + method + " " + param);
            switch (method)
            {
                case "showRewardVideo":
                    // The video starts, is watched to its end and rewards.
                    Answer("23004", 1, ("handlerName", handler), ("desc", "play"));
                    Answer("23001", 1, ("handlerName", handler), ("desc", "reward"));
                    break;
                case "Auth" when handler == "bxWechat":
                    // The app goes to the background while WeChat asks, then comes back with the user.
                    Host.Post(() => Host.Pause(true));
                    Host.Post(() => Host.Pause(false));
                    string user = new JsonObject { ["uid"] = "wx" + DeviceId, ["param"] = new JsonObject() }.ToJsonString();
                    Answer("1001", 1, ("user", user), ("desc", "ok"));
                    break;
                case "getInstallSourceInfo":
                    Answer("1901", 1, ("desc", "55"));
                    break;
                case "Pay":
                    Answer("1002", 0, ("desc", "unpaid"));
                    break;
            }
        }

        /// <summary>Sends a notify to the game on the next frame, as UnitySendMessage does.</summary>
        static void Answer(string id, int type, params (string key, string value)[] param)
        {
            JsonObject p = new JsonObject();
            foreach ((string key, string value) in param) p[key] = value;
            string json = new JsonObject { ["id"] = id, ["type"] = type, ["param"] = p }.ToJsonString();
            Host.Post(() => SendMessage("Notify_Sdk", "unifiedcallback", json));
        }

        /// <summary>UnitySendMessage: calls a method by name on the components of a named object.</summary>
        public static void SendMessage(string objectName, string method, string arg)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) return;
            foreach (Component c in go.components.ToList())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m?.Invoke(c, new object[] { arg });
            }
        }
    }
}

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)StandIn.Device.Call(className, fieldName, new object[0]);

        public void CallStatic(string methodName, params object[] args) => StandIn.Device.Call(className, methodName, args);

        public ReturnType Call<ReturnType>(string methodName, params object[] args) => (ReturnType)StandIn.Device.Call(className, methodName, args);

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
