/// <summary>
/// Gives each controller button its own power-of-two bit, from 1 up to 524288, so one int can hold
/// any set of pressed buttons and a test such as state &amp; KEY_B checks a single button.
/// </summary>
public class BXJoyConst {

	public const int KEY_A = 1;
	public const int KEY_B = 2;
	public const int KEY_Y = 4;
	public const int KEY_X = 8;
	public const int KEY_L1 = 16;
	public const int KEY_L2 = 32;
	public const int KEY_R1 = 64;
	public const int KEY_R2 = 128;
	public const int KEY_ENTER = 256;
	public const int KEY_BACK = 512;
	public const int KEY_MENU = 1024;
	public const int KEY_PAD_UP = 2048;
	public const int KEY_PAD_DOWN = 4096;
	public const int KEY_PAD_LEFT = 8192;
	public const int KEY_PAD_RIGHT = 16384;
	public const int KEY_LEFT_STICK = 32768;
	public const int KEY_RIGHT_STICK = 65536;
	public const int KEY_NUM_1 = 131072;
	public const int KEY_NUM_2 = 262144;
	public const int KEY_NUM_3 = 524288;

}
