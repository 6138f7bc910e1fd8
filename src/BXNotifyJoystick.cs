/*
 * Routes key and stick events from the native bxjoystick library to BXPlayer objects. On Start it
 * sizes the player list from the configured joystick count. Key events mark the player active,
 * record whether the device type is 0 (treated as a gamepad), and set its key bits; stick events
 * pass both axes to the player, where the delay gate applies.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using bxchannelsdk;

public class BXNotifyJoystick : MonoBehaviour {
	public delegate void OnKeyUpCallback(int key ,int playerId, int type);
	public delegate void OnKeyDownCallback(int key , int playerId , int type );
	
	public delegate void OnJoystickCallback(float maxisX , float maxisY, float maxisRightX , float maxisRightY , int playerId );
	
	public const string OS_JOYSTICK_LIB = "bxjoystick";
	
	[DllImport(OS_JOYSTICK_LIB)]
	private static extern void SetOnKeyUpCallback(OnKeyUpCallback callback);
	
	[DllImport(OS_JOYSTICK_LIB)]
	private static extern void SetOnKeyDownCallback(OnKeyDownCallback callback);
	
	[DllImport(OS_JOYSTICK_LIB)]
	private static extern void SetJoystickCallback(OnJoystickCallback callback);

	private static OnKeyUpCallback _onKeyUpCallback;
	
	private static  OnKeyDownCallback _onKeyDownCallback;
	
	private static OnJoystickCallback _onJoystickCallback;


	void Start(){
		BXJoystick.initSdk (BXGameConfigManager.Config.joyStickNum);
	}
	
	void LateUpdate(){
	}



	/// <summary>
	/// Public so BXJoyStickKeyDelay can send the key-up for a press held past its delay.
	/// </summary>
	public static  void CallOnKeyUpFunction(int key  , int playerId ,int type){
		bool isGamePad = IsGamePad (type);
		BXPlayer player = BXJoystick.getPlayerById (GetPlayerId (playerId));
		if (player == null)
			return;
		player.IsActive = true;
		player.IsGamePad = isGamePad;
		player.onKeyUp (key);
	}

	private static void CallOnKeyDownFunction(int key , int playerId , int type){
		bool isGamePad = IsGamePad (type);
		BXPlayer player = BXJoystick.getPlayerById (GetPlayerId (playerId));
		if (player == null)
			return;
		player.IsActive = true;
		player.IsGamePad = isGamePad;
		player.onKeyDown (key);
	}


	/// <summary>
	/// Only the left axis also drives the D-pad key bits; the right axis is stored only.
	/// </summary>
	private static void CallJoystickFunction(float maxisX , float maxisY, float maxisRightX , float maxisRightY , int playerId  ){
		BXPlayer player = BXJoystick.getPlayerById (GetPlayerId (playerId));
		if (player == null)
			return;
		player.onGenericMotionEvent (maxisX, maxisY);
		player.onGenericMotionRightEvent (maxisRightX, maxisRightY);
	}

	private static bool IsGamePad(int joyType){
		if (joyType == BXJoystickManage.DEVICE_ID_0) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// With one joystick or fewer configured, every device maps to player 0, e.g. native id 2
	/// becomes 0; otherwise the id is used as is and out-of-range ids are dropped by the caller.
	/// </summary>
	private static int GetPlayerId(int joyPlayerId){
		int playerId = joyPlayerId;
		if(BXGameConfigManager.Config.joyStickNum <=1){
			playerId = 0;
		}
		return playerId;
	}

}
