/// <summary>
/// Compile-time constants that describe one Android build: the company, product and package names,
/// the channel, the version code and version name, the signing keystore location with its alias and
/// password entries, the logo scene path, the output APK path, and the semicolon-separated
/// scripting define symbols.
/// </summary>
public class BXPackagingConfig
{
	public const string COMPANY_NAME = "teldanex";

	public const string PRODUCT_NAME = "成语高材生";

	public const string PACKAGE_NAME = "com.tornerix.cygcs.jw2";

	public const string PACKAGE_CHANNEL_NAME = "Quatator";

	public const int PACKAGE_VERSION_CODE = 1;

	public const string PACKAGE_VERSION_NNAME = "0.0.1";

	public const string PACKAGE_KEYSTORENAME = "X:/elvora/bxsdkplugin/UnityPackTools/AutoPackTools/config/gamekey.keystore";

	public const string PACKAGE_KEYSTOREPASS = "KEYSTORE_PASSWORD";

	public const string PACKAGE_KEYALIASNAME = "teldanex";

	public const string PACKAGE_KEYALIASPASS = "KEY_ALIAS_PASSWORD";

	public const string PACKAGE_LOGO_SCENE_PATH = "Assets/BXSDK/ChannelScene/Scenes/Default/LogoScene.unity";

	public const string BUILD_CHANNEL_OUT_APK = "X:/elvora/bxsdkplugin/UnityPackTools/AutoPackTools/out/成语高材生_Quatator_华为_非加固.apk";

	public const string SCRIPTING_DEFINE_SYMBOLS = "Quatator;bxTeldanexAd_Ad;bxGlobal;bxUmeng;bxPermission;bxAuth;bxWechat";
}
