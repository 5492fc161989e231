/*
 * Runs shop purchases of props and the in-game prop durations, keeping each prop's level or count
 * in PlayerPrefs under PropKey. Awake reads prop settings from an XML resource. Shop then hands
 * over its UI widgets and calls PropInfoInit to fill them. Ids 0 and 1 are five-level upgrades, id
 * 2 is the mystery box, and ids 3 and 4 are counted items; BuyProp routes by that id, and gameplay
 * calls GetPropTime to turn a stored level or count into seconds.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// 进入商店中每个道具展示的时候需要系统获取自己的等级，以显示进度条和购买价格
/// 购买需要根据不同的道具购买判断
/// </summary>
public class PropManager : MonoBehaviour {
	/// <summary>
	/// Indexed by prop id; each key holds a one-element int array with the level (ids 0–1) or the
	/// count (ids 3–4).
	/// </summary>
	public string[] PropKey = null;

	/// <summary>
	/// One entry per XML element in file order, so list position matches prop id.
	/// </summary>
	public List<Prop> GamePropConfig = null;

	public GameGUIManager m_GUIManager = null;

	GameManager m_GameManager = null;

	#region inShopShowInfoValue
	/// <summary>
	/// These widgets are assigned by Shop.Start; until then they are unset, so the methods that
	/// write to them need the shop open.
	/// </summary>
	[HideInInspector]
	public Shop ShopGUI = null;
	[HideInInspector]
	public UISlider[] PropSlider;
	[HideInInspector]
	public UILabel[] PropPriceText;
	[HideInInspector]
	public UILabel[] PropInfoText;

	[HideInInspector]
	public UILabel[] PropCount;
	[HideInInspector]
	public UILabel[] PropCountPrice;
	public UILabel CoinText;
	[HideInInspector]
	public GameObject[] ButtonBuyObject;

	#endregion

	[SerializeField]
	private MysteryBox m_MysteryBox;

	void Awake () {
		GamePropConfig = GetPropsConfig ("PropsConfig");
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
	}

	/// <summary>
	/// 道具初始化;到shopzhong
	/// </summary>
	public void PropInfoInit (){

		// Upgrade props: the slider moves 0.2 per level and the label shows the next level's
		// price. For example, stored level 3 gives 0.6 and Price[3], level 5 gives 1.0 and MAX,
		// and no key gives level 0 and Price[0].
		for (int addPropId = 0; addPropId < 2; addPropId++) {
			int level = 0;
			int price = 0;
			if(PlayerPrefs.HasKey(PropKey[addPropId])){
				level = PlayerPrefsX.GetIntArray(PropKey[addPropId])[0];
				if(level < 5) {
					price = GamePropConfig[addPropId].Price[level];
				}
			}else{
				price = GamePropConfig[addPropId].Price[level];
			}
			if (level < 5) {
				SetLevelUpPropStatus(addPropId, 0.2f*level, price.ToString(), level == 0?false:true,GamePropConfig);
			}else{
				SetLevelUpPropStatus(addPropId, 0.2f*level, "MAX", level == 0?false:true,GamePropConfig);			
			}			
		}

		// Counted props use keys 3 and 4 but labels 0 and 1; a label keeps its text when no key is
		// stored.
		for (int addCountPropId = 0; addCountPropId < 2; addCountPropId++) {
			int count = 0;
			if(PlayerPrefs.HasKey(PropKey[addCountPropId + 3])){
				count = PlayerPrefsX.GetIntArray(PropKey[addCountPropId + 3])[0];
				PropCount[addCountPropId].text = count.ToString();
			}
		}
	}

	/// <summary>
	/// 购买道具判断
	/// </summary>
	/// <param name="propId">Prop identifier.</param>
	private void BuyProp (int propId){
		print("BuyProp,id is " + propId);
		// Ids 0–1 are upgrades and 2 is the mystery box; any other id is handled as a counted
		// prop.
		if (propId <= 1) {
			BuyLevelUpPropsAction(propId);
		} else if(propId == 2) {
			BuyMysteryBox();
		} else{
			BuyNumberPropsAction(propId);
		}
	}

	/// <summary>
	/// 购买需要进度最的
	/// </summary>
	/// <param name="propID">Prop I.</param>
	///需要判断这个道具有没有被购买过
	public void BuyLevelUpPropsAction (int propID){

		bool isEnoughMoney = false;
		int level = 0;
		bool isFirstBuy = false;
		int price = 0;
		int playerCoin = 0;
		if(PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey)) {
			playerCoin = m_GameManager.GetPlayerTotalCoin();
		}

		// Level-0 price, used as is by the first-buy branch.
		price = GamePropConfig[propID].Price[level];
		if(PlayerPrefs.HasKey(PropKey[propID])){
			level = PlayerPrefsX.GetIntArray(PropKey[propID])[0];
			Debug.LogWarning("level" + level);
			// A stored level of 5 skips this and leaves isEnoughMoney false; the failure branch
			// then returns without the tip, because level is not below 5.
			if(level <= 4){
				price = GamePropConfig[propID].Price[level];
				if(playerCoin >= price){//玩家金币足够的时候才可以购买
					level +=1;
					isEnoughMoney = true;
				}
			}
		}else{
			price = GamePropConfig[propID].Price[level];
			isFirstBuy = true;
			isEnoughMoney = true;
			level = 1;
		}

		// For a first purchase isEnoughMoney is set regardless of coins, so this combined test is
		// the only balance check; the new level is saved only once paid.
		if(isEnoughMoney && playerCoin >= price) {
			//设置新等级
			PlayerPrefsX.SetIntArray(PropKey[propID], new int[]{level});
			playerCoin -= price;
			m_GameManager.SetPlayerTotalCoin(playerCoin);
			m_GUIManager.CoinTextShow(playerCoin);
		}else{
			Debug.Log( "玩家没有足够金币，不可以购买 ");
			if(level <5){
				StartCoroutine(m_GUIManager.ShowNotEnoughCoinTips(true));
			}
			return ;
		}
		
		//商店界面道具的显示:设置新等级显示
		if (level < 5) {
			price = GamePropConfig[propID].Price[level];
			SetLevelUpPropStatus(propID, 0.2f*level, price.ToString(), isFirstBuy,GamePropConfig);
		}else{
			SetLevelUpPropStatus(propID, 0.2f*level, "MAX", isFirstBuy,GamePropConfig);
		}

		CoinText.text = m_GameManager.GetPlayerTotalCoin().ToString();
	}

	/// <summary>
	/// 购买数量道具
	/// </summary>
	/// <param name="propID">Prop I.</param>
	///propid 为3或者4的时候购买这两个道具
	public void BuyNumberPropsAction (int  propID){
		int count = 0;
		if(PlayerPrefs.HasKey(PropKey[propID])){
			count = PlayerPrefsX.GetIntArray(PropKey[propID])[0];
		}

		// The price is parsed from the shop label, so propID 3 reads label 0; text that is not a
		// number makes int.Parse throw.
		int price = int.Parse(PropCountPrice[propID - 3].text);
		int playerCoin = 0;
		if(PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey)) {
			playerCoin = m_GameManager.GetPlayerTotalCoin();
		}

		if(playerCoin >= price) {
			playerCoin -= price;
	
			count+=1;
			PropCount[propID - 3].text = count.ToString();
			
			PlayerPrefsX.SetIntArray(PropKey[propID], new int[]{count});
			m_GameManager.SetPlayerTotalCoin(playerCoin)  ;
			CoinText.text = m_GameManager.GetPlayerTotalCoin().ToString();
		} else{
			StartCoroutine(m_GUIManager.ShowNotEnoughCoinTips(true));
		}
	}

	private void BuyMysteryBox () {

		print("购买箱子道具");

		int playerCoin = 0;
		if(PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey)) {
			playerCoin = m_GameManager.GetPlayerTotalCoin();
		}
		// The box has a fixed cost of 250 coins and opens at once through MysteryBox.
		if(playerCoin >= 250) {
			playerCoin -= 250;
			m_GameManager.SetPlayerTotalCoin(playerCoin);
			CoinText.text = playerCoin.ToString();
			m_MysteryBox.ShowMysteryBox();
		}else{
			StartCoroutine(m_GUIManager.ShowNotEnoughCoinTips(true));
		}
	}
		
	//获取道具配置数据
	private List<Prop> GetPropsConfig (string xml){
		// Reads Resources/XML/<xml>, and each child of the root becomes a Prop. The time and price
		// values are split on '|' and only the first five are kept, so fewer than five makes the
		// index throw.
		List<Prop> propConfig = new List<Prop>();
		TextAsset xmlStr = new TextAsset ();
		xmlStr = (TextAsset)Resources.Load("XML/" + xml, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(xmlStr.text);
		XmlNode propList = xmlDoc.DocumentElement;
		foreach (XmlElement item in propList) {
			Prop p = new Prop();
			p.Name = item.Attributes["name"].Value ;
			string[] t = item.Attributes["time"].Value.ToString().Split('|');
			p.Time = new int[5];
			for(int i = 0; i < 5; i++){
				p.Time[i] = int.Parse(t[i]);
			}
			string[] pr = item.Attributes["price"].Value.ToString().Split('|');
			p.Price = new int[5];
			for(int i = 0; i < 5; i++){
				p.Price[i] = int.Parse(pr[i]);
			}
			p.Info = new string[2];
			p.Info[0] = item.Attributes["info0"].Value.ToString();
			p.Info[1] = item.Attributes["info1"].Value.ToString();
			propConfig.Add(p);
		}
		return propConfig;

	}

	/// <summary>
	/// 设置不同道具等级升级 升级按钮的显示
	/// </summary>
	/// <param name="propID">Prop I.</param>
	/// <param name="sliderValue">Slider value.</param>
	/// <param name="coin">Coin.</param>
	/// <param name="isFirstBuy">If set to <c>true</c> is first buy.</param>
	public void SetLevelUpPropStatus (int propID, float sliderValue, string coin, bool isFirstBuy,List<Prop> GamePropConfig) {
		PropSlider[propID].sliderValue = sliderValue;
		PropPriceText[propID].text = coin;
		if (PlayerPrefs.HasKey(PropKey[propID])) {
			int level = PlayerPrefsX.GetIntArray(PropKey[propID])[0];
			// Levels 1–4 show Time[level], the duration of the next level, since GetPropTime uses
			// Time[level-1]; level 5 shows Time[4]. At level 0 or with no key the info text is
			// left as it was.
			if (level > 0 && level <= 4) {
				PropInfoText[propID].text =GamePropConfig[propID].Info[0]	+	GamePropConfig[propID].Time[level] + " " +GamePropConfig[propID].Info[1];
			}else if(level == 5){
				PropInfoText[propID].text = GamePropConfig[propID].Info[0] + GamePropConfig[propID].Time[4]	+ " " +GamePropConfig[propID].Info[1];			
			}
		}
	}


	/// <summary>
	/// 调用游戏中  获得游戏界面道具功能时间，磁铁和加速道具
	/// </summary>
	/// <returns></returns>
	public int GetPropTime (PropType type){
		// Upgrades return Time[level-1], so level 1 gives Time[0]; counted props use up one per
		// call.
		int propIndex =(int)type;
		int time = 0;
		if (propIndex <=1) {
			if (PlayerPrefs.HasKey(PropKey[propIndex])) {
				int level = PlayerPrefsX.GetIntArray(PropKey[propIndex])[0]; 
				time = GamePropConfig[propIndex].Time[level-1];
			}
		}else{
			int count = 0;
			if (PlayerPrefs.HasKey(PropKey[propIndex])) {
				count = PlayerPrefsX.GetIntArray(PropKey[propIndex])[0]; 
			}
			// Each call uses up one counted prop, if there is one: id 2 lasts 4 seconds and the
			// others 20.
			if(count >=1 ){
				time = propIndex==2 ? 4 : 20;
				count -= 1;
				PlayerPrefsX.SetIntArray(PropKey[propIndex],new int[]{count});
			}
		}
		return time ;
	}

	void GetMoreCoins() {

	}



}
