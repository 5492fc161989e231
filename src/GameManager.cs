/*
 * Runs the game's top level as a scene singleton. Awake registers the instance, seeds the saved
 * coin total from an XML default on first launch and loads prefabs, and Start unlocks weapons and
 * creates the stats keys. A run goes through GameInit, which removes the old player and resets
 * PlayerVarManager and the roads, then IEGameStart, which spawns the player, configures its gun
 * and hands the camera over after the intro animation. Deaths go through ShowSaveMe and
 * SaveMeAction for up to three revival offers before GameResultAction saves stats and coins.
 * Persistent values live in PlayerPrefs as one-element arrays written through PlayerPrefsX.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;

/// <summary>
/// Other scripts reach this object through Instance, which holds whichever GameManager ran Awake
/// last and is null before any Awake.
/// </summary>
public class GameManager : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs key of the coin total, stored as a one-element int array. Awake takes its
	/// presence to mean the default was already written.
	/// </summary>
	public string PlayerCoinKey;
	public string[] PlayerBuyKey;
	public string[] WeaponsKey;
	public string CurCarryOnWeaponKey;
	public string GameActiveKey;
	/// <summary>
	/// Distance thresholds in unlock order, read by UpdateWeaponBuyCondition up to index 5.
	/// </summary>
	public int[] WeaponBuyCondition;
	
	[HideInInspector]
	public bool isGameRunning;
	
	public GameFingerEvent GameFingerAction;
	public GameObject[] PlayerArray;
	
	public GameAudioControler GameAudioManager;
	public GameGUIManager GUIManager;
	[SerializeField]
	private RoadManager m_RoadManager;
	public PropManager m_PropManager;
	
	public GameObject RoleLock;
	public GameObject Camera_Bg;
	public GameObject PlayerShow;
	[HideInInspector]
	public GameObject Player;
	public GameObject[] AllCharacter;
	public PlayerVar PlayerVarManager;
	public Material WudiMaterial;
	[HideInInspector]
	public PrefabObjects AllPrefab=new PrefabObjects();
	[SerializeField]
	private GameObject CoinFlyOjbect;
	[SerializeField]
	private AdsManager m_AdsManager;
	[SerializeField]
	public MysteryBox MysteryBoxControler;
	
	public   PlayingShow GamePlayingShowGUI;

	public GameObject        GameResultPlayerCamera;
	
	public  GameObject       MonsterObj;

	private static GameManager m_GameManager;
	public static GameManager Instance {
		get {
			return m_GameManager;
		}
	}
	
	public int CurrentPlayerID;
	/// <summary>
	/// Revival offers made in the current run. IEGameStart resets it, ShowSaveMe raises it each
	/// time it shows an offer, and it indexes ReAliveCoins.
	/// </summary>
	private int m_SaveTimes;
	/// <summary>
	/// Revival prices indexed by m_SaveTimes. ShowSaveMe reads indexes 0 to 2, so at least three
	/// entries are needed.
	/// </summary>
	public int[] ReAliveCoins;
	
	//抖动时间
	private bool    m_IsPlayingCameraAni;
	
	//正在播放死亡动画
	private int 		m_PlayTimeCount;
	
	public float[]     DistanceAchievement;
	/// <summary>
	/// GameInit clears these flags and zeroes CurrentAchiLevel.
	/// </summary>
	public bool[]      DistanceAchievementShow;
	public int         CurrentAchiLevel;
	[HideInInspector]
	public GameObject CurrentInstanceWeapon;
	
	/// <summary>
	/// Set by GamePause and ShowActiveGameGUI. Cleared by ResumeTimeUp, ShowMainMenu and
	/// ShowGamrResultToWeaPonAndPlayer.
	/// </summary>
	public bool IsPaused;
	
	void Awake () {
		// Set first so that Instance is valid for Start, which calls methods that go through
		// GameManager.Instance.
		m_GameManager=this;
		
		//设置 地面与主角  地面和地面 不碰撞 
		Physics.IgnoreLayerCollision(14,15);  //14==ground 15==player
		Physics.IgnoreLayerCollision(16,16);  //16==trigger
		
		// The empty branch keeps an existing coin total. Only a launch without the key reads the
		// default from XML.
		if(PlayerPrefs.HasKey(PlayerCoinKey)){  // 检查本地存不存在数组
			
		}else{   // 如果不存在 就到配置文件里读去初始化值
			TextAsset _XmlAsset=new TextAsset ();
			_XmlAsset=(TextAsset)Resources.Load("XML/DefaultPlayerConfig",typeof(TextAsset));
			try  //	实现基本的Exception(异常)处理（当然这样的Exception(异常)处理并不全面)
			{
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			xmlDoc.LoadXml(_XmlAsset.text);  //  获得xml文件
				// Each element overwrites the whole key, so with several elements the last
				// defaultCoin wins. A missing attribute or bad number ends the loop in the catch
				// and is only logged.
				foreach (XmlElement xlNode in xmlDoc.DocumentElement){//  foreach ()  循环   获得xml中的数值 存放在游戏系统的本地里
					int coinTemp =int.Parse(xlNode.Attributes["defaultCoin"].Value.ToString());
					PlayerPrefsX.SetIntArray(PlayerCoinKey,new int[]{coinTemp});
			}
			}
			catch(Exception ex)
			{
			Debug.Log(ex.Message); //   输出调试信息
			}
		}
		// Prefabs are loaded once here, and each as-cast leaves its field null if the resource is
		// not found.
		AllPrefab.Barrier_OilBox=Resources.Load("Barriers/Barrier_OilBox") as GameObject;
		AllPrefab.Barrier_OldCar=Resources.Load("Barriers/Barrier_OldCar") as GameObject;
		AllPrefab.Barrier_RoadCone=Resources.Load("Barriers/Barrier_RoadCone") as GameObject;
		AllPrefab.Barrier_TrackCar=Resources.Load("Barriers/Barrier_TrackCar") as GameObject;
		AllPrefab.Barrier_Stone=Resources.Load("Barriers/Barrier_Stone") as GameObject;
		
		AllPrefab.Zombie_A=Resources.Load("Zombies/Zombie_A") as GameObject;
		AllPrefab.Zombie_B=Resources.Load("Zombies/Zombie_B") as GameObject;
		AllPrefab.Boss=Resources.Load("Zombies/Zombie_Boss")as GameObject;
		
		AllPrefab.Prop_Magnet=Resources.Load("Items/Item_Citie") as GameObject;
		
		AllPrefab.Box=Resources.Load("Items/Item_Baoxiang") as GameObject;
		AllPrefab.BigCoin=Resources.Load("Items/Item_BigCoin") as GameObject;
		AllPrefab.Prop_QianDai=Resources.Load("Items/Item_Qiandai") as GameObject;
	}
	
	// Use this for initialization
	void Start () {
		
		// Distance 0 unlocks the first weapon plus each leading weapon whose threshold is 0 or
		// less, so those are buyable from the first launch.
		UpdateWeaponBuyCondition(0);
		
		// Writes a zero one-element array for any missing stats key. UpdateGameStats reads element
		// 0 of these keys, so this must have run before it.
		InitGameStats ();
		//播放菜单界面音乐
		GameAudioManager.GUIBGMusicPlay(true);
		
		//ads
		m_AdsManager.ShowFullScreenADs("gamestart");
		
		Debug.Log("道具数量："+GetPropCount(0));
		Debug.Log("道具数量："+GetPropCount(1));
		
		Debug.Log("磁铁"+GetPropTime(PropType.吸铁石));
		Debug.Log("金币包"+GetPropTime(PropType.金币包));
	}
	
	void OnApplicationPause()
	{
		// Pauses only while the current GUI is the one named Playing_Group. Other screens ignore
		// the app being paused.
		if(GUIManager.CurrentGUI!=null && GUIManager.CurrentGUI.name.Equals("Playing_Group"))
		{
			GamePause();
		}
	}
	
	public void GameInit()
	{
		if(Player!=null)
		{
			// The carried gun hangs under the player; taken out first, it outlives the player for the next run.
			CurrentInstanceWeapon.transform.parent=null;
			Destroy(Player);
			Player=null;
		}
		
		CurrentAchiLevel=0;
		for(int i=0;i<DistanceAchievementShow.Length;++i)
		{
			DistanceAchievementShow[i]=false;
		}
		
		// Returns the camera to its menu pose. IEGameStart gives it a follow target again only
		// after the intro animation.
		Camera.mainCamera.transform.position=new Vector3(0,8.9f,-64);
		Quaternion camQ=new Quaternion();
		camQ.eulerAngles=new Vector3(6.6f,0,0);
		Camera.mainCamera.transform.rotation=camQ;
		
		// These literals match the PlayerVar field initializers, and each nested state object is
		// replaced, so every run value restarts. Inspector values on the nested objects, such as
		// Gravity or AccelerRate, are replaced by the class defaults as well.
		PlayerVarManager.MoveSpeed=14;
		PlayerVarManager.HorizontalSpeed=15;
		PlayerVarManager.LastAttackTime=-50;
		PlayerVarManager.AttackTimeOut=2;
		PlayerVarManager.JumpGlideVar=new JumpGlideVar();
		PlayerVarManager.CornerVariable=new CornerVariables();
		PlayerVarManager.AccelerVar=new AccelerVar();
		PlayerVarManager.SlowVar=new SlowVar();
		PlayerVarManager.ScoreAddRate=10;
		PlayerVarManager.MagnetVar=new MagnetVar();
		PlayerVarManager.ProtectVar=new ProtectVar();
		PlayerVarManager.TurnVar=new TurnVar();
		
		// Both followers start the next run with their jump flag off.
		Camera.main.GetComponent<SmoothFollow>().isJump=false;
		MonsterObj.GetComponent<MonsterFollow>().IsJump=false;
		
		//Chunk
		m_RoadManager.InitRoads();
		Camera_Bg.SetActiveRecursively(false);
	}

	//开始游戏
	void GameStart()
	{	
		StartCoroutine(IEGameStart());
	}
	
	/// <summary>
	/// Runs as a coroutine so that the follow target is set only after the camera clip's length has
	/// passed. While m_IsPlayingCameraAni is true, GamePause returns without pausing.
	/// </summary>
	IEnumerator IEGameStart()
	{
		// Each run starts with all three revival offers available.
		m_SaveTimes=0;
		CurrentPlayerID=GetCurrentPlayerID();
		GameAudioManager.CurrentPlayerID=CurrentPlayerID;
		GamePlayingShowGUI=GUIManager.ShowPlaying().GetComponent<PlayingShow>();
		
		GameAudioManager.GameBGMusicPlay(true);
		
		// Spawns the character whose ID is saved in PlayerPrefs and configures the carried gun.
		InstantiatePlayer();
		
		m_IsPlayingCameraAni=true;
		
		float time=Camera.mainCamera.animation.GetClip("Camera Animation").length;
		
		Camera.mainCamera.animation.Play();
		
		yield return new WaitForSeconds(time);
		
		m_IsPlayingCameraAni=false;
		
		
		// From here the camera follows the spawned player.
		Camera.mainCamera.GetComponent<SmoothFollow>().target=Player.transform;
		Camera_Bg.SetActiveRecursively(true);
		
	}
	
	//返回引导界面
	void ShowWeaponShop()
	{
		GameAudioManager.GUIBGMusicPlay(true);
		// Passes through the start screen and GameInit before opening the weapon shop, so the
		// previous run's player is removed first.
		GUIManager.ShowStart();
		GameInit();
		GUIManager.ShowWeaponShop();
	}
	//显示商店
	public void ShowShop()
	{
		Debug.Log("ShopShop");
		// GameShowShopType records where the shop was opened from. The three shop methods differ
		// only in that value and in the flag passed to ShowShop, which is true only for
		// NotMoneyShowShop.
		GlobalVariables.GameShowShopType=ShowShopType.MainToShop;
		GUIManager.ShowShop(false);
	}
	public void NotMoneyShowShop()
	{
		GlobalVariables.GameShowShopType=ShowShopType.NotMoneyToShop;
		GUIManager.ShowShop(true);
	}
	void ShowResultToShop()
	{
		Debug.Log("ShopShop");
		GlobalVariables.GameShowShopType=ShowShopType.ResultToShop;
		GUIManager.ShowShop(false);
	}
	
	//返回引导界面
	public void ShowMainMenu()
	{
		//防止作弊
		GlobalVariables.IsPauseToHowToPlay=false;
		IsPaused=false;
		GameAudioManager.GUIBGMusicPlay(true);
		GUIManager.ShowStart();
		GameInit();
	}
	
	//点击暂停按钮
	void GamePause()
	{  
		// Does nothing during the camera intro or once the player is dead. Player must exist, so
		// this applies only during a run.
		if(m_IsPlayingCameraAni||!Player.GetComponent<CharacterControl>().IsAlive())
			return;
		// A timeScale of 0 stops physics and scaled-time waits until GameResume sets it back to 1.
		Time.timeScale=0f;
		IsPaused=true;
		// The player stays inactive until ResumeTimeUp reactivates it after the resume countdown.
		Player.SetActiveRecursively(false);
		// The gift ad is skipped when the pause comes back from the how-to-play screen through
		// HowToPlayBack.
		if(!GlobalVariables.IsPauseToHowToPlay)
		{
			m_AdsManager.ShowFullScreenADs("gamegift");
		}
		GUIManager.ShowPause();

		GameAudioManager.GameBGMusicPlay(false);
		m_AdsManager.ShowBottomADs();
	}
	void GameResume()
	{
		// Time runs again at once, but IsPaused stays true and the player stays inactive until
		// ResumeTimeUp, the method named in StartCount, runs.
		Time.timeScale=1f;
		GamePlayingShowGUI=GUIManager.ShowPlaying().GetComponent<PlayingShow>();
		GamePlayingShowGUI.StartCount("Main Camera","ResumeTimeUp");
		GameAudioManager.GameBGMusicPlay(true);
	}
	void ResumeTimeUp()
	{
		IsPaused=false;
		Player.SetActiveRecursively(true);
	}
	//帮助
	void ShowHowToPlay()
	{ 
		// Remembers whether help was opened from the pause screen, so HowToPlayBack returns to the
		// pause screen or to the main menu.
		GlobalVariables.IsPauseToHowToPlay=IsPaused;
		// The button's message also reaches GameGUIManager.ShowHowToPlay on this object, which opens the screen;
		// opening it here too would destroy a first copy, whose OnDisable clears the flag just set.
	}
	void HowToPlayBack()
	{ 
		if(GlobalVariables.IsPauseToHowToPlay)
		{ 
			GamePause();
		}
		else
		{ 
			ShowMainMenu();
		}
	}
	//退出
	void ShowGameExit()
	{
		m_AdsManager.ShowFullScreenADs("gameexit");
		GUIManager.ShowExit();
	}
	void GameExit()
	{
		// Ads are torn down before the application quits.
		m_AdsManager.DestroyAllADs();
		Application.Quit();
	}
	public void ShowRate()
	{ 
		m_AdsManager.ShowFullScreenADs("gamedetail");
	}
	void MoreGames()
	{
		m_AdsManager.ShowFullScreenADs("gamedefault");
	}
	void Gift()
	{ 
	}
	//再来一局
	void RunAgain()
	{
		// GameInit must run first to destroy the old player and reset state before GameStart
		// spawns a new one.
		GameInit();
		GameStart();
	}
	
	void ShowGamrResultToWeaPonAndPlayer() 
	{
		//防止作弊
		IsPaused=false;
		
		GameInit();
		GUIManager.ShowWeaponShop();
		GameAudioManager.GUIBGMusicPlay(true);
	}
	void RoleToStore(){ 
	}
	
	/// <summary>
	/// Disables the pause button, waits delaySeconds, then either ends the run or offers a paid
	/// revival. With m_SaveTimes at 0, 1 and 2 it shows offers priced at ReAliveCoins[0], [1] and
	/// [2]. On the fourth call in a run m_SaveTimes is 3 and it goes straight to GameResultAction.
	/// </summary>
	public IEnumerator ShowSaveMe(int score,int distance,int coin,float delaySeconds,int mysBoxCount)
	{
		/// 游戏暂停按钮失效
		GamePlayingShowGUI.Button_PauseCollider.enabled=false;
		yield return new WaitForSeconds(delaySeconds);
		if(m_SaveTimes>2)
		{
			GameResultAction(score,distance,coin);
		}
		else
		{
			GameObject gui=GUIManager.ShowSaveMe();
			SaveMe sm=gui.GetComponent<SaveMe>();
			sm.SetCoins(score,distance,coin,mysBoxCount);
			sm.SavePriceLabel.text=ReAliveCoins[m_SaveTimes].ToString();
			m_SaveTimes++;
		}
	}
	void SaveMeAction()
	{
		// The coin total counts as 0 when its key is missing, so the purchase then succeeds only
		// if the price is 0 or less.
		int playerCoins=0;
		if(PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey))
		{ 
			playerCoins=m_GameManager.GetPlayerTotalCoin();//获取金币
		}	
		
		
		// m_SaveTimes was already increased when the offer was shown, so the price shown is the
		// one before it.
		int costCoins=ReAliveCoins[m_SaveTimes-1];
		// For example, 500 coins and a price of 200 stores 300, restarts the playing GUI countdown
		// and revives the player. With 150 coins the not-enough-money shop opens instead and
		// m_SaveTimes stays advanced.
		if(playerCoins>=costCoins)
		{
			playerCoins-=costCoins;
			SetPlayerTotalCoin(playerCoins);
			
			GamePlayingShowGUI=GUIManager.ShowPlaying().GetComponent<PlayingShow>();
			// Relive is the method name passed to StartCount with the Player object, as
			// ResumeTimeUp is in GameResume.
			GamePlayingShowGUI.StartCount("Player","Relive");
			Player.GetComponent<CharacterControl>().SaveMe();
		}
		else
		{
			NotMoneyShowShop();
		}
	}
	
	/// <summary>
	/// The same revival as the paid branch of SaveMeAction, without touching the coin total.
	/// </summary>
	public void SaveMeByMoney()
	{
		GamePlayingShowGUI=GUIManager.ShowPlaying().GetComponent<PlayingShow>();
		GamePlayingShowGUI.StartCount("Player","Relive");
		Player.GetComponent<CharacterControl>().SaveMe();
	}
	
	
	//玩家挂掉后的结算方法
	public void GameResultAction(int score,int distance,int coin)
	{	
		// Marks the run as over before the result screen is shown.
		isGameRunning=false;
		
		m_PlayTimeCount++;
		
		// GUI index 4 is the result screen here. It is also stored as CurrentGUI, which
		// OnApplicationPause checks by name.
		GameObject gmr=GUIManager.SetGUIEnable(4);
		gmr.GetComponent<GameResult>().ShowResult(distance,coin);
		GUIManager.CurrentGUI=gmr;
		
		// Stats are written first, then the run's coins are added to the saved total. Weapon
		// unlocks are checked against this run's distance, not the best distance.
		UpdateGameStats (score,distance,coin);//更新游戏统计信息
		SetPlayerTotalCoin(GetPlayerTotalCoin()+coin);//更新角色金币

		UpdateWeaponBuyCondition(distance);
		
		GameAudioManager.GUIBGMusicPlay(true);
		
		// Reaches the monster through the player, so Player must still exist here.
		Player.GetComponent<CharacterControl>().TheMonsterFollow.StopEatSound();
		
		/// 广告显示
		m_AdsManager.ShowBottomADs();
		m_AdsManager.ShowFullScreenADs("gamegift");
	}
	
	void RateYes()
	{
		GUIManager.RateObject.SetActiveRecursively(false);
	}
	void RateNo()
	{
		GUIManager.RateObject.SetActiveRecursively(false);
	}
	
	
	//设置当前增幅类型
	public void SetCurrentPropType(PropType type,bool show)
	{
		// Hiding checks the current icon first, so a prop that ends hides the sprite only if its
		// own icon is still shown, and a later prop's icon stays up.
		if(!show)
		{
			switch(type)
			{
				case PropType.吸铁石:
					if(GamePlayingShowGUI.PropSprite.spriteName=="UI_Shop_Item_Citie")
					{
						GamePlayingShowGUI.PropSprite.gameObject.SetActiveRecursively(false);
					}
					break;
				case PropType.沙漏:
					if(GamePlayingShowGUI.PropSprite.spriteName=="UI_Shop_Item_Loudou")
					{
						GamePlayingShowGUI.PropSprite.gameObject.SetActiveRecursively(false);
					}
					break;
				case PropType.保护罩:
					if(GamePlayingShowGUI.PropSprite.spriteName=="UI_Shop_Item_Wudi")
					{
						GamePlayingShowGUI.PropSprite.gameObject.SetActiveRecursively(false);
					}
					break;
				case PropType.火箭:
					if(GamePlayingShowGUI.PropSprite.spriteName=="UI_Shop_Item_Jiasu")
					{
						GamePlayingShowGUI.PropSprite.gameObject.SetActiveRecursively(false);
					}
					break;
			}
		}
		else
		{
			// The sprite is shown for any type, but only the four listed types change its icon.
			// Any other type keeps the previous icon.
			GamePlayingShowGUI.PropSprite.gameObject.SetActiveRecursively(true);
			switch(type)
			{
				case PropType.吸铁石:
					GamePlayingShowGUI.PropSprite.spriteName="UI_Shop_Item_Citie";
					break;
				case PropType.沙漏:
					GamePlayingShowGUI.PropSprite.spriteName="UI_Shop_Item_Loudou";
					break;
				case PropType.保护罩:
					GamePlayingShowGUI.PropSprite.spriteName="UI_Shop_Item_Wudi";
					break;
				case PropType.火箭:
					GamePlayingShowGUI.PropSprite.spriteName="UI_Shop_Item_Jiasu";
					break;
			}
		}
	}
	
	/// <summary>
	/// 增加玩家金币
	/// </summary>
	public void CoinFlys()
	{
		// Creates a new copy of CoinFlyOjbect on each call. Nothing here changes the coin total or
		// destroys the copy.
		Instantiate(CoinFlyOjbect);
	}
	
	//生成角色 根据i值得来的 没用序列化
	public GameObject InstantiatePlayer()
	{
		int id=CurrentPlayerID;
		// Uses the ID saved in PlayerPrefs, which IEGameStart also copies to CurrentPlayerID. The
		// ID indexes AllCharacter directly.
		Player=Instantiate(AllCharacter[GetCurrentPlayerID()]) as GameObject;
		Player.name="Player";
		
		// The gun object is reused across runs, so every spawn rewrites its stats from the saved
		// upgrade grades before Create is called.
		WeaponConfig WConfig=GetCurrentWeaponConfig();
		CurrentInstanceWeapon.GetComponent<Gun>().MaxBulletNum=WConfig.BulletNum;
		CurrentInstanceWeapon.GetComponent<Gun>().FirePower=WConfig.Power;
		CurrentInstanceWeapon.GetComponent<Gun>().ShotTime=WConfig.FireSpeed;
		CurrentInstanceWeapon.GetComponent<Gun>().BulletSpeed=WConfig.BulletSpeed;
		CurrentInstanceWeapon.GetComponent<Gun>().Create();
		Debug.Log("子弹数量"+WConfig.BulletNum);
		Debug.Log("火力"+WConfig.Power);
		Debug.Log("开枪速度"+WConfig.FireSpeed);
		Debug.Log("子弹速度"+WConfig.BulletSpeed);
		
				
		return Player;
	}
	
	public List<int> InitGameStats()//获取游戏统计信息
	{
		// Returns last distance, last coins, best distance and best coins, in that order. Any
		// missing key is created as a one-element zero array so that later reads of element 0
		// succeed.
		List<int> stats=new List<int>();
		//本次路程
		int playerCurDis=0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerLastDistance)){
			playerCurDis=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerLastDistance)[0];
		}else{
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerLastDistance,new int[1]);
		}
		stats.Add(playerCurDis);
		//本次金币
		int playerCurCons=0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerLastCoins)){
			playerCurCons=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerLastCoins)[0];
		}else{
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerLastCoins,new int[1]);
		}
		stats.Add(playerCurCons);
		//历史最佳路程
		int playerBestDis=0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance)){
			playerBestDis=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
		}else{
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance,new int[1]);
		}
		stats.Add(playerBestDis);
		//历史最佳金币
		int playerBestCons=0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerBestCoins)){
			playerBestCons=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerBestCoins)[0];
		}else{
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestCoins,new int[1]);
		}
		stats.Add(playerBestCons);
		return stats;
	}
	
	//统计功能  如果之前玩的分数比现在玩的分数低 就记录 高的那一份  历史最佳路程  历史最佳金币   也记录本次游戏的路程和金币
	//主要功能是统计记录，然后本地存储。
	public void UpdateGameStats(int score,int distance,int coin)//更新游戏统计信息
	{	//本次路程
		
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerLastDistance,new int[]{distance});
		//本地金币
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerLastCoins,new int[]{coin});
		//最佳路程
		int bestDis=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
		if(distance>bestDis)
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance,new int[]{distance});
		//最佳金币
		int bestCon=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerBestCoins)[0];
		if(coin>bestCon)
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestCoins,new int[]{coin});
	}
	
	//暂停游戏背景音乐
	public void BackGroundMusicPause()
	{
		
	}
	//暂停后继续游戏背景音乐
	public void BackGroundMusicContinuePlay()
	{
		
	}
	
	//玩家当前角色的武器
	public int GetCurrentWeaponID()
	{
		// Weapon 0 is used when no carried weapon is saved.
		int id=0;
		if(PlayerPrefs.HasKey(CurCarryOnWeaponKey))
		{
			id=PlayerPrefsX.GetIntArray(CurCarryOnWeaponKey)[0];
		}
		return id;
	}
	
	public void SetCuruentWeaponID(int id)
	{
		PlayerPrefsX.SetIntArray(CurCarryOnWeaponKey,new int[]{id});
	}
	
	//更新武器购买条件 
	public void UpdateWeaponBuyCondition(int distance)
	{
		// The first weapon is always marked buyable. The loop then walks the first six thresholds
		// in order and stops at the first one not reached, so unlocks are contiguous and no flag
		// is ever cleared. For example, thresholds 0, 500, 2000 and a distance of 800 mark weapons
		// 0 and 1 and stop at 2.
		PlayerPrefs.SetString(GameManager.Instance.WeaponsKey[0]+"CanBUY","Canbuy");
		for(int i=0;i<6;++i)
		{
			if(distance>=WeaponBuyCondition[i])
			{
				PlayerPrefs.SetString(GameManager.Instance.WeaponsKey[i]+"CanBUY","Canbuy");
			}
			else
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// 玩家数据表
	/// </summary>
	
	//读取PlayerInfoXML文件，从指定的XML文件中读提取出为List<PlayerInfo>
	public List<PlayerInfo> GetPlayerInfo()
	{
		List<PlayerInfo> listPlayerInfo=new List<PlayerInfo>();
		//xml文件放在Resources下的XML文件夹中
		TextAsset _XmlAsset=new TextAsset ();
		// Each element of XML/PlayersInfo becomes one PlayerInfo, in document order. A missing
		// attribute or bad price throws out of this method, since nothing here catches it.
		_XmlAsset=(TextAsset)Resources.Load("XML/PlayersInfo",typeof(TextAsset));
		XmlDocument xmlDoc=new XmlDocument();
		xmlDoc.XmlResolver=null;
		xmlDoc.LoadXml(_XmlAsset.text);
		foreach (XmlElement xlNode in xmlDoc.DocumentElement){//读取元素列表
			PlayerInfo pf=new PlayerInfo();
			pf.PlayerName=xlNode.Attributes["playername"].Value;
			pf.PlayerPrice=int.Parse(xlNode.Attributes["price"].Value);
			Debug.Log(pf.PlayerName+"||"+pf.PlayerPrice);
			listPlayerInfo.Add(pf);
		}
		return listPlayerInfo;
	}
	
	/// <summary>
	/// 投掷武器属性表
	/// </summary>
	
	//武器table 武器的等级文件从这里读取武器列表    武器等级文件包括（名字  等级   属性时间列表 默认值列表  价格列表）
	//读取Resources中的xml文件，获取武器的配置信息
	public List<Weapon> GetWeaponsConfig(string xml)
	{
		List<Weapon> listWeapon=new List<Weapon>();
		TextAsset _XmlAsset=new TextAsset ();
		// xml names a file under Resources/XML. GetCurrentWeaponConfig passes WeaponConfig
		// followed by the weapon ID.
		_XmlAsset=(TextAsset)Resources.Load("XML/"+xml,typeof(TextAsset));
		XmlDocument xmlDoc=new XmlDocument();
		xmlDoc.XmlResolver=null;
		xmlDoc.LoadXml(_XmlAsset.text);
		foreach (XmlElement xlNode in xmlDoc.DocumentElement){
			Weapon wp=new Weapon();
			wp.Name=xlNode.Attributes["name"].Value;
			wp.Level=int.Parse(xlNode.Attributes["level"].Value);
			// The time, default and price attributes are '|'-separated lists, each cut to Level
			// entries. For example, level 2 with time "1.5|2|3" gives Time {1.5, 2}, and a list
			// shorter than Level throws.
			string[] time=xlNode.Attributes["time"].Value.ToString().Split('|');
			wp.Time=new float[wp.Level];
			for(int i=0;i<wp.Level;++i)
			{
				wp.Time[i]=float.Parse(time[i]);
			}
			string[] def=xlNode.Attributes["default"].Value.ToString().Split('|');
			wp.DefaultValue=new int[wp.Level];
			for(int i=0;i<wp.Level;++i)
			{
				wp.DefaultValue[i]=int.Parse(def[i]);
			}
			string[] pri=xlNode.Attributes["price"].Value.ToString().Split('|');
			wp.Price=new int[wp.Level];
			for(int i=0;i<wp.Level;++i)
			{
				wp.Price[i]=int.Parse(pri[i]);
			}
			listWeapon.Add(wp);
		}
		return listWeapon;
	}
	
	public int GetPropTime(PropType type)
	{
		int time=m_PropManager.GetPropTime(type);
		return time;
	}
	
	public int GetPropCount(int id){
		int count=0;
		// Prop counts sit at an offset of 3 in PropManager.PropKey, so id 0 reads PropKey[3] and
		// id 1 reads PropKey[4]. A missing key counts as 0.
		if(PlayerPrefs.HasKey(m_PropManager.PropKey[id+3])){
			count=PlayerPrefsX.GetIntArray(m_PropManager.PropKey[id+3])[0];
		}
		return count;
	}
	/// <summary>
	/// Reads through GetPropCount and writes back a one-element array.
	/// </summary>
	public void MinusPropCount(int id){
		int count=GetPropCount(id);
		count--;
		PlayerPrefsX.SetIntArray(m_PropManager.PropKey[id+3],new int[]{count});
	}
	public void AddPropCount(int id){
		int count=GetPropCount(id);
		count++;
		PlayerPrefsX.SetIntArray(m_PropManager.PropKey[id+3],new int[]{count});
	}
	
	public int GetCurrentPlayerID()
	{
		int id=0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerSelectedID))
		{
			id=PlayerPrefsX.GetIntArray(GlobalVariables.PlayerSelectedID)[0];
		}
		return id;
	}
	
	//当前武器的属性配置
	public WeaponConfig GetCurrentWeaponConfig()
	{
		WeaponConfig Wconfig=new WeaponConfig();
		int CurWeaponID=GameManager.Instance.GetCurrentWeaponID();
		Debug.Log("weaponID:"+CurWeaponID);
		List<Weapon> listWeaponConfig=GetWeaponsConfig("WeaponConfig"+CurWeaponID);
		List<float> listAttributeValue=new List<float>();
		// The i-th XML element holds the i-th attribute: 0 is bullet count, 1 power, 2 fire speed,
		// 3 bullet speed. Each grade is saved under WeaponsKey[i] plus the weapon ID and defaults
		// to 1. Grade g reads Time[g-1], so grade 3 reads Time[2].
		for(int i=0;i<4;++i)//武器四个属性级别
		{
			int curGrade=0;//当前属性级别
			if(PlayerPrefs.HasKey(GameManager.Instance.WeaponsKey[i]+CurWeaponID))
			{
				curGrade=PlayerPrefsX.GetIntArray(GameManager.Instance.WeaponsKey[i]+CurWeaponID)[0];
			}
			else
			{
				curGrade=1;
			}
			Debug.Log(i+"||||"+curGrade);
			listAttributeValue.Add(listWeaponConfig[i].Time[curGrade-1]);//零级是默认等级
		}
		// Bullet count rounds up, so 4.2 becomes 5.
		Wconfig.BulletNum=Mathf.CeilToInt(listAttributeValue[0]);
		Wconfig.Power=listAttributeValue[1];
		Wconfig.FireSpeed=listAttributeValue[2];
		Wconfig.BulletSpeed=listAttributeValue[3];
		return Wconfig;
	}
	
	//Player  CoinKey    获取当前玩家的金币数量。CoinKey中的0序号就是player 金币数量
	public int GetPlayerTotalCoin()
	{
		int playerCoin=0;
		if(PlayerPrefs.HasKey(PlayerCoinKey))
		{	
			playerCoin=PlayerPrefsX.GetIntArray(PlayerCoinKey)[0];//获取金币
		}
		return playerCoin;
	}

	/// <summary>
	/// Overwrites the whole key. Callers that add or subtract read the total first, as
	/// AddPlayerTotalCoin does.
	/// </summary>
	public void SetPlayerTotalCoin(int coin)
	{	
		/// 控制本地玩家totolCoin数量
		PlayerPrefsX.SetIntArray(PlayerCoinKey,new int[]{coin});//设置金币
	}
	
	//实现将金币加上addCoin
	public void AddPlayerTotalCoin(int addCoin)
	{
		int playerCoin=GetPlayerTotalCoin();
		SetPlayerTotalCoin(playerCoin+addCoin);
	}
	
	/// <summary>
	/// 购案激活游戏加载
	/// </summary>
	
	public void ShowActiveGameGUI()
	{
		// Pauses like GamePause but without its guards or ads. ActiveGame resumes through
		// GameResume.
		Time.timeScale=0f;
		IsPaused=true;
		Player.SetActiveRecursively(false);

		GameAudioManager.GameBGMusicPlay(false);
		GUIManager.ShowGameActive();
	}
	
	public bool IsActiveGame()
	{
		bool isActive=false;
		if(PlayerPrefs.HasKey(GameActiveKey))
		{
			isActive=PlayerPrefsX.GetBoolArray(GameActiveKey)[0];
		}
		return isActive;
	}
	public void ActiveGame()
	{
		// Saves the activation, adds 2600 coins and resumes with the countdown.
		PlayerPrefsX.SetBoolArray(GameActiveKey,new bool[]{true});
		AddPlayerTotalCoin(2600);
		GameResume();
	}
	public int GetPlayerPrefsValue(string barrierNames)
	{
		// Returns element 0 stored under the given name with 44 appended, or 0 when that key is
		// absent.
		if(PlayerPrefs.HasKey(barrierNames+"44"))
			return PlayerPrefsX.GetIntArray(barrierNames+"44")[0];
		return 0;
	}

}

public class Prop{
	public string Name;
	public int[]Time;
	public int[] Price;
	public string[]Info;
}

/// <summary>
/// 游戏武器属性
/// Name 投射武器物名称Time  武器投掷消耗的时间Price  武器投掷价格    DefaultValue  武器默认第一级值
/// </summary>
public class Weapon{
	public string Name;
	/// <summary>
	/// Length of the Time, Price and DefaultValue arrays that GetWeaponsConfig builds.
	/// </summary>
	public int Level;
	public float[]Time;
	public int[] Price;
	public int[] DefaultValue;
}

/// <summary>
/// 角色信息 PlayerName 角色名称 PlayerPrice 角色价格
/// </summary>
public class PlayerInfo{
	public string PlayerName;
	public int PlayerPrice;
}

/// <summary>
/// Built by GetCurrentWeaponConfig from the saved upgrade grades and copied onto the Gun in
/// InstantiatePlayer.
/// </summary>
public class WeaponConfig
{
	public int    BulletNum;
	public float  Power;
	public float  FireSpeed;
	public float  BulletSpeed;
}
