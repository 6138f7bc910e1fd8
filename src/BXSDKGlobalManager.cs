/*
 * MonoBehaviour singleton that sends toast, alert-dialog and exit requests to the channel SDK and
 * handles the matching notifications. Instance is set in Awake, so it is null before that.
 * AlertDialog and SdkExit store a callback that the notification handlers run when the SDK
 * answers.
 */
using UnityEngine;
using bxchannelsdk;
using LitJson;

public class BXSDKGlobalManager : MonoBehaviour {
	
	private class BXAlertDialogInf{
		public string message;
		public string continueName;
		public string cancelName;
		public bool showAppIcon;
		public string title;
	}


	private static BXSDKGlobalManager  _instance;
	
	public static BXSDKGlobalManager Instance{
		get{
			return _instance;
		}
	}
	
	private OnBXSDKDelegate _alertDialogDel;
	private System.Action _exitAction;
	
	
	void Awake () {
		_instance = this;
		BXSDKTools.AddObserver(this,new NotificationCenter.NotificationHandler(NotifyAlertDialog),BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_GLBOAL_ALERTDIALOG);
		BXSDKTools.AddObserver(this,new NotificationCenter.NotificationHandler(NotifExit),BXNotifyConfig.NOTIFY_DATA_ID_EXIT);

	}
	
	private void NotifyAlertDialog(Notification notify){
		BXNotifyDataBean bean = notify.Object as BXNotifyDataBean;
		// The dialog result is the bean's type. Clearing the callback first lets AlertDialog
		// accept the next request, also one made by the callback.
		OnBXSDKDelegate del = _alertDialogDel;
		_alertDialogDel = null;
		del(bean.type , "");

	}
		
		
	/// <summary>
	/// The stored exit action runs before the application quits; without a prior SdkExit it is null
	/// and skipped.
	/// </summary>
	private void NotifExit(Notification notif){
		if (_exitAction != null) {
			_exitAction();
		}
		Application.Quit();
	}
	
	public void SdkExit(System.Action exit = null){
		_exitAction = exit;
		BXSDKManager.NotifyChannelSdk("sdkExit", "");		
	}

	static private void NotifyGlobalSdk(string sdkMethod , string param = ""){
		BXSDKManager.NotifySdkUnified("bxGlobal",sdkMethod,param);
	}
	
	
	public void MakeText(string showText){
		NotifyGlobalSdk("toast" , showText);
	}

	
	/// <summary>
	/// Only one dialog can be pending: while a callback waits, further requests return at once and
	/// their callback is never called. Fields go out as JSON named message, continueName,
	/// cancelName, showAppIcon and title.
	/// </summary>
	public void AlertDialog(OnBXSDKDelegate del, string message , string continueName , string cancelName,  string title = "" , bool showAppIcon=false){

		if (_alertDialogDel != null) {
			return;
		}
		_alertDialogDel = del;
		
		BXAlertDialogInf inf = new BXAlertDialogInf();
		inf.message = message;
		inf.continueName = continueName;
		inf.cancelName = cancelName;
		inf.title = title;
		inf.showAppIcon = showAppIcon;
		
		string param = JsonMapper.ToJson(inf);
		BXSDKManager.NotifySdkUnified("bxGlobal","alertDialog" , param);
	}
	
}
