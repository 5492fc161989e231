/*
 * Batches coin pickups so that every TargetCoinNum calls award one coin through the playing GUI
 * and the player.
 */
using UnityEngine;

public class CoinEateActionReceiver : MonoBehaviour {
	public int CoinCount;
	public int TargetCoinNum = 10;
	// Use this for initialization
	void Start () {
	}
	
	public void EatCoinAction()
	{
		CoinCount ++;
		
		if( CoinCount >= TargetCoinNum )
		{
			// The count resets before the GUI check, so a batch completed while no playing GUI
			// exists awards nothing.
			CoinCount = 0;
			if( GameManager.Instance.GamePlayingShowGUI != null )
			{
				GameManager.Instance.GamePlayingShowGUI.AddCoinAniPlay();
				CharacterControl characterControl = GameManager.Instance.Player.GetComponent<CharacterControl>();
				characterControl.EatCoin(1,false);
			}
		}
	}
}
