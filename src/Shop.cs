/*
 * Shop screen that registers itself with PropManager in Awake, shows the not-enough-coins tip when
 * flagged, then gives PropManager its widgets and has it fill them. It also hides the result
 * camera while it is open over the results screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Shop : MonoBehaviour {



	private GameManager m_GameManager = null;
	private GameGUIManager m_GUIManager = null;
	public GameObject ShopUI = null;
	public GameObject TipUI= null;
	private PropManager m_PropManager;

	#region initShowPropUI
	public UISlider[] PropSlider;
	public UILabel[] PropPriceText;
	public UILabel[] PropInfoText;

	public GameObject[] ButtonBuyObject;
	public UILabel[] PropCount;
	public UILabel[] PropCountPrice;
	public UILabel CoinText;
	public GameObject FromOjbect;
	#endregion


	public bool isNotEnoughtMoney; 
	void Awake () {
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
		m_GUIManager = m_GameManager.GUIManager;
		m_PropManager = m_GameManager.m_PropManager;//设置脚本
		m_PropManager.ShopGUI = this;
	}

	IEnumerator Start () {
		
		// PropInfoInit writes into the arrays passed here, so they are assigned first. A tip
		// started from here delays them by two seconds.
		yield return new WaitForEndOfFrame();
		yield return StartCoroutine(ShowNotEnoughCoinTips(isNotEnoughtMoney));
		m_PropManager.PropSlider = PropSlider;
		m_PropManager.PropPriceText = PropPriceText;
		m_PropManager.PropInfoText = PropInfoText;
		m_PropManager.ButtonBuyObject = ButtonBuyObject;
		m_PropManager.PropCount = PropCount;
		m_PropManager.PropCountPrice = PropCountPrice;
		m_PropManager.CoinText = CoinText;
		int playerCoin = 0;
		if(PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey)) {
			playerCoin = m_GameManager.GetPlayerTotalCoin();
		}
		CoinText.text = playerCoin.ToString();

		m_PropManager.PropInfoInit();
	}

	public IEnumerator ShowNotEnoughCoinTips (bool enoughCoin) {
		// When the flag is true, the shop is hidden and the tip shown for two seconds, then
		// swapped back. ShopBack resets this offset to zero.
		FromOjbect.transform.localPosition = new Vector3(0, 0, 1500);
		if (enoughCoin) {
			ShopUI.SetActiveRecursively(false);
			TipUI.SetActiveRecursively(true);
			yield return new WaitForSeconds(2);
			ShopUI.SetActiveRecursively(true);
			TipUI.SetActiveRecursively(false);
		}else{
			ShopUI.SetActiveRecursively(true);
			TipUI.SetActiveRecursively(false);
		}		
	}

	void OnEnable(){
		// Only when opened from the results screen is its camera hidden, and OnDisable shows it
		// again.
		if (GlobalVariables.GameShowShopType == ShowShopType.ResultToShop) {
			GameManager.Instance.GameResultPlayerCamera.SetActiveRecursively(false);
		}
	}

	void OnDisable(){
		if (GlobalVariables.GameShowShopType == ShowShopType.ResultToShop) {
			GameManager.Instance.GameResultPlayerCamera.SetActiveRecursively(true);
		}
	}

	private void ShopBack () {
		FromOjbect.transform.localPosition = Vector3.zero;
		Destroy(gameObject);   
	}

	public void BuyGilfOne () {
		// Adds a fixed amount of coins and refreshes the label.
		m_GameManager.AddPlayerTotalCoin(40000);
		CoinText.text = m_GameManager.GetPlayerTotalCoin().ToString();
	}

	public void BuyGilfTwo () {
		m_GameManager.AddPlayerTotalCoin(100000);
		CoinText.text = m_GameManager.GetPlayerTotalCoin().ToString();
	}
}
