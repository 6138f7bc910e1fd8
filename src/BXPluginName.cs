public class BXPluginName
{



    /// <summary>
    /// 培风
    /// </summary>
    public const string TELDANEX_AD = "bxTeldanexAd";
    /// <summary>
    /// OPPO
    /// </summary>
    public const string OPPO_AD = "bxOppoAd";
    /// <summary>
    /// 360
    /// </summary>
    public const string P360_AD = "bxqihooAd";
    /// <summary>
    /// Vivo
    /// </summary>
    public const string VIVO_AD = "bxVivoAd";
    /// <summary>
    /// 4399
    /// </summary>
    public const string P4399_AD = "bx4399Ad";
    /// <summary>
    /// 字节
    /// </summary>
    public const string PTouTiao_AD = "bxToutiaoAd";
    /// <summary>
    /// UC
    /// </summary>
    public const string PUc_AD = "bxUcAd";


    //-------------
    //组建类型
    //1 SDK接口
    //2 内置接口
    //3 逻辑区分

    /// <summary>
    ///  培风广告
    /// </summary>
    public const string TELDANEX_AD_AD = "bxTeldanexAd_Ad";

    /// <summary>
    ///  培风内建计费
    /// </summary>
    public const string TELDANEX_AD_IJ = "bxTeldanexAd_ij";
}
