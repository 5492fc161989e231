/*
 * Sets TurnVar.IsEnterTurn on the main camera's GameManager when a living character enters; Start
 * must find that GameManager before any trigger fires.
 */
using UnityEngine;

/// <summary>
/// 玩家进入转角地方
/// </summary>
public class Turn : MonoBehaviour {
	
	private GameManager m_GameManager;
	void Start () {
		m_GameManager = Camera.main.GetComponent<GameManager>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		CharacterControl cc = other.gameObject.GetComponent<CharacterControl>();
		if ((cc != null) && (cc.IsAlive()))
		{
			m_GameManager.PlayerVarManager.TurnVar.IsEnterTurn = true;
		}
	}
}
