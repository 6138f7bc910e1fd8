/*
 * Asks the native SDK for a gallery or camera photo and routes the answer back to one pending
 * callback. SavePhonePhoto and SaveCameraPhoto store the callback in _tempPhoto and set _state to
 * run. They then send the size, the save folder and the save name as JSON through NotifySdkUnified
 * under "bxPhotoOss". The answer comes back as the notification registered in Awake.
 * NotifyGetPhoto hands it to SuccessCallBack or ErrorCallBack, and both reset the state to normal
 * so another request can start.
 */
using UnityEngine;
using System;
using LitJson;

public class BXPhonePhotoManager : MonoBehaviour
{
	private static BXPhonePhotoManager _instance;
	private BXSDKState _state = BXSDKState.normal;
	private BXSDKGetPhotoTemp _tempPhoto;
	
	public static BXPhonePhotoManager Instance {
		get{ return _instance; }
	}
	
	void Awake ()
	{
		_instance = this;
		// Observer is registered in Awake, so results posted before this component wakes are not
		// received.
		BXSDKTools.AddObserver (this, NotifyGetPhoto, BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_OSS_PHOTO);
	}
	
	private void NotifyGetPhoto (Notification notify)
	{
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
		string desc = BXSDKTools.GetDicString (bean.param, "desc");
		int type = bean.type;
		
		// Any type other than UNIFIED_SUCCESS is reported as an error.
		if (type == BXNotifyConfig.UNIFIED_SUCCESS) {
			SuccessCallBack (desc);
		} else {
			ErrorCallBack (desc);
		}
	}
	
	private static void NotifyPhotoSdk (string sdkMethod, string param = "")
	{
		BXSDKManager.NotifySdkUnified ("bxPhotoOss", sdkMethod, param);
	}
	
	private void ErrorCallBack (string desc)
	{
		// Uses the callback stored by the last Save call.
		_tempPhoto.callback (CALLBACK_CODE.fail, desc);
		_state = BXSDKState.normal;
	}
	
	private void SuccessCallBack (string desc)
	{
		_tempPhoto.callback (CALLBACK_CODE.success, desc);
		_state = BXSDKState.normal;
	}
	
	private void ProcessedCallback (OnBXSDKDelegate callback, string desc)
	{
		callback (CALLBACK_CODE.processed, desc);
	}

	public void SavePhonePhoto (OnBXSDKDelegate callback, int width, int height, string saveName)
	{
		// A second request while one is running gets an immediate processed reply and does not
		// replace the pending callback.
		if (_state == BXSDKState.run) {
			ProcessedCallback (callback, ("正在保存"));
			return;
		}
		
		_tempPhoto = new BXSDKGetPhotoTemp ();
		_tempPhoto.callback = callback;
		_state = BXSDKState.run;
		SavePhotoNotifySdk ("getPhonePhoto", width, height, saveName);
	}
	
	public void SaveCameraPhoto (OnBXSDKDelegate callback, int width, int height, string saveName)
	{
		if (_state == BXSDKState.run) {
			ProcessedCallback (callback, ("正在保存"));
			return;
		}
		
		_tempPhoto = new BXSDKGetPhotoTemp ();
		_tempPhoto.callback = callback;
		_state = BXSDKState.run;
		SavePhotoNotifySdk ("getCameraPhoto", width, height, saveName);
	}
	
	//android
	private void SavePhotoNotifySdk (string sdkMethod, int width, int height, string saveName)
	{
		// The photo is saved under the app's persistent data folder, which is passed to the SDK
		// with the requested name.
		string path = Application.persistentDataPath;

		string param = JsonMapper.ToJson (new NotifySdkPhotoBean () {
			width = width,
			height = height,
			path = path,
			name = saveName,
			
		});
		NotifyPhotoSdk (sdkMethod, param);
	}

	private class NotifySdkPhotoBean
	{
		public string path;
		public string name;
		public int width;
		public int height;
	}

	private class BXSDKGetPhotoTemp
	{
		public OnBXSDKDelegate callback;
	}
}
