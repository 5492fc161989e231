/*
 * Trigger volume that kills a living character falling into it through DeapFall; the IsAlive check
 * keeps a dead one from being handled again.
 */
#region using

using UnityEngine;

#endregion

/// <summary>
/// 深渊，掉下去就是挂掉了
/// </summary>
public class DeepFall : MonoBehaviour {
	
	void Start()
	{

	}
	
	void OnTriggerEnter(Collider other)
	{
		CharacterControl cc = other.gameObject.GetComponent<CharacterControl>();
		if ((cc != null) && (cc.IsAlive()))
		{
            cc.DeapFall();
		}
	}
}
