/*
 * Holds game-wide static helpers. It keeps one current GameState value and picks background music
 * by state, formats a second count as a zero-padded countdown, and mounts pooled spine objects
 * into FairyGUI graphs through a GoWrapper. It also loads Resources textures from fixed folders
 * and asks Android once for the screen notch height, then caches it. The red-packet flag and the
 * video button delay are read from the OnlineParamManager singleton on every access and are not
 * cached.
 */
using UnityEngine;
using FairyGUI;

public class Global
{
    public static bool isFormalGame = false;

    public static int SPINE_EFFECT_BUILD = 2001;       // 盖楼、完成升级特效
    public static int SPINE_EFFECT_ROLE_UPLV = 2002;   // 角色升级
    public static int SPINE_EFFECT_LETTER = 2003;      // 通知角色、关卡完成谜底

    // 答题内容
    public static int IDIOM_WORD_NUM = 4;       // 谜底字数


    public static int DESIGN_SCREEN_PIX_HEIGHT = 1280;   // 设计屏幕高度

    /// <summary>
    /// True when the online parameters have red packets switched off, since it negates
    /// IsOpenRedPacket.
    /// </summary>
    public static bool IsShieldHBao
    {
        get
        {
            return !SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
        }
    }
    /// <summary>
    /// True only when FairyGUI reports that the current touch is not over a UI object.
    /// </summary>
    public static bool IsNotTouchUI()
    {
        if (Stage.isTouchOnUI)
        {
            return false;
        }
        return true;
    }

    /// 视频播放关闭按钮延迟时间
    public static float NEXT_BTN_DELAYTIME
    {
        get
        {
            return SingleBase<OnlineParamManager>.Instance().Btn_VideoCloseDelayTime();
        }
    }

    /// <summary>
    /// Stays GameState.Max until SetGameStage is first called. Setting a state triggers nothing
    /// else, so PlayGameBGM must be called on its own.
    /// </summary>
    private static GameState gameState = GameState.Max;
    public static void SetGameStage(GameState state)
    {
        if (gameState != state)
        {
            gameState = state;
        }
    }
    public static GameState GetGameState()
    {
        return gameState;
    }
    public static bool IsGameState(GameState state)
    {
        return gameState == state;
    }
    /// <summary>
    /// Only Battle and Idle pick a track; any other state makes no AudioManager call.
    /// </summary>
    public static void PlayGameBGM(GameState state)
    {
        if (state == GameState.Battle)
        {
            AudioManager.PlayBGM(SoundId.battle_bgm);
        }
        else if (state == GameState.Idle)
        {
            AudioManager.PlayBGM(SoundId.home_bgm);
        }
    }

    /// <summary>
    /// 由时间返回 00:00:00 格式的倒计时字符串
    /// </summary>
    public static string GetHMSTime(float time)
    {
        // Trace for 3725 seconds: hour 1, minute floor(62.08 - 60) = 2, second 3725 - 120 - 3600 =
        // 5, giving "01:02:05"; fractions are dropped and hours past 99 print more digits.
        float hour = Mathf.FloorToInt(time / 3600);                          // 计算小时数
        float minute = Mathf.FloorToInt((time) / 60 - hour * 60);            // 计算分钟数
        float second = Mathf.FloorToInt((time) - minute * 60 - hour * 3600); // 计算秒数

        return hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");
    }


    /// <summary>
    /// 在UI中显示spine
    /// </summary>
    public static GameObject ShowUISpine(GGraph graph, int resId, float scale = 100f)
    {
        // Each call makes a fresh wrapper; SetNativeObject below then places it into the graph.
        GoWrapper goWrapper = new GoWrapper();
        goWrapper.supportStencil = true;
        // The graph's width and height set where the spine sits inside the wrapper.
        GameObject go = Global.UILoadSpine(goWrapper, resId, new Vector2(graph.width, graph.height), scale);
        graph.SetNativeObject(goWrapper);
        return go;
    }

    /// <summary>
    /// 在GoWrap上使用SkeltonGraphic加载Spine动画 
    /// 要模版测试 需要设置 useClipper = true / shader="Spine/SkeletonGraphic (Premultiply Alpha)"
    /// </summary>
    public static GameObject UILoadSpine(GoWrapper wrapper, int resId, Vector2 size, float scale = 100f)
    {
        // A null wrapper returns null before anything is spawned from the pool.
        if (wrapper == null)
        {
            return null;
        }

        // Any object already wrapped is destroyed first, so calling again on one wrapper replaces
        // the animation instead of stacking it.
        if (wrapper.wrapTarget != null)
        {
            GameObject.Destroy(wrapper.wrapTarget);
        }

        GameObject spineObj = SingleBase<GamePoolManager>.Instance().Spawn(resId).gameObject;
        // x is half the width and y is minus the height, which puts the spine's origin at the
        // horizontal centre and the bottom edge of the given size.
        spineObj.transform.localPosition = new Vector3(size.x / 2, -size.y, 1000f);
        spineObj.transform.localScale = new Vector3(scale, scale, scale);
        spineObj.transform.localEulerAngles = new Vector3(0, 0, 0);

        wrapper.position = Vector3.zero;
        wrapper.supportStencil = true;
        wrapper.wrapTarget = spineObj;

        return spineObj;
    }

    /// <summary>
    /// The path is relative to a Resources folder and has no file extension; it returns null when
    /// no Texture2D is found there.
    /// </summary>
    public static NTexture GetNTextureByPath(string path)
    {
        var tex = Resources.Load(path, typeof(Texture2D)) as Texture2D;
        if (tex != null)
        {
            return new NTexture(tex);
        }
        return null;
    }
    /// <summary>
    /// Folder prefixes that the four helpers below join directly to the texture name, for example
    /// "Texture/Head/" + name.
    /// </summary>
    public static string EMOJI_NTEXTURE_TYPE = "Texture/Emoji/";
    public static string HEAD_NTEXTURE_TYPE = "Texture/Head/";
    public static string IMAGE_NTEXTURE_TYPE = "Texture/Image/";
    public static string LINK_NTEXTURE_TYPE = "Texture/Link/";
    public static NTexture GetNTextureEmoji(string name)
    {
        return GetNTextureByPath(EMOJI_NTEXTURE_TYPE + name);
    }
    public static NTexture GetNTextureHead(string name)
    {
        return GetNTextureByPath(HEAD_NTEXTURE_TYPE + name);
    }
    public static NTexture GetNTextureImage(string name)
    {
        return GetNTextureByPath(IMAGE_NTEXTURE_TYPE + name);
    }
    public static NTexture GetNTextureLink(string name)
    {
        return GetNTextureByPath(LINK_NTEXTURE_TYPE + name);
    }

    /// <summary>
    /// Only the first call crosses into Java to build the NotchSupport object and pass it the
    /// current Unity activity; the result goes into _notchHeight, and later calls return the cached
    /// value.
    /// </summary>
    public static int GetNotchHeight()
    {
        if (_notchHeight < 0)
        {

            AndroidJavaObject notchSupport = new AndroidJavaObject("com.teldanex.slgrogue.NotchSupport");
            if (notchSupport == null)
            {
                Debug.LogError("NotchSupport null");
            }
            AndroidJavaObject androidObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            _notchHeight = notchSupport.Call<int>("getNotchHeight", androidObject);
        }

        return _notchHeight;
    }

    /// <summary>
    /// -1 marks "not queried yet"; any value of 0 or more is treated as cached.
    /// </summary>
    static int _notchHeight = -1;
}
