/*
 * When a living character enters, marks RoadMain as entered, then hands it to the character's
 * RoadEnter; nothing happens if RoadMain is unset.
 */
using UnityEngine;

/// <summary>
/// 判断玩家是否进入了主线
/// </summary>
public class RoadEnter : MonoBehaviour {
	
	public Road RoadMain;
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		CharacterControl cc = other.gameObject.GetComponent<CharacterControl>();

        if ((cc != null) && (cc.IsAlive()) && (RoadMain != null))
        {
            RoadMain.IsEnter = true;
            cc.RoadEnter(RoadMain);
        }
	}
}
