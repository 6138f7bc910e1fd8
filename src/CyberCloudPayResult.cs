/*
 * Receives pay results posted to NotificationCenter under "cyber_pay_notif" and keeps the latest
 * one. Update clears it on the next frame.
 */
using UnityEngine;

using LitJson;

public class CyberCloudPayResultData
{
    public int order_state;
    public string order_number;
    public string order_state_desc;
}


public class CyberCloudPayResult : MonoBehaviour
{
    /// <summary>
    /// Name that notifications must be posted under to reach PayNotif.
    /// </summary>
    public static string PAY_NOTIF = "cyber_pay_notif";

    private CyberCloudPayResultData _curData;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, PayNotif, PAY_NOTIF);
    }

    private void PayNotif(Notification notif)
    {
        // The cast requires the notification object to be a CyberCloudPayResultData; any other
        // type throws InvalidCastException.
        _curData = (CyberCloudPayResultData)notif.Object;
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // Clears the stored result on the next frame, so data is held for at most one frame.
	    if(_curData != null)
        {
            _curData = null;
        }
	}
}
