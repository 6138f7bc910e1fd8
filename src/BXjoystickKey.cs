/*
 * Keeps one controller's button state as three bit masks over the BXJoyConst bits. KeyDown and
 * KeyUp turn platform key codes into those bits; the down and up masks hold presses and releases
 * seen since the last LateUpdateKey, while the hold mask stays set from press to release. The left
 * stick is also read as a D-pad: exact ±1 values press the matching direction bits once and other
 * values release them. ClearKey wipes all three masks.
 */
using UnityEngine;

/// <summary>
/// 每一个台柄的按键管理状态
/// </summary>
public class BXjoystickKey {
	
	/// <summary>
	/// Raw platform key codes; several codes may map to the same BXJoyConst bit in GetKeyCode.
	/// </summary>
	private const int KEYCODE_BUTTON_A = 96;
	private const int KEYCODE_BUTTON_B = 97;
	private const int KEYCODE_BUTTON_X = 99;
	private const int KEYCODE_BUTTON_Y = 100;
	private const int KEYCODE_BUTTON_L1 = 102;
	private const int KEYCODE_BUTTON_R1 = 103;
	private const int KEYCODE_BUTTON_L2 = 104;
	private const int KEYCODE_BUTTON_R2 = 105;
	private const int KEYCODE_MENU = 82;
	private const int KEYCODE_BACK = 4;
	public const int KEYCODE_DPAD_UP = 19;//keyevent
	public const int KEYCODE_DPAD_DOWN = 20;
	public const int KEYCODE_DPAD_LEFT = 21;
	public const int KEYCODE_DPAD_RIGHT = 22;

	private const int KEYCODE_DPAD_CENTER = 23;
	private const int KEYCODE_DPAD_ENTER = 66;//确认键
	
	private const int KEYCODE_BUTTON_THUMBL = 106;//keyevent
	private const int KEYCODE_BUTTON_THUMBR = 107;
	
	//8BUtton 使用数值4K键值
	private const int KEYCODE_BUTTON_1_Y = 188;
	private const int KEYCODE_BUTTON_2_B = 189;
	private const int KEYCODE_BUTTON_3_A = 190;
	private const int KEYCODE_BUTTON_4_X = 191;
	private const int KEYCODE_BUTTON_5_L2 = 192;
	private const int KEYCODE_BUTTON_6_R2 = 193;
	private const int KEYCODE_BUTTON_7_L1 = 194;
	private const int KEYCODE_BUTTON_8_R1 = 195;
	
	//3BUtton 使用数值1K键值
	//1-3
	private const int KEYCODE_1 = 7;
	private const int KEYCODE_2 = 8;
	private const int KEYCODE_3 = 9;
	
	
	/// <summary>
	/// Masks of BXJoyConst bits. Down and up last until LateUpdateKey clears them, so a press and
	/// release in one frame can set both.
	/// </summary>
	public int _keyDownState = 0;
	public int _keyUpState = 0;
	public int _keyHoldState = 0;
	
	
	
	private Vector2 _leftAxis;
	private Vector2 _rightAxis;
	
	public BXjoystickKey() {
		_leftAxis = Vector2.zero;
		_rightAxis = Vector2.zero;
	}
	
