/*
 * Reads the device identity from an Android Java helper class through Unity's JNI bridge, passing
 * in the current activity.
 */
using UnityEngine;

public class BXDeviceIdUtils  {
	/// <summary>
	/// Holds the device id after the first lookup. The Java call is repeated for as long as this
	/// still equals the empty string.
	/// </summary>
	private static string DeviceId = "";

	public static string GetDeviceOnlyId()
	{
        if (DeviceId.Equals(""))
        {
            using AndroidJavaObject deviceClass = new AndroidJavaObject("com.quatator.plugin.tools.DeviceIdUtil");
            if (deviceClass == null)
            {
                Debug.LogError("NotchSupport null");
            }
            using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            DeviceId = deviceClass.Call<string>("getDeviceOnlyId", activity);
        }
        return DeviceId;
	}

    /// <summary>
    /// Not cached: each call creates new Java objects and queries the model again. The using
    /// declarations dispose of those objects when the method returns.
    /// </summary>
    public static string GetPhoneModel()
    {
        using AndroidJavaObject deviceClass = new AndroidJavaObject("com.quatator.plugin.tools.DeviceIdUtil");
        if (deviceClass == null)
        {
            Debug.LogError("NotchSupport null");
        }
        using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        return deviceClass.Call<string>("getPhoneModel", activity);
    }
}
