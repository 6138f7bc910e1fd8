using UnityEngine;

public class BXDeviceIdUtils  {
	private static string DeviceId = "";

	public static string GetDeviceOnlyId()
	{
        if (DeviceId.Equals(""))
        {
            AndroidJavaObject deviceClass = new AndroidJavaObject("com.quatator.plugin.tools.DeviceIdUtil");
            if (deviceClass == null)
            {
                Debug.LogError("NotchSupport null");
            }
            AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jc1.GetStatic<AndroidJavaObject>("currentActivity");

            DeviceId = deviceClass.Call<string>("getDeviceOnlyId", activity);
        }
        return DeviceId;
	}

    public static string GetPhoneModel()
    {
        AndroidJavaObject deviceClass = new AndroidJavaObject("com.quatator.plugin.tools.DeviceIdUtil");
        if (deviceClass == null)
        {
            Debug.LogError("NotchSupport null");
        }
        AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
        return deviceClass.Call<string>("getPhoneModel", activity);
    }
}