	/// <summary>
	/// 判断按键是否在本帧中被按下
	/// </summary>
	/// <returns><c>true</c>, if key down was ised, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool IsKeyDown(int key) {
		// True if any bit in key is set, so a mask such as KEY_A | KEY_B (3) asks whether either
		// was pressed.
		return (_keyDownState & key) != 0;
	}
	
	/// <summary>
	/// 判断按键是否在本帧中被松开
	/// </summary>
	/// <returns><c>true</c>, if key up was ised, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool IsKeyUp(int key) {
		return (_keyUpState & key) != 0;
	}
	
	
	/// <summary>
	/// 判断按键是否在本帧中被长按
	/// </summary>
	/// <returns><c>true</c>, if key hold was ised, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool IsKeyHold(int key) {
		return (_keyHoldState & key) != 0;
	}
	
	/// <summary>
	/// 按键按下
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void KeyDown(int keyCode) {
		// Example: code 96 or 190 gives KEY_A (1), setting bit 1 in the down and hold masks. An
		// unknown code gives 0 and changes nothing.
		int key = GetKeyCode (keyCode);
		_keyDownState |= key;
		_keyHoldState |= key;
	}
	
	/// <summary>
	/// 按键松开
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void KeyUp(int keyCode) {
		int key = GetKeyCode (keyCode);
		_keyUpState |= key;
		// Removes the key from the hold mask; ~key keeps every other bit.
		_keyHoldState &= ~key;
	}
	
	/// <summary>
	/// 每帧结束时刷新键值 
	/// </summary>
	public void LateUpdateKey(){
		// Hold is left as is, so a held key still reads as held next frame.
		_keyDownState = 0;
		_keyUpState = 0;
	}
	
	/// <summary>
	/// 清空所有按键
	/// </summary>
	public void ClearKey() {
		_keyDownState = 0;
		_keyUpState = 0;
		_keyHoldState = 0;
	}

	/// <summary>
	/// 根据系统提供的KEYCODE 转换为我们手柄使用  KEYCODE
	/// </summary>
	public static int GetKeyCode(int keyCode) {
		switch (keyCode) {
		case KEYCODE_BUTTON_A:
		case KEYCODE_BUTTON_3_A:
			return BXJoyConst.KEY_A;
			
		case KEYCODE_BUTTON_X:
		case KEYCODE_BUTTON_4_X:
			return BXJoyConst.KEY_X;
			
		case KEYCODE_BUTTON_Y:
		case KEYCODE_BUTTON_1_Y:
			return BXJoyConst.KEY_Y;
			
		case KEYCODE_BUTTON_B:
		case KEYCODE_BUTTON_2_B:
			return BXJoyConst.KEY_B;
			
		case KEYCODE_BUTTON_R2:
		case KEYCODE_BUTTON_6_R2:
			return BXJoyConst.KEY_R2;
			
		case KEYCODE_BUTTON_R1:
		case KEYCODE_BUTTON_8_R1:
			return BXJoyConst.KEY_R1;
			
		case KEYCODE_BUTTON_L2:
		case KEYCODE_BUTTON_5_L2:
			return BXJoyConst.KEY_L2;
			
		case KEYCODE_BUTTON_L1:
		case KEYCODE_BUTTON_7_L1:
			return BXJoyConst.KEY_L1;
		case KEYCODE_MENU:
			return BXJoyConst.KEY_MENU;
		case KEYCODE_BACK:
			return BXJoyConst.KEY_BACK;

		case KEYCODE_DPAD_UP:
			return BXJoyConst.KEY_PAD_UP;
		case KEYCODE_DPAD_DOWN:
			return BXJoyConst.KEY_PAD_DOWN;
		case KEYCODE_DPAD_LEFT:
			return BXJoyConst.KEY_PAD_LEFT;
		case KEYCODE_DPAD_RIGHT:
			return BXJoyConst.KEY_PAD_RIGHT;
		case KEYCODE_DPAD_CENTER:
		case KEYCODE_DPAD_ENTER:
			return BXJoyConst.KEY_ENTER;

		case KEYCODE_BUTTON_THUMBL:
			return BXJoyConst.KEY_LEFT_STICK;
		case KEYCODE_BUTTON_THUMBR:
			return BXJoyConst.KEY_RIGHT_STICK;
			
			
		case KEYCODE_1:
			return BXJoyConst.KEY_NUM_1;
		case KEYCODE_2:
			return BXJoyConst.KEY_NUM_2;
		case KEYCODE_3:
			return BXJoyConst.KEY_NUM_3;
		}
		
		
		// Unmapped codes return 0, which every mask test treats as not pressed.
		return 0;
	}
	
	
	/// <summary>
	/// Pressing only when not already held gives one down edge per deflection, however many motion
	/// events repeat the same direction.
	/// </summary>
	private void UpdateAixsDown(int keyCode , int key){
		//如果摇杆方向按键 已经出发则不处理. 
		if (IsKeyHold (key))
						return;
		KeyDown (keyCode);
	}
	/// <summary>
	/// Releasing only when held avoids setting up bits for directions that were never pressed.
	/// </summary>
	private void UpdateAixsUp(int keyCode , int key ){
		if (IsKeyHold (key)) {
			KeyUp (keyCode);
		} 
	}
	
	private void UpdateAixsKey(Vector2 axis){
		
		// Only exact ±1 counts as a direction; any other value releases it. Negative y maps to
		// up. Centring releases all four, including a held physical D-pad button, since both
		// share the hold bits.
		if (axis == Vector2.zero) {
			UpdateAixsUp(KEYCODE_DPAD_UP,BXJoyConst.KEY_PAD_UP);
			UpdateAixsUp(KEYCODE_DPAD_DOWN,BXJoyConst.KEY_PAD_DOWN);
			UpdateAixsUp(KEYCODE_DPAD_LEFT,BXJoyConst.KEY_PAD_LEFT);
			UpdateAixsUp(KEYCODE_DPAD_RIGHT,BXJoyConst.KEY_PAD_RIGHT);
		} else {
			// Example: axis (-1, 0.5) presses left and releases right, up and down, since 0.5 is
			// neither -1 nor 1.
			if(axis.x == -1)
				UpdateAixsDown(KEYCODE_DPAD_LEFT,BXJoyConst.KEY_PAD_LEFT);
			else
				UpdateAixsUp(KEYCODE_DPAD_LEFT,BXJoyConst.KEY_PAD_LEFT);
			if(axis.x == 1)
				UpdateAixsDown(KEYCODE_DPAD_RIGHT,BXJoyConst.KEY_PAD_RIGHT);
			else
				UpdateAixsUp(KEYCODE_DPAD_RIGHT,BXJoyConst.KEY_PAD_RIGHT);
			if(axis.y == -1)
				UpdateAixsDown(KEYCODE_DPAD_UP,BXJoyConst.KEY_PAD_UP);
			else
				UpdateAixsUp(KEYCODE_DPAD_UP,BXJoyConst.KEY_PAD_UP);
			if(axis.y == 1 )
				UpdateAixsDown(KEYCODE_DPAD_DOWN,BXJoyConst.KEY_PAD_DOWN);
			else
				UpdateAixsUp(KEYCODE_DPAD_DOWN,BXJoyConst.KEY_PAD_DOWN);
		}
	}
	
	public void SetLeftAxis(float x ,float y){
		_leftAxis.x = x;
		_leftAxis.y = y;
		UpdateAixsKey (_leftAxis);
	}
	
	
	public Vector2 GetLeftAxis(){
		return _leftAxis;
	}
	
	/// <summary>
	/// The right stick is stored only; it sets no key bits.
	/// </summary>
	public void SetRightAxis(float x ,float y){
		_rightAxis.x = x;
		_rightAxis.y = y;
	}
	
	
	public Vector2 GetRightAxis(){
		return _rightAxis;
	}
	
}
