/*
 * Plain records for one payment, serialized to JSON for the channel SDK and PlayerPrefs.
 */
using System.Collections.Generic;
public class BXPayData
{
	public string payName;
	public string order;
	public BXPayItemData itemData;
}

public class BXPayItemData
{
	public string payId;
	public Dictionary<string,string> custom;
}
