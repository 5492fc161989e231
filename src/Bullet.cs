/*
 * A homing projectile that moves each frame toward a point 1.2 local units up the target's up
 * axis, at BulletSpeed per second. It destroys itself as soon as the target is gone or
 * PlayerControl reports the player dead.
 */
using UnityEngine;

/// <summary>
/// 子弹
/// </summary>
public class Bullet : MonoBehaviour 
{
	[HideInInspector]
	public Transform TargetTransform;
	
	bool m_ReachPos;

    [HideInInspector]
    public CharacterControl PlayerControl;

    [HideInInspector]
    public float FirePower;

    [HideInInspector]
    public float BulletSpeed;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TargetTransform != null && PlayerControl.IsAlive())
		{
			transform.position = Vector3.MoveTowards(transform.position, TargetTransform.TransformPoint(Vector3.up * 1.2f), Time.deltaTime * BulletSpeed);
			
			if(!m_ReachPos){
				if((transform.position - TargetTransform.position).sqrMagnitude <= 0.01){
					m_ReachPos = true;
				}
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
