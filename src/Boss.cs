/*
 * A zombie variant that loops a wait animation until the player comes within 25 units, then
 * switches to ATTACK with a looping attack clip. It runs the base zombie logic first in Start,
 * Update and OnTriggerEnter. It also calls HitZombie on a living player whose edge touches it.
 */
using UnityEngine;

public class Boss : Zombie {
	public AnimationClip Ani_Wait;
	public AnimationClip Ani_Attack;
	// Use this for initialization
	public  void Start () {
		base.Start();
		
		animation.Play(Ani_Wait.name);
		animation.wrapMode = WrapMode.Loop;
		
	}
	
	// Update is called once per frame
	public  void Update () 
    {
		base.Update();
		
		if(ZombieState == ZombieStates.WAIT)
		{
			
			if(GameManager.Instance.Player != null)
			{
				if((GameManager.Instance.Player.transform.position - transform.position).magnitude < 25f)
				{
					ZombieState = ZombieStates.ATTACK;
					
					animation.Play(Ani_Attack.name);
					animation.wrapMode = WrapMode.Loop;
				}
			}
		}
	}
	
	public  void OnTriggerEnter(Collider other) 
	{
		base.OnTriggerEnter(other);
			
		PlayerEdge playerEdge = other.gameObject.GetComponent<PlayerEdge>();
		
		if(playerEdge != null)
		{
			Debug.Log("@@@@@@@@@@ 撞上僵尸了！！！");
			if(playerEdge.PlayerControl.IsAlive())
			{
				playerEdge.PlayerControl.HitZombie();
			}
		}
	}
}
