/*
 * Switches between full-screen GUI screens by index into GUIObjects: SetGUIEnable destroys every
 * screen it created before, then instantiates the chosen prefab under GUIParent and tracks it.
 * Each Show method picks an index, records CurrentGUI and sets the music and banner ads for that
 * screen. The shop differs: it is instantiated on top without clearing or tracking, and it
 * remembers the screen it was opened from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameGUIManager : MonoBehaviour 
{
	public GameObject[] GUIObjects;
	public Transform GUIParent;
	
	[SerializeField]
	private GameManager m_GameManager;
	
	[SerializeField]
	private AdsManager m_AdsManager;
	
	[HideInInspector]
	public GameObject CurrentGUI;
	
	private Animation PlayerCameraAni;
	
	private List<GameObject> m_InstanceGUIList = new List<GameObject>();
	
	public Transform ZombieBloodUIParent;
	
	public Camera ZombieBloodCamera;
	
	public GameObject RateObject;
	
	public GameObject NotEnoughCoinTips;
	
	bool isShowingTips;
	
	public GameObject Guide_WaveObj;
	public GameObject Guide_JumpObj;
	public GameObject Guide_DownObj;
	
	// Use this for initialization
	void Start () 
	{
		// The main camera's Animation supplies the StartCamera and ToWeapons clips used below.
		PlayerCameraAni = Camera.mainCamera.GetComponent<Animation>();
		ShowStart();
	}
	
	
	public void ShowStart()
	{
		CurrentGUI = SetGUIEnable(0);
		Debug.Log("显示游戏开始界面");
		// Forces a normal time scale whenever the start screen is shown.
		Time.timeScale = 1;
		PlayerCameraAni["StartCamera"].speed = 1;
		PlayerCameraAni.Play("StartCamera");
		m_GameManager.BackGroundMusicContinuePlay();
		m_AdsManager.ShowBottomADs();
	}
	
	public void ShowWeaponShop()
	{
		CurrentGUI = SetGUIEnable(1);
		
		m_GameManager.BackGroundMusicContinuePlay();
		
		m_AdsManager.ShowBottomADs();
	}
	
	public GameObject ShowPlaying()
	{
		CurrentGUI = SetGUIEnable(2);
		
		m_GameManager.BackGroundMusicPause();
		
		m_AdsManager.CloseBannerAdCs();
		
		return CurrentGUI;
	}
	public void ShowPause()
	{
		CurrentGUI = SetGUIEnable(3);
	}
	
	public void ShowExit()
	{
		CurrentGUI = SetGUIEnable(5);
	}
	
	public void ShowRate()
	{
		CurrentGUI = SetGUIEnable(6);
	}
	
	public GameObject ShowState()
	{
		CurrentGUI = SetGUIEnable(7);
		return CurrentGUI;
	}
	
	public void ShowSetting()
	{
		CurrentGUI = SetGUIEnable(8);
	}
	
	public GameObject ShowSaveMe()
	{
		CurrentGUI = SetGUIEnable(9);
		
		m_AdsManager.ShowBottomADs();
		
		return CurrentGUI;
	}
	
	public GameObject ShowHowToPlay()
	{
		CurrentGUI = SetGUIEnable(10);
		
		return CurrentGUI;
	}
	
	public GameObject ShowAbout()
	{
		CurrentGUI = SetGUIEnable(14);
		
		m_AdsManager.CloseBannerAdCs();
		
		return CurrentGUI;
	}
	
	public GameObject ShowShop(bool enoughMoney)
	{
		// The shop is not added to m_InstanceGUIList, so switching screens does not destroy it.
		GameObject go = Instantiate(GUIObjects[11]) as GameObject;
		go.GetComponent<Shop>().isNotEnoughtMoney = enoughMoney;
		go.name = GUIObjects[11].name;
		go.transform.parent = GUIParent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		go.GetComponent<Shop>().FromOjbect = CurrentGUI;
		
		return go;
	}
	
	public GameObject ShowGameActive()
	{
		CurrentGUI = SetGUIEnable(13);
		return CurrentGUI;
	}
	
	
	
	/// <summary>
	/// 切换到目标GUIID
	/// </summary>
	/// <returns>
	/// The GUI enable.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public GameObject SetGUIEnable(int id)
	{
		DestroyAllGUIs();
		GameObject go = Instantiate(GUIObjects[id]) as GameObject;
		go.name = GUIObjects[id].name;	
		go.transform.parent= GUIParent;
		go.transform.localPosition= Vector3.zero;
		go.transform.localScale= Vector3.one;
		// Tracking the instance lets the next switch destroy it; id must be a valid index into
		// GUIObjects.
		m_InstanceGUIList.Add( go );
		
		return go;
	}
	
	public void DestroyAllGUIs( )
	{
		foreach(GameObject go in m_InstanceGUIList )
		{
			Destroy(go);
		}
		// Destroy is deferred to the end of the frame, so old screens stay visible until then
		// while the list is already empty.
		m_InstanceGUIList = new List<GameObject>();
	}
	
	public void CoinTextShow(int coinValue)
	{
	}
	
	public void ShowGameScore(float score)
	{
		// Score and gold are truncated toward zero, e.g. 12.9 shows as 12.
		m_GameManager.GamePlayingShowGUI.ScoreLabel.text = ((int)score).ToString();
	}
	
	public void ShowGameGold( float gold)
	{
		m_GameManager.GamePlayingShowGUI.GoldLabel.text = ((int)gold).ToString();
	}
	
	private void BackToMainMenu()
	{
		StartCoroutine(IEBackToMainMenu());
	}
	
	IEnumerator IEBackToMainMenu()
	{
		
		// Plays ToWeapons backwards from its end at speed -1, then waits its full length before
		// showing the main menu.
		float time = PlayerCameraAni["ToWeapons"].length;
		
		PlayerCameraAni["ToWeapons"].time = time;
		PlayerCameraAni["ToWeapons"].speed = -1;
		
		PlayerCameraAni.Play("ToWeapons");
		
		yield return new WaitForSeconds(time);
		
		m_GameManager.ShowMainMenu();
	}
	
	public IEnumerator ShowNotEnoughCoinTips( bool enoughCoin  )
	{
		// The flag drops overlapping calls, so the tip shows once for two seconds; callers must
		// run this with StartCoroutine.
		if( !isShowingTips  )
		{
			isShowingTips = true;
			NotEnoughCoinTips.SetActiveRecursively(true);
			yield return new WaitForSeconds(2f);
			NotEnoughCoinTips.SetActiveRecursively(false);
			isShowingTips = false;
		}
	}
}
