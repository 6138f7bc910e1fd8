/*
 * Reads online parameters for red packets, ads, auto-play video and tips, and turns each into a
 * bool, int or float with a local default. Every lookup goes through BXSDK, and the code treats -1
 * from its int getter as an absent key. The shared helpers IsOpenDataDefOn, IsOpenDataDefOff,
 * GetIntParamDef and GetOLFloatParameter map that -1 to a default. Many checks first consult the
 * test-mode flag or the channel test-mode check, and these override the online value. Checks based
 * on level compare against UserDataManager.User.level, so their results change as the player
 * advances.
 */
using System;
using UnityEngine;
public class OnlineParamManager : SingleBase<OnlineParamManager>
{
    /// <summary>
    /// Key of the test-mode flag. It defaults to on when missing, and several getters below
    /// short-circuit on it.
    /// </summary>
    public const string melbeTroTestMode = "melbeTroTestMode";

    /// <summary>
    /// 红包开关
    /// </summary>
    public const string OPEN_REDPACKET = "OPEN_REDPACKET";

    /// <summary>
    /// 开吃红红包开关
    /// </summary>
    public const string OPEN_ATM_RED = "OPEN_ATM_RED";

    /// <summary>
    /// 关闭红包激励视频广告倒计时
    /// </summary>
    public const string BTN_RED_CLOSE_DELAY_SHOWTIME = "BTN_RED_CLOSE_DELAY_STIME";

    /// <summary>
    /// 开启新手指引
    /// </summary>
    public const string OPEN_AD_GUIDE_SWITCH = "OPEN_GUIDE_SWITCH";
    /// <summary>
    /// 退出红包插屏广告显示次数
    /// </summary>
    public const string WINDOW_SHOW_INSTER_AD_COUNT = "WINDOW_SHOW_INSTER_AD_COUNT";
    /// <summary>
    /// 退出红包原生广告显示次数 
    /// </summary>
    public const string WINDOW_SHOW_NAVICE_AD_COUNT = "WINDOW_SHOW_NAVICE_AD_COUNT";
    /// <summary>
    /// 关闭视频广告倒计时
    /// </summary>
    public const string BTN_VIDEO_CLOSE_DELAY_SHOWTIME = "BTN_VIDEO_CLOSE_DELAY_SHOWTIME";

    /// <summary>
    /// 所有广告屏蔽总开关
    /// </summary>
    public const string OPEN_SHIELD_ALLAD = "OPEN_SHIELD_ALLAD";

    /// <summary>
    /// 红包弹窗位置
    /// </summary>
    public const string LEVEL_REDPACK_POPUP = "LEVEL_REDPACK_POPUP";

    /// <summary>
    /// 红包弹窗循环
    /// </summary>
    public const string LEVEL_REDPACK_POPUP_LOOP = "LEVEL_REDPACK_POPUP_LOOP";

    /// <summary>
    /// 设置android正式发布开屏广告的关卡数
    /// </summary>
    public const string SET_SPLASH_ACTIVITY_ON_LEVEL = "SET_SPLASH_ACTIVITY_ON_LEVEL";

    /// <summary>
    /// ios评论弹窗开关
    /// </summary>
    public const string POPUP_APPSTORE_COMMENT = "POPUP_APPSTORE_COMMENT";
    /// <summary>
    ///  双金币双红包
    /// </summary>
    public const string OPEN_DOUBLE_GOLD_AND_RED = "OPEN_DOUBLE_GOLD_AND_RED";
    /// <summary>
    ///  自动看视频总开关
    /// </summary>
    public const string OPEN_AUTO_VIDEO = "OPEN_AUTO_VIDEO";
    /// <summary>
    ///  广告调用出错情况下　强制自动看成功
    /// </summary>
    public const string OPEN_FORCE_AUTO_VIDEO = "OPEN_FORCE_AUTO_VIDEO";
    /// <summary>
    /// 自动看视频的关卡起始位置
    /// </summary>
    public const string AUTO_PLAY_VIDEO_LEVEL = "OPEN_AUTO_PLAY_VIDEO_LEVEL";
    /// <summary>
    /// 自动看视频的循环关卡
    /// </summary>
    public const string AUTO_PLAY_VIDEO_LOOP = "AUTO_PLAY_VIDOE_LOOP";

