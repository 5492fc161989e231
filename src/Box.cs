/*
 * A mystery box item: a living player's edge touching it adds one to the run's box count with the
 * prop sound and destroys the item.
 */
using UnityEngine;
public class Box : MonoBehaviour 
{
	bool m_IsEat;
	
	void OnTriggerEnter(Collider otherCollider)
	{
		PlayerEdge playerEdge = otherCollider.gameObject.GetComponent<PlayerEdge>();
		if (!m_IsEat && playerEdge != null && playerEdge.PlayerControl.IsAlive())
		{
			m_IsEat = true;
			playerEdge.PlayerControl.CollectBoxNum++;
			GameManager.Instance.GameAudioManager.PlayHitPropSound();
			
			Destroy(gameObject);
		}
	}
}
