using UnityEngine;
using bxchannelsdk;

/// <summary>
/// Lazily created singleton that owns one BXPlayer per configured slot.
/// </summary>
public class BXJoystickManage {

	public const int DEVICE_ID_0 = 0;
	public const int DEVICE_ID_1 = 1;
	public const int DEVICE_ID_2 = 2;
	public const int DEVICE_ID_3 = 3;

	private const int PLAYER_MAX = 4;

	private static BXJoystickManage _instance;
	private BXPlayer[] _curJoyPlayers;//当前识别的玩家
	
	public BXPlayer[] CurJoyPlayers {
		get {
			return _curJoyPlayers;
		}
	}
	
	public static BXJoystickManage Instance {
		get {
			if (_instance == null) {
				_instance = new BXJoystickManage ();
			}
			return _instance;
		}
	}
	
	private BXJoystickManage () {
		
	}
	
	/// <summary>
	/// 初始化手柄管理类
	/// </summary>
	/// <param name="playerNum">Player number.</param>
	public void Init(int playerNum ){

		// Counts above 4 are clamped. Zero gives an empty array, so every lookup returns null; a
		// negative count throws when the array is created.
		if (playerNum > PLAYER_MAX) {
			Debug.Log("playerMax out of range "+PLAYER_MAX);
			playerNum = PLAYER_MAX;
		} 

		// Re-initialising replaces every player, discarding held keys, sticks and delay state.
		_curJoyPlayers = null;
		_curJoyPlayers = new BXPlayer[playerNum];
		for (int i = 0; i < _curJoyPlayers.Length; i++) {
			_curJoyPlayers[i] = new BXPlayer( );
		}
	}
	
	
	/// <summary>
	/// 按键长按
	/// </summary>
	/// <returns><c>true</c>, if button hold was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetButtonHold(int key , int playerId = BXJoystickManage.DEVICE_ID_0){
		BXPlayer player = GetPlayerById (playerId);
		if (player == null)
			return false;
		else
			return player.GetButtonHold(key);
	}
	
	/// <summary>
	/// 按键按下
	/// </summary>
	/// <returns><c>true</c>, if button down was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetButtonDown(int key , int playerId = BXJoystickManage.DEVICE_ID_0){
		BXPlayer player = GetPlayerById (playerId);
		if (player == null)
			return false;
		else
			return player.GetButtonDown(key);
	}
	
	
	/// <summary>
	/// 按键松开
	/// </summary>
	/// <returns><c>true</c>, if button up was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetButtonUp(int key , int playerId = BXJoystickManage.DEVICE_ID_0){
		BXPlayer player = GetPlayerById (playerId);
		if (player == null)
			return false;
		else 
			return player.GetButtonUp(key);
	}
	
	/// <summary>
	/// 获取左摇杆方向数据
	/// </summary>
	/// <returns>The left stick axis.</returns>
	public Vector2 GetLeftStickAxis(int playerId = BXJoystickManage.DEVICE_ID_0){
		BXPlayer player = GetPlayerById (playerId);
		if (player == null)
			return Vector2.zero;
		else 
			return player.GetLeftStickAxis();
	}
	
	/// <summary>
	///获取右摇杆方向数据
	/// 
	/// </summary>
	/// <returns>The right stick axis.</returns>
	public Vector2 GetRightStickAxis( int playerId = BXJoystickManage.DEVICE_ID_0){
		BXPlayer player = GetPlayerById (playerId);
		if (player == null)
			return Vector2.zero;
		else 
			return player.GetRightStickAxis();
	}

	/// <summary>
	/// 根据玩家ID获取玩家
	/// </summary>
	/// <returns>The player by I.</returns>
	/// <param name="playerId">Player identifier.</param>
	public BXPlayer GetPlayerById(int playerId = BXJoystickManage.DEVICE_ID_0){
		// Before Init every getter falls back to false or Vector2.zero.
		if (_curJoyPlayers == null) {
			if(!Application.isEditor)
				Debug.Log("QUATATOR JOYSTICK NOT INIT(int playerNum )");
			return null;
		}
			
		// Out-of-range ids yield null instead of throwing, so events from extra controllers are
		// ignored.
		if (playerId < 0 || playerId >= _curJoyPlayers.Length)
			return null;
		else 
			return _curJoyPlayers [playerId];
	}



	/// <summary>
	/// 每帧结束时刷新键值
	/// </summary>
	public void LateUpdateKey(){
		// Must run once per frame after game code has read input. Otherwise down and up edges
		// either linger or vanish before they are seen.
		if (_curJoyPlayers == null) {
			return;
		}

		for (int i = 0; i < _curJoyPlayers.Length; i++) {
			BXPlayer player = _curJoyPlayers[i];
			if(player == null) continue;

			player.LateUpdateKey();
		}

	}

	/// <summary>
	/// 清空键值
	/// </summary>
	public void ClearKey(){
		// Unlike LateUpdateKey, this also drops held keys.
		if (_curJoyPlayers == null)
			return;
		for (int i = 0; i < _curJoyPlayers.Length; i++) {
			BXPlayer player = _curJoyPlayers[i];
			if(player == null) continue;
			
			player.ClearKey();
		}
	}
	
}
