public class BXSDKConst
{
    public static string LOCAL_STREAMING_PATH_ROOT
    {
        get
        {
#if UNITY_IOS
            return ""; 
#else
            return "";
#endif
        }
    }

    //server info
    public const string SERVER_PORT = "8080";
    public const string SERVICE_NAME = "game_system";
    public const string GM = "gm";
    //// service site ////////////////////////////////////////
    public const string SERVER_GAME_URL = "http://statistics.gamesvc.example:8080/gm";
    public const string GM_REGISTER = SERVER_GAME_URL + "/statistics_suser/api_register";

    public const string GM_CODE_GIFT = SERVER_GAME_URL + "/statistics_exchange/api_reward";

    public const string GM_SET_USERNAME = SERVER_GAME_URL + "/statistics_suser/api_rename";

    public const string GM_HOLIDAY = SERVER_GAME_URL + "/statistics_rank/api_activity";

    public static string GM_STATISTICS_EVENT_HOST = SERVER_GAME_URL + "/statistics_slog/api_behavior";
    public const string GM_UPLOAD_PLAYER_DATA = SERVER_GAME_URL + "/statistics_suser/api_upload";

    public const string GM_DOWNLOAD_PLAYER_DATA = SERVER_GAME_URL + "/statistics_suser/api_download";

    public const string GM_RANK_PREWEEK = SERVER_GAME_URL + "/statistics_rank/api_preweek";

    public const string GM_NOTICE = SERVER_GAME_URL + "/statistics_notice/api_notice";

    public const string GM_ALIYUN_OSS = SERVER_GAME_URL + "/aliyun_os/api_oss_sts";

    public const string GM_VERSION = SERVER_GAME_URL + "/statistics_version/api_version";

    public const string GM_ACCOUNT_REGISTER = SERVER_GAME_URL + "/statistics_account/api_register";

    public const string GM_ACCOUNT_LOGIN = SERVER_GAME_URL + "/statistics_account/api_login";



    public static string STATISTICS_PAY_HOST = "http://pay.gamesvc.example:8080/game_system/interfaces/itemSold.do";
    public const string SERVER_PAY_URL = "http://pay.gamesvc.example:8080/game_system";
    public const string ORDER_INFO_URL = SERVER_PAY_URL + "/interfaces/getItemSoldPayOrderInfo.do";
    public const string ORDER_INFO_URL_TENGXUN = SERVER_PAY_URL + "/interfaces/clientBuyItem_tencent.do";
    public const string ORDER_REPORT_PAY_RESULT = SERVER_PAY_URL + "/interfaces/reportPayResult.do";

    public const string OSS_SERVICE_HOST = "http://oss-cn-shanghai.aliyuncs.com";
    public const string OSS_BUCKET_NAME = "bxpicture-service";
}
