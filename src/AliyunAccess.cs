/*
 * Holds a temporary key, secret and token and reports whether they are usable: all three set, both
 * timestamps non-zero, and not yet near expiry.
 */
using UnityEngine;

public class AliyunAccess{
    
	/// <summary>
	/// 考虑到网络延迟访问 提前10秒过期
	/// </summary>
	private const int NETWORK_DELAY_SECOND = 10;

    //授权中心提供的临时账号
	public string accessKeyId = string.Empty;
	public string accessKeySecret = string.Empty;
	public string securityToken = string.Empty;

	//mark time
	public long tokenExpireTime;
	public float time;

    /// <summary>
    /// 返回账号是否可用
    /// </summary>
    /// <returns></returns>
    public bool IsAvailable(){

        bool result = true;

		if (string.IsNullOrEmpty(accessKeyId) || string.IsNullOrEmpty (accessKeySecret) 
            || string.IsNullOrEmpty(securityToken) || tokenExpireTime==0 || time==0) {
			result = false;	
		}


		//过期之前，应当取新的临时访问凭证
		if ( Time.time -time > tokenExpireTime -NETWORK_DELAY_SECOND) {
			result = false;
		}

		return result;
	}
}
