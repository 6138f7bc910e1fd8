/// <summary>
/// String keys for NotificationCenter posts and observers. ROLE_RANDOM_ANI, for example, is posted
/// by RoleSpeak and observed by Role. Matching uses the string value and not the constant name, and
/// some differ, such as REFRESH_MAIN_RED_HOT, whose value is "REFRESH_RED_HOT".
/// </summary>
public class NotifName
{
    public const string UI_UPDATE_CURRENCY = "update_currency";
    public const string UI_UPDATE_ONLINE = "ui_update_online";
    public const string UPDATE_LOADING = "update_loading";
    public const string AUDIO_UPDATE_OFF = "AUDIO_UPDATE_OFF";
    public const string UI_SET_RAD_ALLMONEY = "UI_SET_RAD_ALLMONEY";
    public const string ACHIEVEMENT_STATE = "ACHIEVEMENT_STATE";
    public const string REFRESH_MAIN_RED_HOT = "REFRESH_RED_HOT";
    public const string REFRESH_OL_PARAM = "REFRESH_OL_PARAM";
    public const string REFRESH_LEVEL_REDPACKET_COUNT = "REFRESH_LEVEL_REDPACKET_COUNT";
    public const string REFRESH_VIDEO_FINSIH = "REFRESH_VIDEO_FINSIH";
    public const string CHAT_UPDATE_MESSAGE = "CHAT_UPDATE_MESSAGE";
    public const string CHAT_INPUT_MESSAGE = "CHAT_INPUT_MESSAGE";
    public const string ADMISSIONLETTER = "ADMISSIONLETTER";

    public const string ROLE_RANDOM_ANI = "ROLE_RANDOM_ANI";
    public const string GAME_GET_TEACHER = "GAME_GET_TEACHER";
}
