/*
 * Holds the billing item table keyed by pay name.
 */
using System.Collections.Generic;
/**
 * 
 * 游戏 计费配置项
 * 
 **/
public class BXGamePayConfig
{
	public Dictionary<string,BXPayItemData> items;
}
