/*
 * Wall trigger hit by a character's PlayerEdge probes: a front probe reports HitHall and a side
 * probe reports HitEdge, both passing this wall. With CanGlide set, a gliding character passes
 * with no hit.
 */
#region using

using UnityEngine;

#endregion

public class Hall : MonoBehaviour
{
    public bool CanGlide; // 是否能滑翔通过

	void Start()
	{

	}

    void OnTriggerEnter(Collider other)
    {
        PlayerEdge pe = other.gameObject.GetComponent<PlayerEdge>();

        if ((pe != null) && (pe.PlayerControl.IsAlive()))
        {
			if (CanGlide && pe.PlayerControl.IsGlide())
			{
				return;
			}

            if (pe.IsFront)
            {
				Debug.Log("@@@@@@@@@@ 撞上Hall的前面了！！！");
                pe.PlayerControl.HitHall(this.gameObject);
            }
            else
            {
				Debug.Log("@@@@@@@@@@ 撞上Hall的傍边了！！！");
                pe.PlayerControl.HitEdge(this.gameObject);
            }
        }
    }
}
