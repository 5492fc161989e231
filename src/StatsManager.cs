/*
 * Fills the stats labels on Start from GameManager.InitGameStats, read by position: last distance,
 * last coins, farthest distance and most coins, plus the coin total.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatsManager : MonoBehaviour {

	public UILabel LastDis;
	public UILabel LastCoins;
	public UILabel FarthestDis;
	public UILabel MostCoins;
	public UILabel PlayerCoin;


	void Start () {

		SetGameStats ();
	}

	public void SetGameStats () {
		GameManager gamemanager = Camera.mainCamera.GetComponent<GameManager>();
		List<int> list = gamemanager.InitGameStats();
		LastDis.text = list[0].ToString();
		LastCoins.text = list[1].ToString();
		FarthestDis.text = list[2].ToString();
		MostCoins.text = list[3].ToString();
		PlayerCoin.text = gamemanager.GetPlayerTotalCoin().ToString();
	}

}
