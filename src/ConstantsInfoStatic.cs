/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Holds tunable constants loaded from data and exposes them through static getters. Init publishes
/// the loaded object so that the getters read it.
/// </summary>
[ProtoContract]
public class ConstantsInfoStatic 
{
    [ProtoMember(1)] public float levelAwardGoldA = 50f;
    [ProtoMember(2)] public float levelAwardGoldB = 0.7f;
    [ProtoMember(3)] public float levelAwardGoldC = 50f;
    [ProtoMember(4)] public float offlineAwardA = 50f;
    [ProtoMember(5)] public float offlineAwardB = 1f;
    [ProtoMember(6)] public float offlineAwardC = 500f;
    [ProtoMember(7)] public float offlineAwardGoldA = 2f;
    [ProtoMember(8)] public float offlineAwardGoldB = 1.5f;
    [ProtoMember(9)] public float offlineAwardGoldC = 48f;
    [ProtoMember(10)] public int offlineminTime = 3;
    [ProtoMember(11)] public int offlineMaxTime = 120;
    [ProtoMember(12)] public string tutorial_first_win = "点击升级，过关更轻松！";
    /// <summary>
    /// These are plain values with no range check, here or in the getters, so whatever the data
    /// holds is returned as is.
    /// </summary>
    [ProtoMember(13)] public int levelRedPacketVideoStart = 3;
    [ProtoMember(14)] public int levelRedPacketVideoLoop = 3;
    [ProtoMember(15)] public int appraiseGame = 1000;
    [ProtoMember(16)] public float chatMainWaittime = 1.7f;
    [ProtoMember(17)] public int chatAccessVideo = 20;
    /// <summary>
    /// The default is 1024. No bound or sign check is applied when the value is loaded or read.
    /// </summary>
    [ProtoMember(18)] public int chatMessageCapacity = 1024;

    /// <summary>
    /// Every static getter reads this field. It stays null until Init runs, so reading any getter
    /// earlier throws a NullReferenceException.
    /// </summary>
    static ConstantsInfoStatic instance;

    /// <summary>
    /// Each call replaces the published object, so the most recent Init wins.
    /// PropertyStaticData.Init calls this after the data is deserialized.
    /// </summary>
    public void Init()
    {
        instance = this;
    }

    /// <summary>
    /// Each getter reads the current instance on every access, so values follow whichever object
    /// was last passed to Init; nothing is cached.
    /// </summary>
    public static float LevelAwardGoldA
    {
        get { return instance.levelAwardGoldA; }
    }
    public static float LevelAwardGoldB
    {
        get { return instance.levelAwardGoldB; }
    }
    public static float LevelAwardGoldC
    {
        get { return instance.levelAwardGoldC; }
    }
    public static float OfflineAwardA
    {
        get { return instance.offlineAwardA; }
    }
    public static float OfflineAwardB
    {
        get { return instance.offlineAwardB; }
    }
    public static float OfflineAwardC
    {
        get { return instance.offlineAwardC; }
    }
    public static float OfflineAwardGoldA
    {
        get { return instance.offlineAwardGoldA; }
    }
    public static float OfflineAwardGoldB
    {
        get { return instance.offlineAwardGoldB; }
    }
    public static float OfflineAwardGoldC
    {
        get { return instance.offlineAwardGoldC; }
    }
    public static int OfflineminTime
    {
        get { return instance.offlineminTime; }
    }
    public static int OfflineMaxTime
    {
        get { return instance.offlineMaxTime; }
    }
    public static string Tutorial_first_win
    {
        get { return instance.tutorial_first_win; }
    }
    public static int LevelRedPacketVideoStart
    {
        get { return instance.levelRedPacketVideoStart; }
    }
    public static int LevelRedPacketVideoLoop
    {
        get { return instance.levelRedPacketVideoLoop; }
    }
    public static int AppraiseGame
    {
        get { return instance.appraiseGame; }
    }
    public static float ChatMainWaittime
    {
        get { return instance.chatMainWaittime; }
    }
    public static int ChatAccessVideo
    {
        get { return instance.chatAccessVideo; }
    }
    public static int ChatMessageCapacity
    {
        get { return instance.chatMessageCapacity; }
    }
}
