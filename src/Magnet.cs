/*
 * A magnet item: a living player's edge touching it starts the magnet and destroys the item.
 */
using UnityEngine;
public class Magnet : MonoBehaviour 
{
	bool m_IsEat;
	
	void OnTriggerEnter(Collider otherCollider)
	{
		PlayerEdge playerEdge = otherCollider.gameObject.GetComponent<PlayerEdge>();
		if (!m_IsEat && playerEdge != null && playerEdge.PlayerControl.IsAlive())
		{
			m_IsEat = true;
			playerEdge.PlayerControl.EatMagnet();
			
			Destroy(gameObject);
		}
	}
}
