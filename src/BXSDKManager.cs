/*
 * Persistent Unity component that starts the SDK layer and connects it to the Android activity.
 * Awake keeps the object across scene loads and starts InitSdk, which runs these steps in a fixed
 * order: the plugin config, the game config (repeated only until one load succeeds), the channel
 * config, the child manager components, the pay config, statistics start-up, and finally a
 * startFinish call to Java. Each config loader reads an encoded file under StreamingAssets/bxsdk,
 * decodes it with BXSDKTools.DecodeClientECB, and maps the JSON into a static holder. The static
 * helpers at the end forward exit, vibration and SDK messages to static methods on the current
 * activity.
 */
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// bx游戏顶级入口
/// </summary>
public class BXSDKManager : MonoBehaviour
{
	/// <summary>
	/// sdk回调
	/// </summary>
	private const string NOTIFY_SDK = "Notify_Sdk";

	private const string NOTIFY_JOYSTICK = "Notify_Joystick";

	private const string SDK_PAY_MANAGER = "sdkPayManager";

	private const string SDK_USER_MANAGER = "sdkUserManager";

	private const string SDK_EXPAND_MANAGER = "sdkExpandManager";

	private const string SDK_CYBER_CLOUD_NOTIF = "sdkCyberCloudNotif";

	private const string SKIP_JKGZ = "SKIP_JKGZ";

	/// <summary>
	/// Set by LoadGameConfig, and true only when the game config's SKIP_JKGZ param is exactly the
	/// string "true".
	/// </summary>
	public static bool isSkipJKGZ;

	/// <summary>
	/// Set only after a game config load succeeds, so a failed load is tried again on the next
	/// InitSdk, while a good one is not repeated.
	/// </summary>
	private static bool isLoadGameConfig;

	private UnityEngine.Transform _thisTransform;

	/// <summary>
	/// Folder that holds the encoded config files; each loader puts
	/// BXSDKConst.LOCAL_STREAMING_PATH_ROOT in front of it and adds a file name and extension, such
	/// as bxsdkplugin.data.
	/// </summary>
	public static string CONFIG_PATH
	{
		get
		{
			return Application.streamingAssetsPath + "/bxsdk";
		}
	}

	private void Awake()
	{
		this._thisTransform = base.transform;
		// Keeps this object, and the child managers parented to it, alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		TeldanexAdManagr.GetInstance();
		base.StartCoroutine(this.InitSdk());
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		// ChannelQihooUtils.ExitServer returns at once here, because its IsQihoo check always
		// returns false.
		ChannelQihooUtils.ExitServer();
		BXStatisticsManage.Instance.Destroy();
	}

	private IEnumerator InitSdk()
	{
		// Each step finishes before the next one starts, because later steps read what earlier
		// ones stored: the channel override reads BXGameConfigManager.Config, and statistics read
		// BXChannelManager.Config.
		yield return base.StartCoroutine(this.LoadSdkPlugin());
		if (!BXSDKManager.isLoadGameConfig)
		{
			yield return base.StartCoroutine(BXSDKManager.LoadGameConfig());
		}
		yield return base.StartCoroutine(this.LoadChannelConfig());
		// Runs before LoadPayConfig, which stores its result through BXSDKPayManager.Instance;
		// AddNotify is the step that attaches the BXSDKPayManager component.
		this.AddNotify();
		yield return base.StartCoroutine(this.LoadPayConfig());
		// A non-empty TELDANEX_CHANNEL replaces the channel before statistics start.
		string configChannel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
		if (!configChannel.Equals(""))
		{
			BXChannelManager.Config.channel = configChannel;
		}
		BXStatisticsManage.Instance.init(BXChannelManager.Config.gameId, BXChannelManager.Config.channel, "", true);
		yield return base.StartCoroutine(this.SDKInitFinish());
		yield break;
	}

	private void DelayGetCyberInfoData()
	{
	}

	private void AddNotify()
	{
		this.AddBXNotify();
		this.AddBXJoystick();
		this.AddPayManager();
		this.AddUserManager();
		this.AddAccountManager();
		this.AddExpandManager();
	}

	private void AddBXNotify()
	{
		GameObject gameObject = new GameObject(NOTIFY_SDK);
		gameObject.transform.parent = this._thisTransform;
		gameObject.AddComponent<BXSDKNotifyManager>();
	}

	private void AddBXJoystick()
	{
		GameObject gameObject = new GameObject(NOTIFY_JOYSTICK);
		gameObject.transform.parent = this._thisTransform;
		gameObject.AddComponent<BXNotifyJoystick>();
	}

	private void AddPayManager()
	{
		GameObject gameObject = new GameObject(SDK_PAY_MANAGER);
		gameObject.transform.parent = this._thisTransform;
		gameObject.AddComponent<BXSDKPayManager>();
	}

	private void AddUserManager()
	{
		GameObject gameObject = new GameObject(SDK_USER_MANAGER);
		gameObject.transform.parent = this._thisTransform;
		gameObject.AddComponent<BXSDKUserManager>();
	}

	private void AddAccountManager()
	{
		GameObject gameObject = new GameObject(SDK_USER_MANAGER);
		gameObject.transform.parent = this._thisTransform;
		gameObject.AddComponent<BXSDKAccountManager>();
	}