    /// <summary>
    /// 聊天群是否能加入
    /// </summary>
    public const string SHIELD_CHAT_GROUP = "SHIELD_CHAT_GROUP";

    /// <summary>
    /// 消耗提示的开启关卡
    /// </summary>
    public const string GAME_TIP_OPEN_LEVEL = "GAME_TIP_OPEN_LEVEL";

    /// <summary>
    /// 考试的实际奖励
    /// </summary>
    public const string GAME_TIP_EXAM_AWARD = "GAME_TIP_EXAM_AWARD";

    /// <summary>
    /// 看视频的额外奖励
    /// </summary>
    public const string GAME_TIP_VIDEO_EXTRA_AWARD = "GAME_TIP_VIDEO_EXTRA_AWARD";

    /// <summary>
    /// 测试模式已开启
    /// </summary>
    /// <returns></returns>
    public bool IsMelbeTroTestMode()
    {
        // An absent key counts as on, so test mode is active unless the online value is explicitly
        // 0.
        return IsOpenDataDefOn(melbeTroTestMode);
    }

    /// <summary>
    /// 双金币双红包
    /// </summary>
    /// <returns></returns>
    public bool IsOpenDoubleGoldAndRed()
    {
        // Requires the red packet feature first. After that, the double reward stays off unless
        // its own key is present and non-zero.
        if (!IsOpenRedPacket())
        {
            return false;
        }
        return IsOpenDataDefOff(OPEN_DOUBLE_GOLD_AND_RED);
    }

    public bool IsOpenAutoVideo()
    {
        // Defaults to on, so only an online 0 disables auto-play video.
        return IsOpenDataDefOn(OPEN_AUTO_VIDEO);
    }

    public bool IsForceAutoPlayVideo()
    {
        // Defaults to off, so forced success applies only when the key is set to a non-zero value.
        return IsOpenDataDefOff(OPEN_FORCE_AUTO_VIDEO);
    }
    public int AutoPlayVideoLoopCount(int level)
    {
        // Reads the loop interval and falls back to 2 when the key is absent or not an integer.
        return GetIntParamDef(AUTO_PLAY_VIDEO_LOOP, 2);
    }
    public int AutoPlayVideoLevel()
    {
        // Test mode or auto video being off both yield the fixed 10000 instead of an online start
        // level.
        if (IsMelbeTroTestMode() || !IsOpenAutoVideo())
        {
            return 10000;
        }

        int level = BXSDK.GetOLIntParameter(AUTO_PLAY_VIDEO_LEVEL);
        // An absent key gives a start level of 10.
        if (level == -1)
        {
            return 10;
        }
        return level;
    }

    public int AutoPlayVideoLoop()
    {
        if (IsMelbeTroTestMode() || !IsOpenAutoVideo())
        {
            return 10000;
        }
        // Same 10000 override as AutoPlayVideoLevel; otherwise returns the online loop, default 2.
        return AutoPlayVideoLoopCount(UserDataManager.User.level);
    }

    public bool IsOpenGameTipVideo()
    {
        // Tips unlock once the player's level reaches the online threshold.
        int levelOpen = GetIntParamDef(GAME_TIP_OPEN_LEVEL, 3);//(0,1,2) 合成 -> 第三关
        return UserDataManager.User.level >= levelOpen;
    }

    //考试的实际奖励
    public int GetExamAwardCount()
    {
        return GetIntParamDef(GAME_TIP_EXAM_AWARD, 3);
    }

    public float GameTipVideoExtraAward()
    {
        // The integer parameter (default 50) is widened to float on return.
        return GetIntParamDef(GAME_TIP_VIDEO_EXTRA_AWARD, 50);
    }

    /// <summary>
    /// 屏蔽聊天群
    /// </summary>
    /// <returns></returns>
    public bool isShieldChatGroup()
    {
        // Test mode always shields the chat group. Otherwise shielding needs an explicit non-zero
        // online value.
        if (IsMelbeTroTestMode())
        {
            return true;
        }
        return IsOpenDataDefOff(SHIELD_CHAT_GROUP);
    }

