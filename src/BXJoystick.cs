/*
 * Static front for the BXJoystickManage singleton, with player 0 as the default. initSdk must run
 * first; before it the getters return false, zero or null. LateUpdateKey should run each frame
 * after input is read, since it wipes the one-frame down and up bits.
 */
using UnityEngine;
using bxchannelsdk;

public class BXJoystick  {

	public const int PLAYER_1 = 0;
	public const int PLAYER_2 = 1;
	public const int PLAYER_3 = 2;
	public const int PLAYER_4 = 3;

	// Key bits, as in BXJoyConst.
	public enum JoyStick {
		BE_A = BXJoyConst.KEY_A,
		BE_IN = BXJoyConst.KEY_ENTER,
	}

	public static void initSdk(int playerNum){
		BXJoystickManage.Instance.Init (playerNum);
	}

	public static bool GetButtonDown(int key , int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetButtonDown (key,playerId);
	}
	
	public static bool GetButtonUp(int key , int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetButtonUp (key,playerId);
	}

	public static bool GetButtonHold(int key , int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetButtonHold(key,playerId);
	}
	
	public static Vector2 GetLeftStickAxis(int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetLeftStickAxis(playerId);
	}

	public static Vector2 GetRightStickAxis(int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetRightStickAxis(playerId);
	}

	public static BXPlayer getPlayerById(int playerId = PLAYER_1){
		return BXJoystickManage.Instance.GetPlayerById (playerId);
	}

	public static void ClearKeyAxis(){
		BXPlayer[] _curJoyPlayers = BXJoystickManage.Instance.CurJoyPlayers;
		if (_curJoyPlayers == null)
			return;
		for (int i = 0; i < _curJoyPlayers.Length; i++) {
			BXPlayer curJoyPlayer = _curJoyPlayers[i];
			if(curJoyPlayer != null){
				curJoyPlayer.ClearAxis();
			}
		}
	}

	/// <summary>
	/// For players under axis delay control, axes are zeroed every frame and IsDelayTime counts
	/// down; BXPlayer ignores stick motion until it reaches 0, and any non-zero motion it accepts
	/// resets it to 0.4, about 24 frames at 60 fps.
	/// </summary>
	private static void UpdateAxisDeay(){
		BXPlayer[] _curJoyPlayers = BXJoystickManage.Instance.CurJoyPlayers;
		if (_curJoyPlayers == null)
			return;
		for (int i = 0; i < _curJoyPlayers.Length; i++) {
			BXPlayer curJoyPlayer = _curJoyPlayers[i];
			if(curJoyPlayer != null && curJoyPlayer.IsAxisDeayContorl){
				curJoyPlayer.ClearAxis();
				if(curJoyPlayer.IsDelayTime > 0){
					curJoyPlayer.IsDelayTime -= Time.deltaTime;
				}
			}
		}
	}

	public static void LateUpdateKey(){
		BXJoystickManage.Instance.LateUpdateKey ();
		UpdateAxisDeay ();
	}
	
	
	/// <summary>
	/// Also zeroes each player's axes, which releases D-pad bits set by the left stick, and resets
	/// Unity's own input axes.
	/// </summary>
	public static void ClearKey(){
		BXJoystickManage.Instance.ClearKey ();
		ClearKeyAxis ();
		Input.ResetInputAxes ();
	}


}
