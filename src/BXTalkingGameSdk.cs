/*
 * Wraps the TalkingData game analytics SDK in static methods that catch and log their own
 * exceptions, except GetDeviceId and GetOAID. Init stores the app key and, when it is non-empty,
 * enables background sessions, starts a session and tags the device profile with a channel_version
 * server string. Only Event checks the stored key: it drops events while the key is empty and
 * copies the string attributes into the object-valued map TalkingData expects. Level calls map to
 * missions: start and reset both begin a mission, while fail and exit both report OnFailed with
 * different causes.
 */
using System.Collections.Generic;
using System;
using LitJson;

public class BXTalkingGameSdk
{

    public static string GAME_CONFIG_PARAM_APP_KEY = "TalkingAppKey";

    private static string _appkey = "";

    public static void Init(string appkey, string channel, string version)
    {
        try
        {
            // The key is stored before the empty check, so an empty or null key leaves Event
            // disabled for all later calls.
            _appkey = appkey;
            if (_appkey == null || _appkey.Equals("")) {
                return;
            }

            TalkingDataGA.BackgroundSessionEnabled();

            TalkingDataGA.OnStart(appkey, channel);

            // For example, channel "hw" and version "1.2" give the server tag "hw_1.2". The
            // profile id is the device id until ProfileSignIn sets a user id.
            TDGAProfile.SetProfile(TalkingDataGA.GetDeviceId()).SetGameServer(channel + "_" + version);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk Init:" + e);
        }
    }

    public static void ProfileSignIn(string userId)
    {
        try
        {
            TDGAProfile.SetProfile(userId);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk ProfileSignIn:" + e);
        }
    }

    public static string GetDeviceId() {

        return TalkingDataGA.GetDeviceId();

    }

    public static string GetOAID() {
        return TalkingDataGA.GetOAID();
    }

    public static void Event(string eventId, Dictionary<string, string> data)
    {
        try
        {
            if (_appkey == null || _appkey.Equals("")) {
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // A null data map throws here; the exception is caught and logged below and no event
            // is sent.
            foreach (string key in data.Keys)
            {
                dic.Add(key, data[key]);
            }
            TalkingDataGA.OnEvent(eventId, dic);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk Event:" + e);
        }
    }

    public static void StartLevel(string level)
    {
        try
        {
            TDGAMission.OnBegin(level);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk StartLevel:" + e);
        }
    }

    public static void ResetLevel(string level)
    {
        try
        {
            TDGAMission.OnBegin(level);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk ResetLevel:" + e);
        }
    }

    public static void FinishLevel(string level)
    {
        try
        {
            TDGAMission.OnCompleted(level);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk FinishLevel:" + e);
        }
    }

    /// <summary>
    /// The manager calls this without a cause, so failures are reported with "die".
    /// </summary>
    public static void FailLevel(string level, string failedCause = "die")
    {
        try
        {
            TDGAMission.OnFailed(level, failedCause);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk FailLevel:" + e);
        }
    }

    public static void ExitLevel(string level, string failedCause = "exit")
    {
        try
        {
            TDGAMission.OnFailed(level, failedCause);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("TalkingGameSdk ExitLevel:" + e);
        }
    }
}
