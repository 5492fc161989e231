using UnityEngine;
using System;

/// <summary>
/// 追赶主角的怪物
/// Stays currentDistance behind target (at JumpY while IsJump). SetFollowDistance moves it from one
/// distance to another while IsFollow, then calls back; clearing IsFollow cancels the move.
/// </summary>
public class MonsterFollow : MonoBehaviour {
	public Transform target;
	/// <summary>
	/// The chasing distance.
	/// </summary>
	public float distance = 2f;
	/// <summary>
	/// Distance change per second during SetFollowDistance.
	/// </summary>
	public float FollowSpeed = 2f;
	[HideInInspector]
	public float currentDistance = 3.5f;
	[HideInInspector]
	public bool IsJump;
	[HideInInspector]
	public float JumpY;
	[HideInInspector]
	public bool IsFollow;
	
	private float m_ToDistance;
	private Action m_FollowCallback;
	
	public void SetFollowDistance(float from, float to, Action callback)
	{
		currentDistance = from;
		m_ToDistance = to;
		m_FollowCallback = callback;
		IsFollow = true;
	}
	
	/// <summary>
	/// Plays the clip named by the GlobalVariables suffix of the state; Eat also starts the eat sound.
	/// </summary>
	public void SetMonsterState(MonsterState state)
	{
		switch(state)
		{
			case MonsterState.Run:
				animation.CrossFade(GlobalVariables.MonsterRun);
				break;
			case MonsterState.Eat:
				animation.CrossFade(GlobalVariables.MonsterEat);
				audio.Play();
				break;
			case MonsterState.Wait:
				animation.CrossFade(GlobalVariables.MonsterWait);
				break;
			case MonsterState.Dead:
				animation.CrossFade(GlobalVariables.MonsterDead);
				break;
			case MonsterState.Attack:
				animation.CrossFade(GlobalVariables.MonsterAttack);
				break;
		}
	}
	
	public void StopEatSound()
	{
		audio.Stop();
	}
	
	void LateUpdate()
	{
		if(target == null)
		{
			return;
		}
		if(IsFollow)
		{
			currentDistance = Mathf.MoveTowards(currentDistance, m_ToDistance, FollowSpeed * Time.deltaTime);
			if(currentDistance == m_ToDistance)
			{
				IsFollow = false;
				m_FollowCallback();
			}
		}
		Vector3 pos = target.position - target.forward * currentDistance;
		if(IsJump)
		{
			pos.y = JumpY;
		}
		transform.position = pos;
		transform.rotation = target.rotation;
	}
}
