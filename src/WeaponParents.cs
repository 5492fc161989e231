/*
 * Holds a character's short-gun and long-gun mounts and its Animation.
 */
using UnityEngine;

public class WeaponParents : MonoBehaviour
{
	public Transform LongGunParent;//武器父节点
	public Transform ShortGunParent;//武器父节点
	public Animation PlayerAni;//角色的动画组件
	
	void Start ()
	{
	
	}
	

}
