/*
 * Drives the weapon and character shop screen. It shows weapon prices, per-attribute upgrade
 * levels and the carried weapon, and camera animations switch between the weapon panel and a
 * character-selection panel. Ownership, levels and selections are kept in PlayerPrefs as
 * one-element PlayerPrefsX arrays, keyed by strings from GameManager's WeaponsKey and
 * PlayerBuyKey; coin totals go through GameManager. Purchase and upgrade handlers change those
 * prefs, then call ShowWeaponProperty, WeaponInfoInit or PlayerInfoInit to redraw. WeaponInstance
 * keeps one preview gun on the selected character by destroying the previous one stored on
 * GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WeaponAndPlayer : MonoBehaviour
{
	List<PlayerInfo> m_PlayInfoList;//玩家信息

	public UILabel PlayerCoinLabel;//玩家总金币
	public UILabel PlayerBestDisLabel;//玩家最远记录

	GameManager m_GameManager;//GameManager

	public GameObject WeaponsGroup;//武器组
	public GameObject UpdateGroup;//显示某个数据组
	public GameObject PlayerSelectGroup;

	[HideInInspector]
	public GameObject[] PlayerArray;//所有Player

	Animation m_PlayerCameraAni;

	int m_CurrentPlayerSelectID = 0;//当前选择的角色ID

	public UISlider[] WeaPonUpgradeSlider;//武器升级滑动条
	public GameObject Button_WeaponBuy;//购买
	public GameObject Button_WeaponView;//试用
	public GameObject Button_FullLevel;//购满武器
	public Vector3 BtViewCenterPos;
	public Vector3 BtViewRightPos;

	public GameObject[] Button_Upgrades;//升级按钮
	public UILabel[] WeaponUpgradePriceLabel;//升级武器的缺失价格

	int m_CurrentWeaponID;//当前的武器ID
	public GameObject CarryOnIcon;


	public GameObject PlayerPriceTeam;

	public UILabel PlayerNameLabel;
	public UILabel PlayerPriceLabel;

	public GameObject Button_BuyPlayer;
	public GameObject Button_CarryOnPlayer;
	public string[] PlayerNameString;

	/// <summary>
	/// Coin price to buy each weapon, indexed by weapon ID; WeaponInfoInit reads indices 1 to 5, so
	/// the list needs at least six entries.
	/// </summary>
	[SerializeField]
	List<int> WeaponPrice = new List<int>();
	/// <summary>
	/// Four per-attribute entries for the weapon last shown; ShowWeaponProperty and
	/// SetWeaponFullLevle load it, and WeaponUpgrade relies on it already being loaded.
	/// </summary>
	List<Weapon> m_WeaponConfig;
	public UILabel[] WeaponPriceLabel;
	public UISprite[] WeaponPriceCoinSprte;

	void Awake()
	{		
		// WaitForSeconds in the transition coroutines is scaled by timeScale, so it must be
		// non-zero for the panels to appear.
		Time.timeScale = 1;
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
		//获取当前所有Player
		PlayerArray = m_GameManager.PlayerArray;
		m_PlayerCameraAni = Camera.mainCamera.GetComponent<Animation>();

	}
	/// <summary>
	/// Runs after OnEnable, whose coroutine has already set m_CurrentWeaponID before its first
	/// yield, so WeaponInfoInit saves the weapon GameManager reports as current.
	/// </summary>
	void Start()
	{
		WeaponsGroup.SetActiveRecursively(false);
		PlayerSelectGroup.SetActiveRecursively(false);

		PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin().ToString();
		int saveRecord = 0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance))
		{
			//当前的距离记录
			saveRecord = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
		}

		PlayerBestDisLabel.text = saveRecord.ToString();

		m_PlayInfoList = m_GameManager.GetPlayerInfo();

		WeaponInfoInit();
	}
	void OnEnable()
	{
		// Each enable resyncs the selected character from GameManager and replays the camera move
		// into the weapons view.
		m_CurrentPlayerSelectID = m_GameManager.GetCurrentPlayerID();
		ShowPlayers();
		StartCoroutine(IEShowSmallPlayers());
	}
	void OnDisable()
	{
	}
	//初始化数据
	void WeaponInfoInit()
	{
		// Weapon 0 is always marked as owned, so its row never shows a price.
		PlayerPrefsX.SetStringArray(m_GameManager.WeaponsKey[0] + "Bought", new string[]{ "HasBought" });
		// Rows 1 to 5 each take one of three states: purchasable (the price in an NGUI colour tag
		// with the coin icon), owned (blank), or locked (the WeaponBuyCondition value followed by
		// M, in another colour tag).
		for(int i = 1;i<6;i++)
		{
			bool canBuy = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + "CanBUY");
			bool hasBought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + "Bought");
			if(canBuy&&!hasBought)
			{
				WeaponPriceCoinSprte[i].enabled = true;
				WeaponPriceLabel[i].text = "[E0CDCD]" + WeaponPrice[i];
				
			}
			else if(canBuy && hasBought)
			{
				WeaponPriceCoinSprte[i].enabled = false;
				WeaponPriceLabel[i].text = string.Empty;
			}
			else
			{
				WeaponPriceCoinSprte[i].enabled = false;
				WeaponPriceLabel[i].text = "[F90506]" + m_GameManager.WeaponBuyCondition[i]+"M";
			}
		}
		// Rewrites the carried-weapon key with m_CurrentWeaponID on every call, so callers must
		// set that field first.
		PlayerPrefsX.SetIntArray(m_GameManager.CurCarryOnWeaponKey,new int[] { m_CurrentWeaponID});

		// Rows are 105 units apart, starting at y 370: weapon 0 sits at 370 and weapon 2 at 160.
		CarryOnIcon.transform.localPosition = new Vector3(152.5f,370 - (m_CurrentWeaponID) * 105,0);

	}
	//Button_Weaphon响应事件
	void ShowWeaponProperty(int weaponID)
	{
		// Ends false only when the weapon has no CanBUY key; it then keeps the full-level button
		// hidden and the view button centred.
		bool conditionMet = true;
		m_CurrentWeaponID = weaponID;
		//显示具体数据组

		if(!UpdateGroup.active)
		{
			UpdateGroup.SetActiveRecursively(true);
		}
		// Rows 0 to 4 place the detail panel by their row (335 minus 105 per row, so row 4 is at
		// -85); higher IDs use a fixed y of -100.
		if(weaponID <= 4)
		{
			UpdateGroup.transform.localPosition = new Vector3(-12,335 - (weaponID) * 105,-60);
		}
		else
		{
			UpdateGroup.transform.localPosition = new Vector3(-12,-100,-60);
		}
		//显示购买按钮
		//判断是否已购买,并是否装备上,1.如果没购买则显示购买;2.如果已购买,则显示升级
		bool canBuy = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[weaponID] + "CanBUY");
		bool hasBought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[weaponID] + "Bought");
		// Unlocked but not owned shows the buy and try buttons; owned shows the upgrade buttons;
		// locked shows only the try button.
		if(canBuy&&!hasBought)
		{
			Debug.Log("可购买");
			Button_WeaponBuy.SetActiveRecursively(true);
			Button_WeaponView.SetActiveRecursively(true);
			for(int i = 0;i<Button_Upgrades.Length;i++)
			{
				Button_Upgrades[i].SetActiveRecursively(false);
			}

		}
		else if(canBuy&&hasBought)
		{
			for(int i = 0;i<Button_Upgrades.Length;i++)
			{
				Button_Upgrades[i].SetActiveRecursively(true);
			}
			if(m_GameManager.GetCurrentWeaponID() == m_CurrentWeaponID)

			{
				Debug.Log("已购买并装备");
				Button_WeaponBuy.SetActiveRecursively(false);
				Button_WeaponView.SetActiveRecursively(true);
			}
			else
			{
				Debug.Log("已购买但未装备");
				Button_WeaponBuy.SetActiveRecursively(false);
				Button_WeaponView.SetActiveRecursively(true);
			}
		}
		else
		{
			Debug.Log("未达到购买条件");
			Button_WeaponBuy.SetActiveRecursively(false);
			Button_WeaponView.SetActiveRecursively(true);
			for(int i = 0;i<Button_Upgrades.Length;i++)
			{
				Button_Upgrades[i].SetActiveRecursively(false);
			}
			conditionMet = false;
		}
		// Loads the four attribute configs; the field stays set for WeaponUpgrade to use.
		m_WeaponConfig = m_GameManager.GetWeaponsConfig("WeaponConfig"+weaponID);
		// left becomes true if any attribute can still be upgraded; setLable stays true only if
		// all four show MAX.
		bool left = false;
		bool setLable = true;
		for(int i = 0;i<4;i++)
		{
			int level = 0;
			int price = 0;
			// Each attribute level is stored under WeaponsKey[attribute] plus the weapon ID. A
			// missing key is saved as level 1.
			if(PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID))
			{
				level = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID)[0];
				if(level < m_WeaponConfig[i].Level)
				{
					// Price is indexed by the current level, so it is the cost of the next step;
					// at the cap it stays 0.
					price = m_WeaponConfig[i].Price[level];
				}
			}
			else
			{
				//第一个为该武器的初始能力
				level = 1;
				PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID,new int[]{level});
				price = m_WeaponConfig[i].Price[level];
			}

			//滑动块滑动
			float baseNum = 1.0f/(m_WeaponConfig[i].Level);
			int indx = i*2;
			//按钮上的文字
			if(level <= 0 || level >= m_WeaponConfig[i].Level)
			{
				WeaponUpgradePriceLabel[i].text = "MAX";
				Debug.Log("level is " + level);
				Button_Upgrades[i].SetActiveRecursively(false);
			}
			else
			{
				WeaponUpgradePriceLabel[i].text = price.ToString();
				left = true;
				setLable = false;
			}
			// Each attribute uses two sliders on a six-step scale: the first fills level/6 and the
			// second 1 minus cap/6. For level 2 of cap 5 that gives about 0.33 and 0.17.
			WeaPonUpgradeSlider[indx].sliderValue = 0.16666667f * level;
			WeaPonUpgradeSlider[indx + 1].sliderValue = 1 - 0.16666667f * m_WeaponConfig[i].Level;
		}
		// The full-level button shows only for an unlocked, owned weapon with at least one
		// attribute below its cap.
		if(!conditionMet || setLable)
		{
			Button_FullLevel.SetActiveRecursively(false);
		}
		else
		{
			if(canBuy && !hasBought)
			{
				Button_FullLevel.SetActiveRecursively(false);
			}
			else
			{
				Button_FullLevel.SetActiveRecursively(left);
			}
		}

		// The view button moves right only for an unlocked, unowned weapon with an attribute below
		// its cap; every other case centres it.
		if(setLable || !conditionMet || hasBought)
		{
			Button_WeaponView.transform.localPosition = BtViewCenterPos;
		}
		else
		{
			Button_WeaponView.transform.localPosition = BtViewRightPos;
		}


		//显示携带图标
		WeaponCarry();


	}
	//升级部分
	void WeaponUpgrade(int id)
	{
		// id is an attribute index from 0 to 3, applied to m_CurrentWeaponID. Example: level 2,
		// Price[2] 300 and 500 coins give level 3 saved and 200 coins left.
		Debug.Log("武器升级:" + id);
		if(!PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
		{
			return;
		}
		bool canUpdate = false;
		int waponLevel = 0;
		if(PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
		{
			waponLevel = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID)[0];
		}
		// At the cap nothing happens, so Price is only read below the cap.
		if(waponLevel >= m_WeaponConfig[id].Level)
		{
			return;
		}


		int playerCoin = m_GameManager.GetPlayerTotalCoin();
		int price = 0;
		price = m_WeaponConfig[id].Price[waponLevel];
		// Opens the shop when coins fall short; the check below then stops the upgrade.
		CheckToShowShop(price);
		if(playerCoin<price)
		{
			Debug.Log("show not enough money.");

			return;
		}

		if(PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
		{
			waponLevel = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID)[0];
			Debug.LogWarning("level"+waponLevel + " ///" + m_WeaponConfig[id].Level);
			if(waponLevel < m_WeaponConfig[id].Level && playerCoin >= price)
			{
				waponLevel += 1;
				canUpdate = true;
			}


		}
		else
		{
			price = m_WeaponConfig[id].Price[waponLevel];
			canUpdate = true;
			waponLevel = 1;
		}

		//升级保存数据
		PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID,new int[]{waponLevel});


		if(canUpdate && playerCoin >= price)
		{
			playerCoin -= price;
			m_GameManager.SetPlayerTotalCoin(playerCoin);
			PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin().ToString();
		}
		// Redraws the labels, sliders and buttons from the new saved level.
		ShowWeaponProperty(m_CurrentWeaponID);
	}

	//将武器升到最满
	void SetWeaponFullLevle()
	{
		Debug.Log("SetWeaponFullLevle:" + m_CurrentWeaponID);
		// Reloads the config so the caps are right even if ShowWeaponProperty has not run for this
		// weapon. No coins are charged here: this is the billing service's grant.
		m_WeaponConfig = m_GameManager.GetWeaponsConfig("WeaponConfig"+m_CurrentWeaponID);
		//各级的数据
		Debug.Log(m_WeaponConfig[0].Level);
		Debug.Log(m_WeaponConfig[1].Level);
		Debug.Log(m_WeaponConfig[2].Level);
		Debug.Log(m_WeaponConfig[3].Level);

		//保存最满级处理
		//重新保存极限值
		PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[0] + m_CurrentWeaponID,new int[]{m_WeaponConfig[0].Level});
		PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[1] + m_CurrentWeaponID,new int[]{m_WeaponConfig[1].Level});
		PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[2] + m_CurrentWeaponID,new int[]{m_WeaponConfig[2].Level});
		PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[3] + m_CurrentWeaponID,new int[]{m_WeaponConfig[3].Level});

		ShowWeaponProperty(m_CurrentWeaponID);
	}
	void WeaponCarry()
	{
		Debug.Log("WeaponCarry");
		// For an owned weapon, saves the carry key, moves the icon, tells GameManager, swaps the
		// preview gun and refreshes the price rows.
		bool hasBought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[m_CurrentWeaponID] + "Bought");
		if(!hasBought)
		{
			return;
		}
		PlayerPrefsX.SetIntArray(m_GameManager.CurCarryOnWeaponKey, new int[] { m_CurrentWeaponID });

		CarryOnIcon.transform.localPosition = new Vector3(152.5f, 370 - (m_CurrentWeaponID) * 105, 0);
		m_GameManager.SetCuruentWeaponID(m_CurrentWeaponID);
		WeaponInstance();
		WeaponInfoInit();

	}
	void WeaponBuy()
	{
		// Opens the shop when coins are short; the purchase goes ahead only if coins cover
		// WeaponPrice for this ID, and the Bought flag is written before the redraws.
		CheckToShowShop(WeaponPrice[m_CurrentWeaponID]);
		int playerCoin = m_GameManager.GetPlayerTotalCoin();
		if(playerCoin >= WeaponPrice[m_CurrentWeaponID])
		{
			playerCoin -= WeaponPrice[m_CurrentWeaponID];
			m_GameManager.SetPlayerTotalCoin(playerCoin);
			PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin().ToString();

			PlayerPrefsX.SetStringArray(m_GameManager.WeaponsKey[m_CurrentWeaponID] + "Bought",new string[]{ "HasBought" });
			WeaponInfoInit();
			ShowWeaponProperty(m_CurrentWeaponID);

			WeaponInstance();
		}
	}
	void HideWeaponProperty()
	{
		Debug.Log("HideWeaponProperty");
		UpdateGroup.SetActiveRecursively(false);

	}
	void WeaponView()
	{
		// Moves to the character view and puts the selected weapon on the current character.
		ShowBigPlayers();
		WeaponInstance();
	}
	//武器实例化
	void WeaponInstance()
	{
		WeaponParents playerParents = PlayerArray[m_CurrentPlayerSelectID].GetComponent<WeaponParents>();//玩家父节点脚本
		// IDs 0 and 1 mount on the short-gun parent and use the 3CR_Wait idle; higher IDs use the
		// long-gun parent and 3CR_WaitLongGun.
		Transform playerWeaponParent = m_CurrentWeaponID <= 1?playerParents.ShortGunParent:playerParents.LongGunParent;//需要实例化的父节点
		
		// The previous preview gun stored on GameManager is destroyed first, so only one exists at
		// a time.
		if(m_GameManager.CurrentInstanceWeapon)
		{
			Destroy(m_GameManager.CurrentInstanceWeapon);
		}
		// The ID is appended after a fixed 0: weapon 3 loads Gun/3CR_Gun_03.
		GameObject instanceGo = Instantiate(Resources.Load("Gun/3CR_Gun_0"+ m_CurrentWeaponID))as GameObject;



		//玩家武器动作切换
		string waitStr = m_CurrentWeaponID <= 1?"3CR_Wait":"3CR_WaitLongGun";
		Animation playerAni = PlayerArray[m_CurrentPlayerSelectID].GetComponent<WeaponParents>().PlayerAni;
		playerAni.clip = playerAni.GetClip(waitStr);
		
		playerAni.Play();
	
		// The preview copy has its muzzle-flash light turned off here and its shot effect renderer
		// turned off below.
		instanceGo.transform.FindChild("muzzleFlash").GetComponent<Light>().enabled = false;

		// After parenting, zero local position and rotation with unit scale place the gun exactly
		// on the mount.
		instanceGo.transform.parent = playerWeaponParent;
		instanceGo.transform.localPosition = Vector3.zero;
		instanceGo.transform.localScale = Vector3.one;
		instanceGo.transform.localEulerAngles = Vector3.zero;
		
		m_GameManager.CurrentInstanceWeapon = instanceGo;

		instanceGo.GetComponent<Gun>().ShotEffect.renderer.enabled = false;


	} 
	IEnumerator IEShowSmallPlayers()
	{


		// The code before the yield runs at once inside StartCoroutine, so the weapon ID is set
		// and the gun is shown before Start runs.
		m_CurrentWeaponID = m_GameManager.GetCurrentWeaponID();
		WeaponInstance();


		// Waits for the clip's length so the panels switch only after the camera move ends.
		float time = m_PlayerCameraAni["ToWeapons"].length;
		m_PlayerCameraAni["ToWeapons"].speed = 1;
		m_PlayerCameraAni.Play("ToWeapons");
		yield return new WaitForSeconds(time);
		WeaponsGroup.SetActiveRecursively(true);
		UpdateGroup.SetActiveRecursively(false);
		ShowPlayers();


	}

	void ShowBigPlayers()
	{
		StartCoroutine(IEShowBigPlayers());
	}
	IEnumerator IEShowBigPlayers()
	{
		float time = m_PlayerCameraAni["ToPlayers"].length;
		m_PlayerCameraAni["ToPlayers"].speed = 1;
		m_PlayerCameraAni.Play("ToPlayers");
		yield return new WaitForSeconds(time);
		WeaponsGroup.SetActiveRecursively(false);
		PlayerSelectGroup.SetActiveRecursively(true);
		// Fills the character labels once the selection panel is active.
		PlayerInfoInit();

	}

	void BackToWeapons()
	{
		StartCoroutine(IEBackToWeapons());
	}
	IEnumerator IEBackToWeapons()
	{

		m_CurrentWeaponID = m_GameManager.GetCurrentWeaponID();

		float time = m_PlayerCameraAni["ToPlayers"].length;
		// Starting at the clip's end with speed -1 plays ToPlayers backwards, which returns the
		// camera to the weapons view.
		m_PlayerCameraAni["ToPlayers"].time = time;
		m_PlayerCameraAni["ToPlayers"].speed = -1;
		m_PlayerCameraAni.Play("ToPlayers");
		yield return new WaitForSeconds(time);
		WeaponsGroup.SetActiveRecursively(true);
		PlayerSelectGroup.SetActiveRecursively(false);
		UpdateGroup.SetActiveRecursively(false);

		m_CurrentPlayerSelectID = m_GameManager.GetCurrentPlayerID();

		ShowPlayers();
		WeaponInstance();

	}

	//显示上一个角色
	void PrePlayer()
	{
		// Wraps among the three characters: from 0 it goes to 2.
		if(m_CurrentPlayerSelectID > 0)
		{
			m_CurrentPlayerSelectID --;
		}
		else
		{
			m_CurrentPlayerSelectID = 2;
		}

		ShowPlayers();
		PlayerInfoInit();
		WeaponInstance();
	}

	//下一个角色
	void NextPlayer()
	{
		// 0 and 1 step up; 2 wraps to 0.
		if(m_CurrentPlayerSelectID <= 1)
		{
			m_CurrentPlayerSelectID ++;
		}
		else
		{
			m_CurrentPlayerSelectID = 0;
		}
		ShowPlayers();
		PlayerInfoInit();
		WeaponInstance();
	}


	void ShowPlayers()
	{
		// Expects exactly three entries in PlayerArray; only the selected character stays active.
		for(int i = 0; i<3; i++)
		{
			PlayerArray[i].SetActiveRecursively(i == m_CurrentPlayerSelectID);
		}
	}


	void PlayerInfoInit()
	{

		// Character 0 is always recorded as owned; an ownership key is PlayerBuyKey[id] plus
		// Bought plus id.
		PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[0] + "Bought" + 0,new bool[]{true});

		if(m_CurrentPlayerSelectID == 0 || PlayerPrefs.HasKey(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID))
		{
			//不显示价格
			PlayerPriceLabel.text = string.Empty;
			PlayerPriceTeam.SetActiveRecursively(false);
			Button_BuyPlayer.SetActiveRecursively(false);
			Button_CarryOnPlayer.SetActiveRecursively(true);
		}
		else
		{
			// An unowned character shows its PlayerPrice with a 元 suffix and the buy button
			// instead of the carry button.
			PlayerPriceLabel.text = m_PlayInfoList[m_CurrentPlayerSelectID].PlayerPrice.ToString() + "元";
			PlayerPriceTeam.SetActiveRecursively(true);
			Button_BuyPlayer.SetActiveRecursively(true);
			Button_CarryOnPlayer.SetActiveRecursively(false);
		}

		Debug.Log(PlayerNameString[m_CurrentPlayerSelectID]);
		PlayerNameLabel.text = PlayerNameString[m_CurrentPlayerSelectID];
	}

	void BuyPlayer()
	{



		Debug.Log("BuyPlayer");
		int playerCoin = m_GameManager.GetPlayerTotalCoin();
		int price = m_PlayInfoList[m_CurrentPlayerSelectID].PlayerPrice;
		Debug.Log(playerCoin +"|||" + price);
		// Deducts the price and saves ownership only when coins suffice; otherwise nothing changes
		// and no shop opens.
		if(playerCoin >= price)
		{
			playerCoin -= price;
			m_GameManager.SetPlayerTotalCoin(playerCoin);

			PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin().ToString();
			PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID,new bool[]{true});
			PlayerInfoInit();
		}
	}

	void BuyPlayerByMoney()
	{
		// Sends a message to the PaymentManager object for characters 1 and 2 only; character 0
		// sends nothing, and no receiver is required.
		if(m_CurrentPlayerSelectID == 1)
		{
			GameObject.Find("PaymentManager").SendMessage("BuyWomanPlayer",SendMessageOptions.DontRequireReceiver);
		}
		else if(m_CurrentPlayerSelectID == 2)
		{
			GameObject.Find("PaymentManager").SendMessage("BuyManPlayer",SendMessageOptions.DontRequireReceiver);
		}
	}
	void BuyPlayerSuccess()
	{
		// Uses the selection at the time of this call, not at the time of the payment request.
		PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID,new bool[]{true});
		PlayerInfoInit();
	}
	void CarryOnPlayer()
	{

		// Saves the choice under PlayerSelectedID, then returns to the weapons view.
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerSelectedID,new int[]{ m_CurrentPlayerSelectID});
		//携带角色

		BackToWeapons();
	}
	public void CheckToShowShop(int coin)
	{
		int playerCoin = m_GameManager.GetPlayerTotalCoin();
		// Only opens the shop and does not stop the caller, so each caller compares coins again.
		if(playerCoin < coin)
		{
			GlobalVariables.GameShowShopType = ShowShopType.WeaponShopToShop;
			m_GameManager.NotMoneyShowShop();
			return;
		}

	}
}
