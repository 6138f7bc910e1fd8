using UnityEngine;
using bxchannelsdk;

/// <summary>
/// 当前玩家信息
/// </summary>
public class BXPlayer {
	
	/// <summary>
	/// One per player slot: key state plus an optional stick throttle.
	/// </summary>
	private bool _isActive;//是否激活

	private BXjoystickKey _joystick;//数据接口
	
	/// <summary>
	/// Seconds the throttle blocks further stick events after a move.
	/// </summary>
	public const float DELAYTIME = 0.4f;
	private bool _isAxisDeayContorl;//摇杆处理中数据拥塞控制
	
	public bool IsAxisDeayContorl{
		set{
			_isAxisDeayContorl = value;
		}
		get{
			return _isAxisDeayContorl;
		}
	}
	
	/// <summary>
	/// Remaining throttle time in seconds. BXJoystick counts it down only while delay control is
	/// on.
	/// </summary>
	public float IsDelayTime  {
		get {
			return _isDelayTime;
		}
		set {
			_isDelayTime = value;
		}
	}
	
	/// <summary>
	/// Reads true until the first key event sets it.
	/// </summary>
	private bool _isGamePad = true;


	/// <summary>
	/// Starting at DELAYTIME means that, with delay control on, stick input is ignored for the
	/// first 0.4 seconds of countdown.
	/// </summary>
	float _isDelayTime = BXPlayer.DELAYTIME;
	

	
	public BXPlayer () {
		_joystick = new BXjoystickKey ();
	}

	public bool IsActive {
		get {
			return _isActive;
		}
		set {
			_isActive = value;
		}
	} 

	/// <summary>
	/// 判断是否为手柄
	/// </summary>
	/// <value><c>true</c> if is game pad; otherwise, <c>false</c>.</value>
	public bool IsGamePad {
		get {
			return _isGamePad;
		}
		set {
			_isGamePad = value;
		}
	}

	/// <summary>
	/// 按键按下
	/// </summary>
	/// <returns><c>true</c>, if button down was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>

	public bool GetButtonDown(int key){
		return _joystick.IsKeyDown (key);
	}
	
	
	/// <summary>
	/// 按键松开
	/// </summary>
	/// <returns><c>true</c>, if button up was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetButtonUp(int key){
		return _joystick.IsKeyUp (key);
	}
	
	/// <summary>
	/// 长按
	/// </summary>
	/// <returns><c>true</c>, if button hold was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetButtonHold(int key){
		return _joystick.IsKeyHold (key);
	}
	
	/// <summary>
	/// 获取左摇杆方向数据
	/// </summary>
	/// <returns>The left stick axis.</returns>
	public Vector2 GetLeftStickAxis(){
		return _joystick.GetLeftAxis ();
	}
	
	/// <summary>
	/// 获取右摇杆方向数据
	/// </summary>
	/// <returns>The right stick axis.</returns>
	public Vector2 GetRightStickAxis(){
		return _joystick.GetRightAxis ();
	}
	/// <summary>
	/// 按下按钮
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void onKeyDown(int keyCode) {
		_joystick.KeyDown(keyCode);
	}
	
	/// <summary>
	/// 松开按钮
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void onKeyUp(int keyCode) {
		_joystick.KeyUp (keyCode);
	}
	/// <summary>
	/// 左方向 控制
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public void setLeftAxis (float x ,float y){
		_joystick.SetLeftAxis(x , y);
	}
	
	/// <summary>
	/// 右方向控制
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public void setRightAxis(float x ,float y){
		_joystick.SetRightAxis(x , y);
	}
	
	/// <summary>
	/// 方向 触发事件
	/// </summary>
	/// <param name="leftAxisX">Left axis x.</param>
	/// <param name="leftAxisY">Left axis y.</param>
	public void onGenericMotionEvent(float leftAxisX,float leftAxisY){
		// With delay control, a nonzero value blocks stick events for DELAYTIME while the axes are
		// zeroed each frame. At 60 fps that is about 24 frames between steps. A centred value does
		// not restart the timer.
		if (_isAxisDeayContorl && _isDelayTime > 0)
			return;



		_joystick.SetLeftAxis (leftAxisX, leftAxisY);

		if (leftAxisX != 0 || leftAxisY != 0) {
			_isDelayTime = DELAYTIME;
		} 
	}

	/// <summary>
	/// 方向 触发事件
	/// </summary>
	/// <param name="rightAxisX">Right axis x.</param>
	/// <param name="rightAxisY">Right axis y.</param>
	public void onGenericMotionRightEvent(float rightAxisX,float rightAxisY){
		// Left and right share one timer. When the left stick moves, the right value from the same
		// event is dropped.
		if (_isAxisDeayContorl && _isDelayTime > 0)
			return;
		
		_joystick.SetRightAxis (rightAxisX, rightAxisY);
		
		if (rightAxisX != 0 || rightAxisY != 0) {
			_isDelayTime = DELAYTIME;
		} 
	}
	
	/// <summary>
	/// 每帧结束时刷新键值
	/// </summary>
	public void LateUpdateKey(){
		_joystick.LateUpdateKey ();
	}
	
	/// <summary>
	/// 清空所有按键
	/// </summary>
	public void ClearKey() {
		_joystick.ClearKey ();
	}

	/// <summary>
	/// 清空左右摇杆数据
	/// </summary>
	public void  ClearAxis(){
		// Zeroing the left stick also releases any D-pad directions it was holding.
		setLeftAxis (0,0);
		setRightAxis(0,0);
	}
}
