/*
 * Routes a player collision with this obstacle to CharacterControl. A front edge calls HitBarrier
 * and any other edge calls HitEdge. Dead players are ignored.
 */
using UnityEngine;

public class Barrier : MonoBehaviour 
{
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        PlayerEdge playerEdge = other.gameObject.GetComponent<PlayerEdge>();
        if (playerEdge != null && playerEdge.PlayerControl.IsAlive())
        {
            if (playerEdge.IsFront)
            {
                Debug.Log("@@@@@@@@@@ 撞上Barrier的前面了！！！");
                playerEdge.PlayerControl.HitBarrier(this.gameObject);
            }
            else
            {
                Debug.Log("@@@@@@@@@@ 撞上Barrier的傍边了！！！");
                playerEdge.PlayerControl.HitEdge(this.gameObject);
            }


        }
    }
}
