/*
 * Runs the cover and loading screen: it shows a Spine animation inside the background graph,
 * drives a progress bar from "update_loading" notifications, and then starts the game. ReStart
 * resets the bar and starts two coroutines on the shared CoroutineManger, one for audio and one
 * that waits briefly for the SDK config. That wait ends in CheckVersion, which builds the CDN path
 * from the config's version and channel and starts the hot-update download. Success and failure
 * both continue to VersionNormal and Loding. SetWindow must run before InitOnAwake, because
 * InitOnAwake and ShowSpine read _fui.
 */
using FairyGUI;
using FengMian;
using SBoxApi;
using System.Collections;
using UnityEngine;

public class FUIWindow_CoverUIVO : FUIWindowBase
{

	/// <summary>
	/// Hosts the Spine_cover GameObject inside the bg graph; it is created only if null, so a
	/// repeated InitOnAwake reuses it.
	/// </summary>
	private GoWrapper m_wrapper;
	/// <summary>
	/// Child "title" of Spine_cover: hidden in InitOnAwake and shown after the config wait unless
	/// the channel is "oppo".
	/// </summary>
	private Transform title;

	/// <summary>
	/// Static, so once Loding has started resource loading, later cover windows in the same run
	/// skip it.
	/// </summary>
	public static bool isLoader = false;

	protected UI_CoverUI _fui;

	public override void InitOnAwake()
	{
		if (m_wrapper == null)
		{
			m_wrapper = new GoWrapper();
		}
		GameObject ui = GameObject.Find("Spine_cover");
		title = ui.transform.Find("title");
		if(title != null)
        {
			title.gameObject.SetActive(false);
		}
		// UpdateLoading receives these notifications and expects an ArrayList payload.
		NotificationCenter.DefaultCenter().AddObserver(this, UpdateLoading, "update_loading");
		NotificationCenter.DefaultCenter().PostNotification("DESTORY_THIS");
		Global.isFormalGame = true;
		ShowSpine(ui);
		Statistics.In_Cover();

		if (BXSDKManager.isSkipJKGZ)
		{
			_fui.m_jkzg.visible = false;
		}
	}

	public override void ReStart()
	{
		// Both coroutines run side by side; only CheckSDKConfigFinish leads on to the version
		// check.
		_fui.m_progressbar.value = 0;
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CreateAudio());
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckSDKConfigFinish());
	}

	private void ShowSpine(GameObject obj)
	{
		if(obj == null)
		{
			return;
		}
		float height = _fui.m_bg.height;
		float width = _fui.m_bg.width;
		float bgScale = height / width;
		float num = (GRoot.inst.height - GRoot.inst.width * bgScale) * (3 - bgScale);
		Mathf.Clamp(num, width * (2 - bgScale), num);
		// Position, scale and rotation are set to fixed values before wrapping, so the graph shows
		// the object with these values.
		obj.transform.localPosition = new Vector3(0, 0, 1000);
		obj.transform.localScale = new Vector3(100, 100, 1);
		obj.transform.localEulerAngles = new Vector3(0, 0, 0);
		m_wrapper.wrapTarget = obj;
		_fui.m_bg.asGraph.SetNativeObject(m_wrapper);
	}

	IEnumerator CreateAudio()
	{
		// PlayBGM waits until AudioManager.Create has finished.
		yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<AudioManager>.GetInstance().Create());
		AudioManager.PlayBGM(SoundId.home_bgm);
	}

	IEnumerator CreateEffect()
	{
		yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<EffectManager>.GetInstance().Create());
	}

	private IEnumerator CheckSDKConfigFinish()
	{
		int count = 0;
		// Polls every 0.1 s for at most 15 tries, about 1.5 s, until TELDANEX_S_VER is non-empty. The
		// check goes on even if it stays empty.
		while (true)
		{
			if (!BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_S_VER").Equals(""))
			{
				break;
			}
			yield return new WaitForSeconds(0.1f);
			count++;
			if (count >= 15)
			{
				break;
			}
		}


		// Runs after the wait whether or not TELDANEX_S_VER was found.
		if(title != null && !BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL").Equals("oppo") && title != null)
        {
			title.gameObject.SetActive(true);
		}
		CheckVersion();
	}

	public void CheckVersion()
	{
		string curGameVersion = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_S_VER");
		string curGameChannel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
		// For example, version "1.2" and channel "abc" give "/hotupdate/1.2/abc/".
		DownloaderManager.cdnFieldName = ("/hotupdate/" + curGameVersion + "/" + curGameChannel + "/");
		Debug.Log("DownloaderManager.cdnFieldName:" + DownloaderManager.cdnFieldName);
		SetLoginType(false);
		_fui.m_text.text ="版本检测";
		_fui.m_progressbar.value = 0;
		
		DownLoadNewVersion();
	}

	private void DownLoadNewVersion()
	{
		BXSDKLogUtil.DebugLog("开始检测下载文件");
		// Both callbacks go on to VersionNormal, so a failed download still loads the game;
		// IsDownLoadSuccess records which case happened.
		SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateByTxt(delegate
		{
			DownloaderManager.IsDownLoadSuccess = true;
			BXSDKLogUtil.DebugLog("下载文件完成");
			VersionNormal();
		}, delegate
		{
			DownloaderManager.IsDownLoadSuccess = false;
			BXSDKLogUtil.DebugLog("下载失败!");
			VersionNormal();
		}, false));
	}

	private void VersionNormal()
	{
		SingleMonoBase<FishHotFix_Inlet>.GetInstance();
		Loding();
	}

	private void UpdateLoading(Notification notif)
	{
		ArrayList arrayList = (ArrayList)notif.Object;
		// Item 0 must be a boxed float. The values 0 and 100 jump straight to the bar and others
		// tween over 0.4 s; an optional item 1 replaces the status text.
		float progress = (float)arrayList[0];
		if (progress == 0f || progress == 100f)
		{
			_fui.m_progressbar.value = progress;
		}
		else
		{
			_fui.m_progressbar.TweenValue(progress, 0.4f);
		}
		if (arrayList.Count > 1)
		{
			_fui.m_text.text = (string)arrayList[1];
		}
	}


	private void SetLoginType(bool login)
	{
		// Passing true hides the bar and text; CheckVersion passes false to show them.
		_fui.m_progressbar.visible = !login;
		_fui.m_text.visible = !login;
	}

	private void Loding()
	{
		if (isLoader)
		{
			return;
		}
		isLoader = true;
		// Resets the bar to 0 with a status text through the notification path, then runs
		// UIUtils.LoadingRes.
		UIUtils.NotifProgress(0f, "载入游戏");
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UIUtils.LoadingRes());
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/FengMian");
		UI_CoverUI window = UI_CoverUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_CoverUIVO _class = new FUIWindow_CoverUIVO();
		_class.SetWindow(window);
		return _class;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		// _fui is null if the window is not a UI_CoverUI.
		_fui = (window as UI_CoverUI);
	}
}
