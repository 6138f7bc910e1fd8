/*
 * Event record that ChannelQihooUtils serializes to JSON for the channel SDK.
 */
using System.Collections.Generic;

public class QihooSdkBehavior
{
	public string type;

	public Dictionary<string, string> dic = new Dictionary<string, string>();
}
