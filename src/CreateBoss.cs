/*
 * Spawns a boss under this transform only when the player has run more than 5000 meters since the
 * last boss, then records the current distance in BossMeter. Otherwise it returns null.
 */
using UnityEngine;

public class CreateBoss : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public GameObject CreateObject () 
	{
		GameObject zombieGo = null;
		
		CharacterControl player = GameManager.Instance.Player.GetComponent<CharacterControl>();
		
		if(player.CurrentMeters - player.BossMeter >  5000f)
		{
			zombieGo = Instantiate(GameManager.Instance.AllPrefab.Boss) as GameObject;
			
			zombieGo.transform.parent = transform;
		
			zombieGo.transform.localPosition = Vector3.zero;	
			
			player.BossMeter = player.CurrentMeters;
		}
		
		
		return zombieGo;

	}
}
