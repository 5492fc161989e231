using UnityEngine;

public class GameFingerEvent : MonoBehaviour {
	/// <summary>
	/// 是否按下鼠标
	/// </summary>
	bool _isMouseDown;	
	/// <summary>
	/// 鼠标偏移值
	/// </summary>
	Vector2 _oldPos;
	/// <summary>
	/// y方向偏移量
	/// </summary>
	float _dy;
	float _dyInit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))	//鼠标按下时
		{
			_oldPos = Input.mousePosition;	//位置信息存储
			_isMouseDown = true;
		}
		if (Input.GetMouseButtonUp(0))		//鼠标抬起时
		{
			_isMouseDown = false;	
		}
		if (_isMouseDown)
		{
			Vector2 _newPos = Input.mousePosition;
			// When the finger reverses direction, the origin moves to the current point so the old
			// motion does not cancel the new.
			if(_dy * (_newPos.y - _oldPos.y) < 0)
			{
				_oldPos = Input.mousePosition;
			}
			
			_dy = _newPos.y - _oldPos.y;

			// One event fires per press: after an up or down move, tracking stops until the next
			// button press.
			if (_dy > 0)
			{
				if( FingerMoveUp != null )
				{
					FingerMoveUp();
				}
				_isMouseDown = false;
			}
			else if (_dy < 0)
			{
				if( FingerMoveDown != null)
				{
					FingerMoveDown();
				}
				_isMouseDown = false;
			}
			
			
			_oldPos = _newPos;	
		}
	}

	public delegate void MoveUp();
	public delegate void MoveDown();
	
	public event MoveDown FingerMoveDown;
	public event MoveUp FingerMoveUp; 
}
