/*
 * Runs in-app payments through a channel SDK and returns each result to a single stored caller
 * callback. PayItem moves _state from normal to order to pay, stores the callback and makes a
 * random order number. It saves the order in PlayerPrefs and notifies the channel SDK. Results
 * arrive as notifications registered in Awake and reach _callback through RunCallBack after half a
 * second of real time. RunCallBack then clears the pending state unless the code is 66. Monthly
 * subscriptions first check through the SDK; a type-2 reply then fetches a server order through
 * GetOrderInfo and passes it back to the SDK.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using BestHTTP;

public class BXSDKPayManager : MonoBehaviour
{
	/// <summary>
	/// return_code value that GetOrderInfo and OrderMonthlyConsumption accept as success.
	/// </summary>
	public const string ORDER_TYPE_SUCCESS = "0";
	/// <summary>
	/// Code placed on failures built locally by OrderErrorCallBack.
	/// </summary>
	public const string ORDER_TYPE_SYSTEM_ERROR = "1";
	public const string NotNetwork = "NotNetwork"; 
	/// <summary>
	/// PlayerPrefs key that holds the JSON list of saved BXPayData orders.
	/// </summary>
	public const string PAY_DATA = "PayData";
	
	private static BXSDKPayManager _instance;
	/// <summary>
	/// The single pending caller, cleared by RunCallBack after any result other than 66.
	/// </summary>
	private OnBXSDKPayDelegate _callback;
	private BXPayConfig payConfig = new BXPayConfig ();
	private BXSDKState _state = BXSDKState.normal;
	
	/// <summary>
	/// Uid and order number of the current payment; GmPayResult reads the order number when
	/// reporting.
	/// </summary>
	private OrderResultTemp _orderResultTemp;
	private BXMonthlyConsumptionParam _monthlyConsumptionParm;
	private OnRestorePurchaseDelegate _restorePurchase;

	
	public static BXSDKPayManager Instance {
		get{ return _instance; }
	}
	
	public BXPayConfig PayConfig {
		get {
			return payConfig;
		}
	}

	public BXSDKState State {
		get {
			return _state;
		}
		set {
			_state = value;
		}
	}
	
	void Awake ()
	{
		_instance = this;
		// Result routing: 1002 goes to NotifyResult, 11001 to NotifyActivityGameResult, 1102 to
		// CheckOrderLeakResult and 1103 to NotifRestorePurchase.
		BXSDKTools.AddObserver (this, NotifyResult, "1002");
		BXSDKTools.AddObserver (this, NotifyActivityGameResult, "11001");
		BXSDKTools.AddObserver (this, CheckOrderLeakResult, "1102");
		BXSDKTools.AddObserver (this, NotifRestorePurchase, "1103");
	}
	
	public BXPayItemData GetPayItemData (string payName)
	{
		BXPayItemData data = payConfig.GetItemData (payName);
		if (data == null) {
			// Only logs a missing item; callers must handle the null.
			Debug.LogError ("GetPayItemData null :" + payName);
		}
		return data;
	}
	
	/// <summary>
	/// Returns "" when the item, its custom table or the key is missing, so callers cannot tell
	/// that apart from an empty value.
	/// </summary>
	private string GetItemDataCustom (string payName, string key)
	{
		BXPayItemData data = GetPayItemData (payName);
		if (data == null || data.custom == null) {
			Debug.LogError ("GetItemDataCustom null :" + payName);
			return "";
		}
		if (!data.custom.ContainsKey (key)) {
			Debug.LogError ("GetItemDataCustom data.custom Value Null :" + payName + " key:" + key);
			return "";
		}
		return data.custom [key];
	}
	
	public void RestorePurchase (OnRestorePurchaseDelegate callback)
	{
		// Only stores the callback; the SDK's answer arrives later through NotifRestorePurchase.
		_restorePurchase = callback;
	}

	private void NotifRestorePurchase (Notification notify)
	{
		string Key = "productIds";
		Dictionary<string,string> dic = ((BXNotifyDataBean)notify.Object).param;
		BXSDKTools.GetDicString (dic, Key);
		// Without productIds the callback gets code 0, a null list and an error text.
		if (!dic.ContainsKey (Key)) {
			_restorePurchase.Invoke (0, null, "回调未找到 productIds");
			return;    
		}
		// productIds is a JSON string array. Each config key whose payId matches an entry is
		// collected; for example ["p1"] against {gold: payId "p1"} gives ["gold"]. The code is 1
		// whenever the array is non-empty, even if nothing matched, and 2 when it is empty.
		List<string> datas = JsonMapper.ToObject<List<string>> (dic [Key]);
		List<string> idssss = new List<string> ();
		foreach (string key in payConfig.Config.items.Keys) {
			string payId = payConfig.Config.items [key].payId;
			foreach (string sss in datas) {
				if (payId.Equals (sss)) {
					idssss.Add (key);
				}
			}
		}
		if (datas.Count > 0) {
			_restorePurchase.Invoke (1, idssss, "");
		} else {
			_restorePurchase.Invoke (2, idssss, "");
		}
	}
	private void NotifyActivityGameResult (Notification notify)
	{
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
		Dictionary<string, string> dic = bean.param;
		string desc = BXSDKTools.GetDicString (dic, "desc");
		
		if (!dic.ContainsKey ("payName")) {
			PayFailCallback ("null", desc);
			return;
		}
		string payName = dic ["payName"];
		// Type 1 is success and other values fail. Type 2 means the subscription must be ordered,
		// so the state is reset first and OrderMonthlyConsumption passes its guard with the values
		// saved by CheckMonthlyConsumption.
		switch (bean.type) {
		case 1:
			PaySuccessCallback (payName, desc);
			break;
		case 2:
			//重新订购后再 回调
			_state = BXSDKState.normal;
			OrderMonthlyConsumption (_callback, _monthlyConsumptionParm.uid, payName, _monthlyConsumptionParm.orderParam, _monthlyConsumptionParm.cost);
			break;
		default:
			PayFailCallback (payName, desc);
			break;
		}
	}
	
	private void NotifyResult (Notification notify)
	{
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
		// Shared with CheckOrderLeakResult, so leak-check answers follow the same path as payment
		// results.
		StartCoroutine (DelayNotifyResult (bean));
	}
	
	private IEnumerator DelayNotifyResult (BXNotifyDataBean bean)
	{
		Dictionary<string, string> dic = bean.param;
		string desc = BXSDKTools.GetDicString (dic, "desc");
		
		if (!dic.ContainsKey ("payName")) {
			PayFailCallback ("null", desc);
			yield break;
		}
		string payName = dic ["payName"];
		// Types 1 for success, 0 and 99 for failure, 2 for cancel; any other type sends no
		// callback, but the order is still removed and reported.
		switch (bean.type) {
		case 1:
			PaySuccessCallback (payName, desc);
			break;
		case 0:
			PayFailCallback (payName, desc);
			break;
		case 2:
			PayCancelCallback (payName, desc);
			break;
		case 99:
			PayFailCallback (payName, desc);
			break;
		}
		// Runs right after the callback coroutine starts; RunCallBack waits 0.5 s before clearing
		// _orderResultTemp, so the order number is still set when GmPayResult reads it.
		AndroidRemoveOrderData (payName);
		ReportPayResult (bean.type, payName);
	}
	
	private void GmPayResult (int type, string payName)
	{
		BXPayItemData data = GetPayItemData (payName);
		if (data == null) {
			return;   
		}
		Debug.LogError ("Start GmPayResult  1");
		string price = BXSDKTools.GetDicString (data.custom, "price");
		BXStatisticsManage.Instance.PayData (type, payName, price, _orderResultTemp.result.gd_order_no, "");
		Debug.LogError ("Start GmPayResult  2");
	}
	private void UmPayResult (string payName)
	{
		BXPayItemData data = GetPayItemData (payName);
		if (data == null) {
			return;   
		}
		// Price is read as an int from the item's custom table and used for both amount arguments.
		int price = BXSDKTools.GetDicInt (data.custom, "price");
		BXUmGameSdk.Pay (price, Umeng.GA.PaySource.移动, payName, 1, price);
	}
	
	private void BXPayResult (int type)
	{
		ChannelConfig gmConfig = BXChannelManager.Config;
		if (_orderResultTemp == null) {
			Debug.LogError ("Start BXPayResult  _orderResultTemp null");
		} else if (_orderResultTemp.result == null) {
			Debug.LogError ("Start BXPayResult  _orderResultTemp.result null");
		} else {
			Debug.LogError ("Start BXPayResult  _orderResultTemp : uid|" + _orderResultTemp.uid + "|order:" + _orderResultTemp.result.gd_order_no);
		}
		if (gmConfig == null) {
			Debug.LogError ("Start BXPayResult null");
			return;
		}
	}
	
	private void ReportPayResult (int type, string payName)
	{
		if (BXChannelManager.Config == null) {
			Debug.LogError ("GetOrderInfo: 渠道配置文件错误!");
			return;
		}
		// Only success (type 1) goes to Umeng; every type is sent to GmPayResult.
		if (type == 1) {
			UmPayResult (payName);
		}
		GmPayResult (type, payName);
	}
	
	private void PayFailCallback (string payName, string desc)
	{
		StartCoroutine (RunCallBack (payName, 0, desc));
	}
	
	private void PayProcessed (string payName, string desc)
	{
		// 66 marks a busy reply, not a final result.
		StartCoroutine (RunCallBack (payName, 66, desc));
	}
	
	private void PaySuccessCallback (string payName, string desc)
	{
		StartCoroutine (RunCallBack (payName, 1, (desc.Equals ("") ? "支付成功" : desc)));
	}
	
	private void PayCancelCallback (string payName, string desc)
	{
		StartCoroutine (RunCallBack (payName, 2, (desc.Equals ("") ? "取消支付" : desc)));
	}
	
	private IEnumerator RunCallBack (string payName, int type, string desc)
	{
		// Real-time wait, so a paused Time.timeScale does not hold the callback back.
		yield return new WaitForSecondsRealtime(0.5f);
		_callback (payName, type, desc);
		// Code 66 goes to the callback already stored and leaves it, the order record and the
		// state in place, so the operation already running can still finish.
		if (type!=66)
		{
			_callback = null;

			_orderResultTemp = null;
			_state = BXSDKState.normal;
		}
	}
	
	public void PayItem (OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string,string> orderParam = null, float piece = 0)//piece： 单价
	{
		if (_state != BXSDKState.normal) {
			PayProcessed (payName, "支付中，请等待!");
			return;
		}
		// State moves to order before any check, so a config failure below still ends through
		// PayFailCallback, which resets it to normal.
		_state = BXSDKState.order;
		_callback = callback;

		BXPayItemData payData = GetPayItemData (payName);

		if (payData == null) {
			PayFailCallback (payName, "配置文件错误!");
			Debug.LogError ("orderHttpCallback:配置文件错误!");
			return;
		}

		// An explicit unit price wins, for example 6 gives "6"; 0 falls back to the configured
		// price, and a missing price becomes "0".
		string cost = piece + "";
		if (piece == 0) {
			cost = GetItemDataCustom (payName, "price");
			cost = cost.Equals ("") ? "0" : cost;
		}

		BXPayData data = new BXPayData ();
		data.payName = payName;
		// Current milliseconds plus a random 100000–199999, then "_" and a random 300001–399999;
		// for example 5000 + 123456 and 300001 give "128456_300001".
		data.order = (BXDateUtil.CurrentMs () + UnityEngine.Random.Range(100000,200000)) + "_" + UnityEngine.Random.Range (300001, 400000);
		data.itemData = payData;
		string param = JsonMapper.ToJson (data);	
		//随机订单号
		_orderResultTemp = new OrderResultTemp ();
		_orderResultTemp.uid = uid;
		BXOrderResult orderResult = new BXOrderResult ();
		orderResult.gd_order_no = data.order;
		_orderResultTemp.result = orderResult;
		// Saved before the SDK is notified, so the record exists even if no result ever comes
		// back; NotifyResult removes it.
		AndroidSaveOrderData(data);
		//回调渠道
		BXSDKManager.NotifyChannelSdk ("pay", param);
		// Stays pay until RunCallBack delivers a final result.
		_state = BXSDKState.pay;
		BXStatisticsManage.Instance.BeginPay (payName, cost, "");
		return;
	}
	
	//漏单查询
	public void CheckOrderLeak (OnBXSDKPayDelegate callback)
	{
		if (_state != BXSDKState.normal) {
			PayProcessed ("", ("漏单已经在查询中，请等待!"));
			return;
		}
		_state = BXSDKState.check;
		_callback = callback;
		// Reports cancel at once with an empty pay name, which becomes "取消支付", and the state
		// returns to normal after the delay.
		PayCancelCallback("", "");
	}
	
	public void CheckOrderLeakResult (Notification notify)
	{
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
		StartCoroutine (DelayNotifyResult (bean));
	}
	//android
	public const string ORDER_LEAK_URL = "http://www.order-query.example:8081/jfyd_single/orderquery/oppo?";
	public const string ANDROID_ORDER_LEAK = "android_order_leak";
	public void AndroidSaveOrderData (BXPayData data)
	{
		// A missing key falls back to an empty JSON list.
		string defultJson = JsonMapper.ToJson (new List<BXPayData> ());
		List<BXPayData> orders = JsonMapper.ToObject<List<BXPayData>> (PlayerPrefs.GetString (PAY_DATA, defultJson));
		orders.Add (data);
		string saveJson = JsonMapper.ToJson (orders);
		PlayerPrefs.SetString (PAY_DATA, saveJson);
	}
	
	public void AndroidRemoveOrderData (string payName)
	{
		string defultJson = PlayerPrefs.GetString (PAY_DATA,"");
		if (defultJson.Equals ("")) {
			return;
		}
		List<BXPayData> orders = JsonMapper.ToObject<List<BXPayData>> (defultJson);
		// Removes only the first order with that pay name; break stops before index shifts matter.
		for (int i=0; i<orders.Count; i++) {
			if (orders [i].payName.Equals (payName)) {
				orders.RemoveAt (i);
				break;
			}
		}
		string saveJson = JsonMapper.ToJson (orders);
		PlayerPrefs.SetString (PAY_DATA, saveJson);
	}

	
	public void AndroidCheckOrderLeak (OnBXSDKPayDelegate callback)
	{
		string defultJson = PlayerPrefs.GetString (PAY_DATA,"");
		// With nothing saved it returns without calling the callback.
		if (defultJson.Equals ("")) {
			return;
		}
		List<BXPayData> orders = JsonMapper.ToObject<List<BXPayData>> (defultJson);

		List<string> _checkOrders = new List<string> ();
		for (int i = 0; i < orders.Count; i++) {
			// Copy of the loop index, so each request delegate sees its own order and not the
			// final value of i.
			int index = i;
			string content = BXBase64Util.Base64Encode (orders [index].order);
			// The signature is the MD5 of the Base64 order number with a fixed suffix appended.
			string waitForSign = content + "ORDER_CHECK_SIGN_KEY";
			string sign =  BXMD5Util.GetMD5 (waitForSign, false);
			Hashtable migtable = new Hashtable ();
			migtable.Add ("content", content);
			migtable.Add ("sign", sign);
			// The response is not inspected; each finished request stores callback and reports
			// success for that order's pay name.
			BXHttpUtils.getInstance ().UrlGet (ORDER_LEAK_URL, migtable, delegate(BestHTTP.HTTPRequest originalRequest, BestHTTP.HTTPResponse response) {
				_callback = callback;
				PaySuccessCallback (orders [index].payName, "");
			});
		}
	}
	
	
	
	private class BXOrderResult
	{
		public string gd_order_no;
		public string return_code;
		public string return_message;
		public Dictionary<string,string> param;
	}
	
	/// <summary>
	/// Builds a failed BXOrderResult with code "1", so the receiving delegate handles it like a
	/// server refusal.
	/// </summary>
	private void OrderErrorCallBack (Action<BXOrderResult> orderResult, string desc)
	{
		BXOrderResult bean = new BXOrderResult ();
		bean.return_code = ORDER_TYPE_SYSTEM_ERROR;
		bean.return_message = desc;
		orderResult (bean);
	}



	/// <summary>
	/// Checks the item config, the uid and the channel config in that order; each failure goes
	/// through OrderErrorCallBack without a request.
	/// </summary>
	private void GetOrderInfo (Action<BXOrderResult> orderResult, string uid, string payName, string cost, Dictionary<string,string> orderParam = null)
	{
		BXPayItemData payData = GetPayItemData (payName);
		if (payData == null) {
			OrderErrorCallBack (orderResult, ("配置文件错误，无法获取订单!"));
			Debug.LogError ("GetOrderInfo:配置文件错误，无法获取订单!");
			return;
		}
		if (uid == null || uid.Equals ("")) {
			OrderErrorCallBack (orderResult, ("无法获取用户uid!"));
			Debug.LogError ("GetOrderInfo: 无法获取用户uid!");
			return;
		}
		
		ChannelConfig serverId = BXChannelManager.Config;
		if (serverId == null) {
			OrderErrorCallBack (orderResult, ("渠道配置文件错误!"));
			Debug.LogError ("GetOrderInfo: 渠道配置文件错误!");
			return;
		}
		
		// Each failure path reports through orderResult, so the caller always receives a
		// BXOrderResult.
		OnRequestFinishedDelegate orderBean = delegate(HTTPRequest request, HTTPResponse response) {
			if (request == null || response == null) {
				OrderErrorCallBack (orderResult, ("订单获取失败 无法连接服务器"));
				Debug.LogError ("GetOrderInfo:订单获取失败 无法连接服务器 ");
				return;
			}
			if (request.Exception != null || response.DataAsText.Equals ("")) {
				OrderErrorCallBack (orderResult, ("订单服务器错误!"));
				Debug.LogError ("GetOrderInfo:订单服务器错误! ");
				return;
			}
			BXOrderResult result;
			try {
				result = JsonMapper.ToObject<BXOrderResult> (response.DataAsText);
			} catch (Exception e) {
				OrderErrorCallBack (orderResult, ("订单服务器错误!"));
				Debug.LogError ("GetOrderInfo dataAsText error : " + response.DataAsText);
				Debug.LogError ("GetOrderInfo dataAsText e:" + e.ToString ());
				return;
			}
			// Only an exact "0" return_code is accepted.
			if (result.return_code == null || !result.return_code.Equals (ORDER_TYPE_SUCCESS)) {
				OrderErrorCallBack (orderResult, ("订单获取失败! 错误码:" + result.return_code + "," + result.return_message));
				Debug.LogError ("GetOrderInfo BXOrderResult:" + response.DataAsText);
				return;
			}
			// Replaces the order record with the server's order number for later reporting.
			_orderResultTemp = new OrderResultTemp ();
			_orderResultTemp.uid = uid;
			_orderResultTemp.result = result;
			
			// Writes the cost into the item's price before returning the order.
			ResetCost (payData, cost);
			orderResult (result);
		};
		
		// The uid is sent as imei, the channel also as method, and itemTime is always 0.
		Hashtable migtable = new Hashtable ();
		migtable.Add ("gameId", serverId.payGameId);
		migtable.Add ("channelId", serverId.channel);
		migtable.Add ("imei", uid);
		migtable.Add ("method", serverId.channel);
		migtable.Add ("itemId", payName);
		migtable.Add ("price", cost);
		migtable.Add ("itemTime", 0);
		if (orderParam != null) {
			string orderParamStr = JsonMapper.ToJson (orderParam);
			migtable.Add ("orderParam", orderParamStr);
		}
		string url = "http://pay.sdk-host.example:8080/game_system/interfaces/getItemSoldPayOrderInfo.do";
		BXHttpUtils.getInstance ().UrlGet (url, migtable, orderBean);
		// Payment start is recorded when the request is sent, not when it is answered.
		BXStatisticsManage.Instance.BeginPay (payName, cost, "");
	}
	
	private void ResetCost (BXPayItemData payData, string cost)
	{
		// An existing configured price is kept; the passed cost is used only when none exists. For
		// example, a configured "6" with cost "3" stays "6".
		if (payData.custom.ContainsKey ("price")) {
			cost = payData.custom ["price"];
			payData.custom.Remove ("price");
		}
		payData.custom.Add ("price", cost);
	}
	
	private class BXMonthlyConsumptionParam
	{
		public string uid;
		public string cost;
		public Dictionary<string,string> orderParam;
	}
	
	//检查包月
	//piece： 单价
	public void CheckMonthlyConsumption (OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string,string> orderParam = null, float piece = 0)
	{
		if (_state != BXSDKState.normal) {
			PayProcessed (payName, "查询中，请等待!");
			return;
		}
		// Check state blocks other payments until a result notification calls back.
		_state = BXSDKState.check;
		_callback = callback;
			BXPayItemData data = GetPayItemData (payName);
			if (data == null) {
				PayFailCallback (payName, "配置文件错误!");
				Debug.LogError ("orderHttpCallback:配置文件错误!");
				return;
			}
		string cost = piece + "";
		if (piece == 0) {
			cost = GetItemDataCustom (payName, "price");
			cost = cost.Equals ("") ? "0" : cost;
		}

		// Saved for the type-2 follow-up in NotifyActivityGameResult.
		_monthlyConsumptionParm = new BXMonthlyConsumptionParam ();

		_monthlyConsumptionParm.cost = cost;
		_monthlyConsumptionParm.uid = uid;
		_monthlyConsumptionParm.orderParam = orderParam;
		// Order is empty because no server order exists yet at the check stage.
		string param = JsonMapper.ToJson (new BXPayData () {
			payName = payName,
			order = "",
			itemData = data
		});

		//回调渠道
		BXSDKManager.NotifyChannelSdk ("checkMonthlyConsumption", param);
	}
	
	//订购
	public void OrderMonthlyConsumption (OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string,string> orderParam = null, string cost = "0")
	{
		if (_state != BXSDKState.normal) {
			PayProcessed (payName, "订购中，请等待!");
			return;
		}

		// The callback parameter is not stored; results go to the _callback set by the earlier
		// check.
		_state = BXSDKState.order;
		BXPayItemData payData = GetPayItemData (payName);
		
		Action<BXOrderResult> orderResult = delegate(BXOrderResult result) {
			// A locally built failure carries "1" and fails here with its message.
			if (!result.return_code.Equals ("0")) {
				PayFailCallback (payName, result.return_message);
				return;
			}
			string param = JsonMapper.ToJson (new BXPayData () {
				payName = payName,
				order = result.gd_order_no,
				itemData = payData
			});
			BXSDKManager.NotifyChannelSdk ("orderMonthlyConsumption", param);
			// The state becomes pay only after the SDK is told to order.
			_state = BXSDKState.pay;
		};
		GetOrderInfo (orderResult, uid, payName, cost, orderParam);
		
		
	}
	
	private class OrderResultTemp
	{
		public string uid;
		public BXOrderResult result;
	}
	
}
