/*
 * A pooled coin that is hidden, not destroyed, when collected, and restored by ResetTransform,
 * which CreateCoins broadcasts. It is collected either on trigger contact or, during magnet time,
 * when the pulled coin comes within about 0.7 units of the player. Both paths pay CoinValue, set
 * m_IsEat so the coin counts once, and notify the CoinEateActionReceiver two levels up its
 * hierarchy.
 */
using UnityEngine;
public class Coin : MonoBehaviour 
{
    
	public int CoinValue = 1;
	
	float m_Speed = 50f;
	
	bool m_IsNeedMove;
	
	Vector3 m_PlayerPos;
	
	Vector3 m_TargetPos;

    GameManager m_GameManager;

    Transform m_Mytransform;
    CharacterControl m_CharacterControl;
    Transform m_PlayerTransform;

    Vector3 m_OldLocalPostion;

    bool m_IsEat;
    void Awake()
    {
        m_Mytransform = transform;
        // This position is captured once, so every reuse returns the coin to its original slot in
        // the group.
        m_OldLocalPostion = m_Mytransform.transform.localPosition;
    }
	// Use this for initialization
	void Start () {
        m_GameManager = GameManager.Instance;
	}

    void OnTriggerEnter(Collider otherCollider)
    {
        PlayerEdge playerEdge = otherCollider.gameObject.GetComponent<PlayerEdge>();
        if (!m_IsEat && playerEdge != null && playerEdge.PlayerControl.IsAlive())
        {
            playerEdge.PlayerControl.EatCoin(CoinValue, false);
            m_IsEat = true;
            transform.parent.parent.GetComponent<CoinEateActionReceiver>().EatCoinAction();
            gameObject.SetActiveRecursively(false);
        }
    }

    void ResetTransform()
    {
        m_Mytransform.transform.localPosition = m_OldLocalPostion;
        // Integer Range gives a yaw of 0 to 179, so reused coins do not spin in step. Clearing
        // m_IsEat lets the coin be collected again; clearing m_IsNeedMove keeps it in its slot
        // until the magnet is near it again.
        m_Mytransform.transform.localEulerAngles = new Vector3(0, Random.Range(0, 180), 0);
        m_IsEat = false;
        m_IsNeedMove = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
       

        // The player lookup is cached once found. Until then the coin does not move but keeps
        // spinning.
        if (m_CharacterControl == null && m_GameManager.Player != null)
        {
            m_CharacterControl = m_GameManager.Player.GetComponent<CharacterControl>();
            m_PlayerTransform = m_GameManager.Player.transform;
        }

        if (m_CharacterControl != null && m_CharacterControl.IsAlive())
        {
            if (m_CharacterControl.IsInMagnetTime())
            {

                m_PlayerPos = m_PlayerTransform.position;

                m_PlayerPos.y = m_Mytransform.position.y;

                if ((m_PlayerPos - m_Mytransform.position).sqrMagnitude < 25f)
                {
                    m_IsNeedMove = true;
                }
            }
            else
            {
                m_IsNeedMove = false;
            }

            if (m_IsNeedMove)
            {
                m_Mytransform.position = Vector3.MoveTowards(m_Mytransform.position, m_PlayerTransform.position, Time.deltaTime * m_Speed);
                
                if (!m_IsEat)
                {
                    // A squared distance of 0.5 is about 0.71 units, measured in full 3D.
                    if ((m_PlayerTransform.position - m_Mytransform.position).sqrMagnitude < 0.5f)
                    {
                        m_CharacterControl.EatCoin(CoinValue, false);

                        m_IsEat = true;
                        transform.parent.parent.GetComponent<CoinEateActionReceiver>().EatCoinAction();
                        gameObject.SetActiveRecursively(false);

                    }
                }
            }
        }

        // The rotation is 4 degrees per frame, not per second, so spin speed follows frame rate.
        m_Mytransform.Rotate(Vector3.up * 4f);

	}
}
