/*
 * Trigger zone that sets TurnVar.IsEnterReadyTurn on the main camera's GameManager when a living
 * character enters; nothing here clears it.
 */
using UnityEngine;

/// <summary>
/// 玩家进入可以转角的区域
/// </summary>
public class ReadyTurn : MonoBehaviour {
	
	private GameManager m_GameManager;
	
	void Start()
	{
		m_GameManager = Camera.main.GetComponent<GameManager>();
	}
	
	void OnTriggerEnter(Collider collider)
	{
		CharacterControl cc = collider.gameObject.GetComponent<CharacterControl>();

        if ((cc != null) && (cc.IsAlive()))
        {
			Debug.Log("进入可以转角区域啦！！！");
			m_GameManager.PlayerVarManager.TurnVar.IsEnterReadyTurn = true;
        }
	}
}