	private void AddExpandManager()
	{
		GameObject gameObject = new GameObject(SDK_EXPAND_MANAGER);
		gameObject.transform.parent = this._thisTransform;
		// One child holds all the expansion managers, including the Wechat login manager, so they
		// are created and destroyed together.
		gameObject.AddComponent<BXSDKGiftManager>();
		gameObject.AddComponent<BXPhonePhotoManager>();
		gameObject.AddComponent<BXAliyunManager>();
		gameObject.AddComponent<BXSDKVersionManager>();
		gameObject.AddComponent<BXSDKGlobalManager>();
		gameObject.AddComponent<BXDateManager>();
		gameObject.AddComponent<BXAds>();
		gameObject.AddComponent<TeldanexManager>();
		gameObject.AddComponent<BXSDKWechatManager>();
		gameObject.AddComponent<BXSDKAuthManager>();
		gameObject.AddComponent<TeldanexRedPacketManager>();
	}

	private IEnumerator LoadSdkPlugin()
	{
		string sdkConfigPath = BXSDKManager.CONFIG_PATH;
		string configUrl = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.data", sdkConfigPath, "bxsdkplugin");
		WWW www = new WWW(configUrl);
		yield return www;
		// A failed download or decode is only logged, and BXGameConfigManager.pluginConfig keeps
		// whatever it held before; the coroutine still ends, so InitSdk goes on to the next step.
		try
		{
			BXPluginConfig config = JsonMapper.ToObject<BXPluginConfig>(BXSDKTools.DecodeClientECB(www.text));
			// Init runs before the config is published, so code that reads pluginConfig sees it
			// already set up.
			config.Init();
			BXGameConfigManager.pluginConfig = config;
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError(ex.ToString());
		}
		www.Dispose();
		yield break;
	}

	public static IEnumerator LoadGameConfig()
	{
		string sdkConfigPath = BXSDKManager.CONFIG_PATH;
		string configUrl = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", sdkConfigPath, "bxgameconfig");
		WWW www = new WWW(configUrl);
		yield return www;
		try
		{
			BXGameConfig config = JsonMapper.ToObject<BXGameConfig>(BXSDKTools.DecodeClientECB(www.text));
			BXGameConfigManager.Config = config;
			// From here on, the config's debug flag decides whether BXSDKLogUtil.DebugLog writes
			// output.
			BXSDKLogUtil.debug = config.debug;
			BXSDKManager.isSkipJKGZ = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "SKIP_JKGZ").Equals("true");
			BXSDKManager.isLoadGameConfig = true;
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError(ex.ToString());
		}
		www.Dispose();
		yield break;
	}

	private IEnumerator LoadPayConfig()
	{
		string sdkConfigPath = BXSDKManager.CONFIG_PATH;
		string configUrl = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.data", sdkConfigPath, "bxapcfg");
		WWW www = new WWW(configUrl);
		yield return www;
		try
		{
			BXGamePayConfig config = JsonMapper.ToObject<BXGamePayConfig>(BXSDKTools.DecodeClientECB(www.text));
			// A parse failure leaves the pay manager's existing config in place.
			BXSDKPayManager.Instance.PayConfig.Config = config;
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError(ex.ToString());
		}
		www.Dispose();
		yield break;
	}

	private IEnumerator LoadChannelConfig()
	{
		string sdkConfigPath = BXSDKManager.CONFIG_PATH;
		string configUrl = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", sdkConfigPath, "baxachannelinf");
		WWW www = new WWW(configUrl);
		yield return www;
		try
		{
			BXChannelManager.Config = JsonMapper.ToObject<ChannelConfig>(BXSDKTools.DecodeClientECB(www.text));
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError(ex.ToString());
		}
		www.Dispose();
		yield break;
	}

	private IEnumerator SDKInitFinish()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// CallStatic on the activity object calls a static Java method of the activity's class,
		// and the empty string is its only argument.
		androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").CallStatic("startFinish", new object[]
		{
			""
		});
		UnityEngine.Debug.Log("Quatator SDKInitFinish");
		yield break;
	}

	public static void GoExit(string msg)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").CallStatic("showExit", new object[]
		{
			msg
		});
	}

	public static void SystemExit()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").CallStatic("SystemExit", new object[]
		{
			""
		});
	}

	/// <summary>
	/// 手柄抖动
	/// </summary>
	/// <param name="playerId">手柄ID</param>
	/// <param name="time">持续时间</param>
	public static void VibrateController(int playerId, int time)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		// Both numbers are packed into one string; for example, player 2 and a time of 300 give
		// "2;300".
		string text = playerId + ";" + time;
		androidJavaObject.CallStatic("vibrateControllers", new object[]
		{
			text
		});
	}

	public static void NotifySdkUnified(string pluginName, string sdkMethod, string param = "")
	{
		BXHandlerNotifyBean bxhandlerNotifyBean = new BXHandlerNotifyBean();
		bxhandlerNotifyBean.handlerName = pluginName;
		bxhandlerNotifyBean.methodName = sdkMethod;
		bxhandlerNotifyBean.methodParam = param;
		// The Java side receives one JSON string with handlerName, methodName and methodParam; for
		// example, plugin bxWechat, method Auth and an empty param.
		string data = JsonMapper.ToJson(bxhandlerNotifyBean);
		using AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		// The using declarations release both Java references when the method returns.
		androidJavaObject.CallStatic("notifySdkUnified", new object[]
		{
			data
		});
	}

	public static void NotifyChannelSdk(string sdkMethod, string param = "")
	{
		// Fixes the handler name to ChannelSdk, and ChannelQihooUtils sends its events through
		// this method.
		BXSDKManager.NotifySdkUnified("ChannelSdk", sdkMethod, param);
	}
}
