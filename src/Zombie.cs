using UnityEngine;

public enum ZombieStates{WAIT,ATTACK,DEAD}

/// <summary>
/// 僵尸
/// A bullet entering takes its FirePower off HP, shown on the BloodShow slider; at 0 the zombie is
/// dead, its collider off, and it is removed on its next Update.
/// </summary>
public class Zombie : MonoBehaviour {
	public float HP = 10;
	public ZombieBloolShow BloodShow;
	[HideInInspector]
	public ZombieStates ZombieState = ZombieStates.WAIT;
	
	private float m_MaxHP;
	
	protected void Start()
	{
		m_MaxHP = HP;
		BloodShow.HPSlider.sliderValue = 1;
	}
	
	protected void Update()
	{
		if(ZombieState == ZombieStates.DEAD)
		{
			Destroy(gameObject);
		}
	}
	
	protected void OnTriggerEnter(Collider other)
	{
		Bullet bullet = other.gameObject.GetComponent<Bullet>();
		if(bullet != null && ZombieState != ZombieStates.DEAD)
		{
			HP -= bullet.FirePower;
			BloodShow.HPSlider.sliderValue = HP / m_MaxHP;
			Destroy(bullet.gameObject);
			if(HP <= 0)
			{
				ZombieState = ZombieStates.DEAD;
				collider.enabled = false;
			}
		}
	}
}
