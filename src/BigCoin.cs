/*
 * A large coin collected by touching a player edge; it passes true to EatCoin and destroys itself.
 * During magnet time, once the player is within 5 units horizontally, it flies toward the player
 * at 50 units per second.
 */
using UnityEngine;
public class BigCoin : MonoBehaviour 
{
	[HideInInspector]
	public int CoinValue = 1;
	
	float m_Speed = 50f;
	
	bool m_IsNeedMove;
	
	Vector3 m_PlayerPos;
	
	Vector3 m_TargetPos;
	
	CharacterControl m_PlayerControl;
	
    void OnTriggerEnter(Collider otherCollider)
    {
        PlayerEdge playerEdge = otherCollider.gameObject.GetComponent<PlayerEdge>();
        if (playerEdge != null && playerEdge.PlayerControl.IsAlive())
        {
			playerEdge.PlayerControl.EatCoin(CoinValue,true);
			
			Destroy(gameObject);
			
		}
    }
	void Update()
	{
		if(GameManager.Instance.Player != null)
		{
			m_PlayerControl = GameManager.Instance.Player.GetComponent<CharacterControl>();
		}
		
		if(m_PlayerControl != null && m_PlayerControl.IsAlive())
		{
			if(m_PlayerControl.IsInMagnetTime()){
				
				m_PlayerPos = GameManager.Instance.Player.transform.position;
				
				// Flattening the height makes only horizontal distance count; 25 is 5 squared.
				m_PlayerPos.y = transform.position.y;

                if ((m_PlayerPos - transform.position).sqrMagnitude < 25f)
				{
					m_IsNeedMove = true;
				}
			}
			else
			{
				// Leaving magnet time stops the pull, even mid-flight.
				m_IsNeedMove = false;
			}		
			
			if(m_IsNeedMove)
			{
                transform.position = Vector3.MoveTowards(transform.position, GameManager.Instance.Player.transform.position, Time.deltaTime * m_Speed);
			}
		}
	}
	
}