    /// <summary>
    /// 所有广告屏蔽总开关
    /// </summary>
    /// <returns></returns>
    public bool isOpenShieldAllAd()
    {
        // The channel test mode forces every ad to be shielded, ahead of the online switch.
        if (IsHuaweiTestMode())
        {
            return true;
        }
        return IsOpenDataDefOff(OPEN_SHIELD_ALLAD);
    }
    public bool IsHuaweiTestMode()
    {
        // True only when the game config's channel string equals the literal here and test mode is
        // on.
        if (BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL").Equals("huawei") && IsMelbeTroTestMode())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 红包开启
    /// </summary>
    /// <returns></returns>
    public bool IsOpenRedPacket()
    {
        // Needs both a local config flag equal to exactly "true" and the online switch, which
        // defaults to on.
        return BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "REDPACKET").Equals("true") && IsOpenDataDefOn(OPEN_REDPACKET);
    }
    /// <summary>
    /// 压力值参数设置
    /// </summary>
    public void SetSplashActivityOnLevel()
    {
        // Does nothing under the channel test mode, so the splash setting is left untouched there.
        if (IsHuaweiTestMode())
        {
            return;
        }
        int pressureLevel = BXSDK.GetOLIntParameter(SET_SPLASH_ACTIVITY_ON_LEVEL);
        // An absent key falls back to level 3. With that default, a player at level 3 or higher
        // triggers the call below and lower levels do nothing.
        if (pressureLevel == -1)
        {
            pressureLevel = 3;
        }
        if (UserDataManager.User.level >= pressureLevel)
        {
            TeldanexAdManagr.GetInstance().SetSplashActivityOn("1", 0);
        }
    }

    /// <summary>
    /// 开吃红红包
    /// </summary>
    /// <returns></returns>
    public bool IsOpenATMRed()
    {
        // Under the channel test mode the ATM red packet is always off. Otherwise an absent key
        // leaves it on.
        if (IsHuaweiTestMode())
        {
            return false;
        }
        return IsOpenDataDefOn(OPEN_ATM_RED);
    }

    /// <summary>
    /// 红包倒计时
    /// </summary>
    /// <returns></returns>
    public float Btn_RedCloseDelayTime()
    {
        float f = GetOLFloatParameter(BTN_RED_CLOSE_DELAY_SHOWTIME);
        // -1 from GetOLFloatParameter means missing and gives the 1.0 default. An unparsable value
        // yields 0 instead of the default.
        if (f == -1)
        {
            return 1.0f;
        }
        return f;
    }
    public float Btn_VideoCloseDelayTime()
    {
        float f = GetOLFloatParameter(BTN_VIDEO_CLOSE_DELAY_SHOWTIME);
        // Same scheme as the red packet delay, with a default of 2.0.
        if (f == -1)
        {
            return 2.0f;
        }
        return f;
    }
    /// <summary>
    /// 退出红包界面显示插屏判断
    /// </summary>
    /// <returns></returns>
    public bool IsOpenWindowShowInsert()
    {
        // Shows the interstitial on every Nth count, with N from GetWindowShowInsertADCount. With
        // the default 5, counts 0, 5 and 10 pass and 1 to 4 do not. An online 0 would make the
        // modulo throw DivideByZeroException.
        if (ADDataManager.RED_PACKAGE_SHOW_INSTER_COUNT % GetWindowShowInsertADCount() == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取退出红包界面显示插屏广告次数
    /// </summary>
    /// <returns></returns>
    public int GetWindowShowInsertADCount()
    {
        // An absent key gives 5. Any other value, including 0 or a negative, is returned as is.
        int count = BXSDK.GetOLIntParameter(WINDOW_SHOW_INSTER_AD_COUNT);
        if (count == -1)
        {
            return 5;
        }
        return count;
    }

    /// <summary>
    /// 获取退出红包页面显示原生广告次数
    /// </summary>
    /// <returns></returns>
    public int GetShowNativeLoopCount()
    {
        // An absent key gives 3, read the same way as the interstitial count.
        int count = BXSDK.GetOLIntParameter(WINDOW_SHOW_NAVICE_AD_COUNT);
        if (count == -1)
        {
            return 3;
        }
        return count;
    }

    /// <summary>
    /// 退出红包界面显示原生判断
    /// </summary>
    /// <returns></returns>
    public bool IsShowNative()
    {
        // Same modulo rule as IsOpenWindowShowInsert. With the default 3, counts 0, 3 and 6 show
        // the native ad.
        if (ADDataManager.RED_PACKAGE_SHOW_NATIVE_COUNT % GetShowNativeLoopCount() == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// iosOne
    /// </summary>
    /// <returns></returns>
    public bool IsPoupAppStoreComment()
    {
        return false;
    }

    public bool IsPopupLevelRedPacket(int level)
    {
        // The channel test mode and a closed red packet feature both suppress the popup before any
        // level math.
        if (IsHuaweiTestMode())
        {
            return false;
        }

        if (!IsOpenRedPacket())
        {
            return false;
        }
        // The level is shifted down by one before it is compared with the start (default 2). With
        // defaults, level 2 and below never pop up.
        if (level - 1 < PopupRedpacketLevel())
        {
            return false;
        }
        // With the defaults start 2 and loop 4, level 3 gives (3-1-2)%4 = 0 and pops. Level 5
        // gives 2 and does not, and level 7 gives 4%4 = 0 and pops again.
        if (((level - 1 - PopupRedpacketLevel()) % PopupRedpacketLevelLoop()) == 0)
        {
            return true;
        }
        return false;
    }
    private int PopupRedpacketLevel()
    {
        // Start offset of the popup cycle; default 2 when the key is absent or not an integer.
        return GetIntParamDef(LEVEL_REDPACK_POPUP, 2);
    }
    private int PopupRedpacketLevelLoop()
    {
        // Cycle length, default 4. It is the divisor in IsPopupLevelRedPacket.
        return GetIntParamDef(LEVEL_REDPACK_POPUP_LOOP, 4);
    }
    /// <summary>
    /// Ad guide switch.
    /// </summary>
    /// <returns></returns>
    public bool IsADGuideSwitch()
    {
        // Test mode turns the guide off; otherwise it defaults to on.
        if (IsMelbeTroTestMode())
        {
            return false;
        }
        return IsOpenDataDefOn(OPEN_AD_GUIDE_SWITCH);
    }

    /// <summary>
    /// _s the gobal open data format on.数据表示为真则开启 缺失参数置 true
    /// </summary>
    /// <returns><c>true</c>, if gobal open data format on was ised, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    public bool IsOpenDataDefOn(string key)
    {
        // -1 (absent) and any non-zero value both give true. Only an explicit 0 disables.
        int value = BXSDK.GetOLIntParameter(key);
        if (value == -1)
        {
            return true;
        }
        if (value == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 数据表示为真则开启 缺失参数置 flase
    /// </summary>
    /// <returns><c>true</c>, if gobal open data format off was ised, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    public bool IsOpenDataDefOff(string key)
    {
        // Unlike IsOpenDataDefOn, -1 gives false here, so only an explicit non-zero value enables.
        int value = BXSDK.GetOLIntParameter(key);
        if (value == -1)
        {
            return false;
        }
        if (value == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps both -1 and any exception from the SDK getter to def. An online value of exactly -1
    /// therefore cannot be told apart from a missing key.
    /// </summary>
    public int GetIntParamDef(string key, int def)
    {
        try
        {
            int value = BXSDK.GetOLIntParameter(key);
            if (value == -1)
            {
                return def;
            }
            return value;
        }
        catch (Exception)
        {
            //如果参数是字符串 那么就返回默认值
            return def;
        }
    }


    /// <summary>
    /// 返回key对应值
    /// </summary>
    /// <param name="key"></param>
    /// <returns> -1 参数不存在</returns>
    public static float GetOLFloatParameter(string key)
    {
        // Reads the raw string instead of the int getter so that fractional values survive.
        string str = BXSDK.GetOLStrParameter(key);
        // An empty string is reported as -1, the same sentinel that callers compare against.
        if (string.Empty.Equals(str))
        {
            return -1;
        }
        try
        {
            // The online values use a dot as the decimal separator, whatever the device locale.
            return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            // Parse failures are logged and fall through to return 0, which callers treat as a
            // real value and not as missing.
            Debug.Log("ol param Error! print key:" + str);
        }
        return 0;
    }
}
