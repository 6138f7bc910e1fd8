// Stands in for the Umeng GA and TalkingData GA statistics SDKs: events are printed by the device stand-in.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace Umeng.GA
{
    public enum PaySource { 移动 = 1, 联通, 电信 }

    public enum BonusSource { 玩家赠送 = 1 }
}

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Device.Print("[talkingdata] start " + appId + " " + channelId);
    public static void BackgroundSessionEnabled() { }
    public static string GetDeviceId() => Device.DeviceId;
    public static string GetOAID() => Device.DeviceId;
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) =>
        Device.Print("[talkingdata] " + actionId + " " + string.Join(",", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)));
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => Device.Print("[talkingdata] mission begin " + missionId);
    public static void OnCompleted(string missionId) => Device.Print("[talkingdata] mission completed " + missionId);
    public static void OnFailed(string missionId, string cause) => Device.Print("[talkingdata] mission failed " + missionId + " " + cause);
}

public class TDGAProfile
{
    public static TDGAProfile SetProfile(string profileId) => new TDGAProfile();
    /// <summary>
    /// The server name is dropped in this stub, whereas TalkingData attaches it to the player's
    /// profile.
    /// </summary>
    public void SetGameServer(string gameServer) { }
}
