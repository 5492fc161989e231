/*
 * Trigger zone that sets IsEnterTurnCorner on a living character while it is inside and clears it
 * on exit; exit also acts only on living characters.
 */
using UnityEngine;

/// <summary>
/// 功能暂停
/// </summary>
public class DisableMove : MonoBehaviour {

	private GameManager m_GameManager;
	void Start () {
		m_GameManager = Camera.main.GetComponent<GameManager>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		CharacterControl cc = other.gameObject.GetComponent<CharacterControl>();
		if ((cc != null) && (cc.IsAlive()))
		{
			cc.IsEnterTurnCorner = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		CharacterControl cc = other.gameObject.GetComponent<CharacterControl>();
		if ((cc != null) && (cc.IsAlive()))
		{
			cc.IsEnterTurnCorner = false;
		}
	}
}
