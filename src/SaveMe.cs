/*
 * Keeps a run's score, distance, coins and mystery-box count, given through SetCoins, and passes
 * them on to the results flow when saving is declined.
 */
using UnityEngine;

/// <summary>
/// 玩家金币不够时候执行或你不想保存时候执行
/// </summary>
public class SaveMe : MonoBehaviour {
	GameManager m_GameManager;
	public UILabel SavePriceLabel;
	public UILabel PlayerCoinLabel;


	private int m_score;
	private int m_distance;
	private int m_coin;
	private int m_mysBoxCount;
	void Start () {
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
		PlayerCoinLabel.text = "金币:" + m_GameManager.GetPlayerTotalCoin();
	}

	public void SetCoins (int score, int distance, int coin,int  mysBoxNum) {
		m_score = score;
		m_distance = distance;
		m_coin = coin;
		m_mysBoxCount = mysBoxNum;
	}

	public void CancelSave (){
		// With boxes earned, the mystery-box controller gets the results and shows the boxes
		// first; otherwise the result screen opens directly. Call SetCoins first, or zeros are
		// passed.
		if(m_mysBoxCount > 0){
			m_GameManager.MysteryBoxControler.IsGameResultShow = true;
			m_GameManager.MysteryBoxControler.GameResultMysBoxCount = m_mysBoxCount;
			m_GameManager.MysteryBoxControler.SetResultValue(m_score, m_distance , m_coin );
			m_GameManager.MysteryBoxControler.ShowMysteryBox ();
		} else {
			m_GameManager.GameResultAction(m_score,m_distance ,m_coin);
		}
		Destroy (gameObject);
	}

}
