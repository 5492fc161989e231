// Jobs 11-15: the menu screens, the prop shop, the weapon and character shop, the activation
// screen and the ads, driven through the host's commands.
using System.IO;
using Host;
using UnityEngine;
using Xunit;

public class ScreenTests : HostTest
{
	/// <summary>
	/// Prefix that sends a command to the Main Camera object; the method name is appended.
	/// </summary>
	const string Cam = "click \"Main Camera\" ";

	string Screen { get { return Gm.GUIManager.CurrentGUI.name; } }

	/// <summary>
	/// Reads a saved int array. The tests check element 0 as the stored level or count.
	/// </summary>
	int[] Saved(string key) { return PlayerPrefsX.GetIntArray(key); }

	[Fact]
	public void MenuScreensOpenShowTheirAdsSettingsStatsSoundAndExitQuits()
	{
		// Two runs are recorded. Last distance and coins come from the second (300, 12); farthest
		// distance and most coins come from the first (700, 42).
		Gm.UpdateGameStats(0, 700, 42);
		Gm.UpdateGameStats(0, 300, 12);
		Run("wait 0.2", Cam + "ShowHowToPlay");
		Assert.Equal("HowToPlay_Group", Screen);
		Run(Cam + "HowToPlayBack");
		Assert.Equal("Start_Group", Screen);
		Assert.Contains("ShowAd(gamedetail)", Run(Cam + "ShowRate"));
		Assert.Equal("Rate_Group", Screen);
		Assert.Contains("ShowAd(gamedefault)", Run(Cam + "MoreGames"));
		string stats = Run(Cam + "ShowState", "show");
		Assert.Contains("LastDistance: 300\n  LastCoins: 12\n  FarthestDistance: 700\n  MostCoins: 42", stats);
		Assert.Contains("CloseBannerAd()", Run(Cam + "ShowAbout"));
		Assert.Equal("About_Group", Screen);
		// Returning to the main menu shows banner ad 7 again after About closed it.
		Assert.Contains("ShowBannerAd(7)", Run(Cam + "ShowMainMenu"));

		Run(Cam + "ShowSetting", "slide BGAudioSlider 0.3", "click Setting_Group BGAudioVomumeSetting",
			"slide EffectAudioSlider 0.4", "click Setting_Group EffectAudioVomumeSetting",
			"slide SensitivitySlider 0.8", "click Setting_Group SensitivitySetting");
		GameAudioControler audio = Gm.GameAudioManager;
		// The background slider sets both GUI and game music, and the effect slider sets the jump
		// and gun sounds. A sensitivity slider at 0.8 gives a SensitivityValue of 1.3.
		Assert.Equal(0.3f, audio.GUIMusic.volume);
		Assert.Equal(0.3f, audio.GameMusic.volume);
		Assert.Equal(0.4f, audio.JumpAudio.volume);
		Assert.Equal(0.4f, audio.Audio_Gun.volume);
		Assert.Equal(1.3f, GlobalVariables.SensitivityValue, 4);

		// A fresh start screen ignores the toggle for its first 3 frames.
		Run(Cam + "ShowMainMenu", "check SoundCheck on", "click Start_Group SoundControl");
		// The click lands within the first 3 frames, so the checked toggle is ignored and sound
		// stays on.
		Assert.True(audio.isSoundOn);
		// After 0.2 s the same click with the toggle checked turns sound off. It also stops the
		// GUI music and sets NGUITools.soundVolume to 0.
		Run("wait 0.2", "click Start_Group SoundControl");
		Assert.False(audio.isSoundOn);
		Assert.False(audio.GUIMusic.isPlaying);
		Assert.Equal(0f, NGUITools.soundVolume);
		Run("check SoundCheck off", "click Start_Group SoundControl");
		Assert.True(audio.isSoundOn);
		Assert.True(audio.GUIMusic.isPlaying);

		Assert.Contains("ShowAd(gameexit)", Run(Cam + "ShowGameExit"));
		Assert.Equal("Exit_Group", Screen);
		string quit = Run(Cam + "GameExit");
		// The ads are destroyed before the quit appears in the output, and once quit the game
		// refuses further commands.
		Assert.Contains("DestroyAds()\n[app] quit", quit);
		Assert.True(Engine.QuitRequested);
		Assert.False(Game.Execute("wait 1"));
	}

	[Fact]
	public void SettingsAreSavedAndShownAgainOnTheNextLaunch()
	{
		// Gets a unique temp path and deletes the file, so the first launch starts with nothing
		// saved at that path.
		string file = Path.GetTempFileName();
		File.Delete(file);
		try
		{
			Game = Driver.StartGame(file);
			Run("wait 0.2", Cam + "ShowSetting", "slide BGAudioSlider 0.3", "click Setting_Group BGAudioVomumeSetting",
				"slide EffectAudioSlider 0.4", "click Setting_Group EffectAudioVomumeSetting",
				"slide SensitivitySlider 0.8", "click Setting_Group SensitivitySetting");
			// The static sensitivity is reset before relaunching, so a value of 1.3 afterwards can
			// only come from the saved file.
			GlobalVariables.SensitivityValue = 1;
			Game = Driver.StartGame(file);
			Assert.Equal(0.3f, Gm.GameAudioManager.GUIMusic.volume);
			Assert.Equal(0.3f, Gm.GameAudioManager.GameMusic.volume);
			Assert.Equal(1.3f, GlobalVariables.SensitivityValue, 4);
			Assert.Equal(0.4f, Gm.GameAudioManager.JumpAudio.volume);
			Run("wait 0.2", Cam + "ShowSetting");
			GameSetting setting = GameObject.Find("Setting_Group").GetComponent<GameSetting>();
			// The setting screen's sliders are also restored from the file, not only the audio
			// volumes.
			Assert.Equal(0.3f, setting.BGAudioControlSlider.sliderValue);
			Assert.Equal(0.4f, setting.EffectAudioControlSlider.sliderValue);
			Assert.Equal(0.8f, setting.SensitivityControlSlider.sliderValue, 4);
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void PropShopLevelsUpToMaxSellsCountedPropsAndTheMysteryBoxAndGoesBack()
	{
		Gm.SetPlayerTotalCoin(20000);
		Run("wait 0.2", Cam + "ShowShop", "wait 0.1");
		PropManager pm = Gm.m_PropManager;
		GameObject from = GameObject.Find("Start_Group");
		// While the shop is open the start screen is pushed to z 1500; it returns to zero after
		// ShopBack.
		Assert.Equal(1500f, from.transform.localPosition.z);
		Assert.Equal("300", pm.PropPriceText[1].text);
		// Price shown after each level bought. The levels cost 300 + 600 + 1200 + 2400 + 4800 =
		// 9300, leaving 10700 of 20000, and each level moves the slider by 0.2.
		string[] prices = { "600", "1200", "2400", "4800", "MAX" };
		for (int level = 1; level <= 5; level++)
		{
			Run("click PropManager BuyProp 1");
			Assert.Equal(prices[level - 1], pm.PropPriceText[1].text);
			Assert.Equal(level, Saved("PropCoinBag")[0]);
			Assert.Equal(0.2f * level, pm.PropSlider[1].sliderValue, 4);
		}
		// Info text shown for the coin bag at max level.
		Assert.Equal("金币包持续30 秒", pm.PropInfoText[1].text);
		Assert.Equal(20000 - 9300, Gm.GetPlayerTotalCoin());
		// Buying at MAX takes no coins.
		Run("click PropManager BuyProp 1");
		Assert.Equal(10700, Gm.GetPlayerTotalCoin());

		// The counted prop costs 500 (10700 to 10200), and its count of 1 is both saved and shown
		// in PropCount[0].
		Run("click PropManager BuyProp 3");
		Assert.Equal(1, Saved("PropTimeFunnel")[0]);
		Assert.Equal("1", pm.PropCount[0].text);
		Assert.Equal(10200, Gm.GetPlayerTotalCoin());

		// The mystery box costs 250 and grants two props in total across counts 0 and 1.
		Run("click PropManager BuyProp 2");
		Assert.Equal(9950, Gm.GetPlayerTotalCoin());
		Assert.Equal("9950", pm.CoinText.text);
		Assert.True(Gm.MysteryBoxControler.MysteryBoxPanel.activeInHierarchy);
		Assert.Equal(2, Gm.GetPropCount(0) + Gm.GetPropCount(1));
		Run("click MysteryBox CloseMysteryBox", "click Shop_Group ShopBack");
		Assert.Null(GameObject.Find("Shop_Group"));
		Assert.Equal(Vector3.zero, from.transform.localPosition);
		Assert.Equal("Start_Group", Screen);
	}

	[Fact]
	public void ShortOfCoinsNoPropIsGrantedAndTheTipShows()
	{
		Gm.SetPlayerTotalCoin(100);
		Run("wait 0.2", Cam + "ShowShop", "wait 0.1");
		// Each refused purchase shows the tip, which hides itself within 2.1 s, and the next id is
		// tried only after that.
		foreach (int id in new[] { 0, 3, 2 })
		{
			Run("click PropManager BuyProp " + id);
			Assert.True(Gm.GUIManager.NotEnoughCoinTips.activeSelf);
			Run("wait 2.1");
			Assert.False(Gm.GUIManager.NotEnoughCoinTips.activeSelf);
		}
		Assert.False(PlayerPrefs.HasKey("PropMagnet"));
		Assert.Equal(0, Gm.GetPropCount(0) + Gm.GetPropCount(1));
		Assert.False(Gm.MysteryBoxControler.MysteryBoxPanel.activeSelf);
		Assert.Equal(100, Gm.GetPlayerTotalCoin());
	}

	[Fact]
	public void WeaponAndCharacterShopBuysUpgradesCarriesAndTheNextRunUsesThem()
	{
		Gm.SetPlayerTotalCoin(2000);
		// With 1200 as the buy condition, weapon 3 shows its 2000M requirement in red while
		// weapons 1 and 2 show coin prices.
		Gm.UpdateWeaponBuyCondition(1200);
		Run("wait 0.2", Cam + "ShowWeaponShop", "wait 1.5");
		WeaponAndPlayer shop = GameObject.Find("WeaponShop_Group").GetComponent<WeaponAndPlayer>();
		Assert.Equal("[E0CDCD]500", shop.WeaponPriceLabel[1].text);
		Assert.Equal("[E0CDCD]1000", shop.WeaponPriceLabel[2].text);
		Assert.Equal("[F90506]2000M", shop.WeaponPriceLabel[3].text);
		Run("click WeaponShop_Group ShowWeaponProperty 1");
		Assert.True(shop.Button_WeaponBuy.activeSelf);
		Run("click WeaponShop_Group WeaponBuy");
		Assert.Equal(1500, Gm.GetPlayerTotalCoin());
		// Once the weapon is bought its price label is emptied and its first upgrade costs 150,
		// taking the weapon to level 2.
		Assert.Equal("", shop.WeaponPriceLabel[1].text);
		Assert.Equal("150", shop.WeaponUpgradePriceLabel[0].text);
		Run("click WeaponShop_Group WeaponUpgrade 0");
		Assert.Equal(2, Saved("Weapon01")[0]);
		Assert.Equal(1350, Gm.GetPlayerTotalCoin());
		// A click on SetWeaponFullLevle from the UI is refused, so MAX appears only after the
		// direct SendMessage below.
		Assert.Contains("refused: SetWeaponFullLevle", Run("click WeaponShop_Group SetWeaponFullLevle"));
		Assert.NotEqual("MAX", shop.WeaponUpgradePriceLabel[3].text);
		shop.gameObject.SendMessage("SetWeaponFullLevle"); // the billing service's grant; only test code sends it
		Run("click WeaponShop_Group WeaponCarry");
		Assert.Equal("MAX", shop.WeaponUpgradePriceLabel[3].text);
		Assert.Equal(1, Gm.GetCurrentWeaponID());

		Run("click WeaponShop_Group WeaponView", "wait 1.2");
		Assert.True(shop.PlayerSelectGroup.activeSelf);
		Assert.False(shop.WeaponsGroup.activeSelf);
		Run("click WeaponShop_Group PrePlayer");
		Assert.Equal("Uncle", shop.PlayerNameLabel.text);
		Run("click WeaponShop_Group NextPlayer", "click WeaponShop_Group NextPlayer");
		// PrePlayer shows Uncle, and two NextPlayer clicks reach a character whose label shows
		// 800. Buying it takes 800 coins, 1350 to 550.
		Assert.Equal("800元", shop.PlayerPriceLabel.text);
		Run("click WeaponShop_Group BuyPlayer");
		Assert.Equal(550, Gm.GetPlayerTotalCoin());
		Assert.True(shop.Button_CarryOnPlayer.activeSelf);
		Run("click WeaponShop_Group CarryOnPlayer", "wait 1.2");
		Assert.True(shop.WeaponsGroup.activeSelf);
		Run(Cam + "BackToMainMenu", "wait 1.2");
		Assert.Equal("Start_Group", Screen);

		StartRun();
		Assert.Equal(CharacterTypes.Girl, Player.CharacterType);
		Gun gun = Gm.CurrentInstanceWeapon.GetComponent<Gun>();
		Assert.Equal("3CR_Gun_01(Clone)", gun.name);
		// The next run carries weapon 1 at full level: 20 bullets, power 3.2, shot time 0.35.
		Assert.Equal(20, gun.MaxBulletNum);
		Assert.Equal(3.2f, gun.FirePower);
		Assert.Equal(0.35f, gun.ShotTime);
	}

	[Fact]
	public void CharacterForMoneyReachesBillingAndUpgradeShortOfCoinsOpensTheShop()
	{
		Gm.SetPlayerTotalCoin(50);
		Run("wait 0.2", Cam + "ShowWeaponShop", "wait 1.5", "click WeaponShop_Group WeaponView", "wait 1.2",
			"click WeaponShop_Group PrePlayer");
		// Neither the money purchase, which billing reports as not paid, nor the success click,
		// which is refused, nor a coin purchase with 50 coins sets the bought key.
		string o = Run("click WeaponShop_Group BuyPlayerByMoney", "click WeaponShop_Group BuyPlayerSuccess",
			"click WeaponShop_Group BuyPlayer");
		Assert.Contains("[billing] BuyManPlayer: not paid", o);
		Assert.Contains("refused: BuyPlayerSuccess", o);
		Assert.False(PlayerPrefs.HasKey("PlayerBuyBought2"));
		Run("click WeaponShop_Group CarryOnPlayer", "wait 1.2");
		Assert.Equal(2, Gm.GetCurrentPlayerID());

		// An upgrade short of coins leaves Weapon10 at level 1 and its coins at 50, sets the
		// show-shop type to NotMoneyToShop, and opens the prop shop.
		Run("click WeaponShop_Group ShowWeaponProperty 0", "click WeaponShop_Group WeaponUpgrade 1", "wait 0.1");
		Assert.Equal(1, Saved("Weapon10")[0]);
		Assert.Equal(ShowShopType.NotMoneyToShop, GlobalVariables.GameShowShopType);
		Assert.NotNull(GameObject.Find("Shop_Group"));
		Assert.Equal(50, Gm.GetPlayerTotalCoin());
	}

	[Fact]
	public void ActivationScreenOpensAndActivationStaysLocked()
	{
		StartRun();
		Run(Cam + "ShowActiveGameGUI");
		Assert.Equal("ActiveGame_Group", Screen);
		// The activation screen pauses the game.
		Assert.True(Gm.IsPaused);
		string o = Run("click PaymentManager BuyActiveGame", Cam + "ActiveGame", "wait 1");
		Assert.Contains("[billing] BuyActiveGame: not paid", o);
		Assert.Contains("refused: ActiveGame", o);
		Assert.False(Gm.IsActiveGame());
		// Nothing is granted, and the coins stay at 1000.
		Assert.Equal(1000, Gm.GetPlayerTotalCoin());
		Assert.Equal("ActiveGame_Group", Screen);
	}

	[Fact]
	public void BillingGrantOfActivationWouldUnlockAddCoinsAndResume()
	{
		StartRun();
		Run(Cam + "ShowActiveGameGUI");
		Gm.ActiveGame(); // what the billing service's callback does; only test code sends it
		Assert.True(Gm.IsActiveGame());
		// Activation adds 2600 to the 1000 coins. After 4 s play resumes on the playing screen.
		Assert.Equal(3600, Gm.GetPlayerTotalCoin());
		Run("wait 4");
		Assert.Equal("Playing_Group", Screen);
		Assert.False(Gm.IsPaused);
	}

	[Fact]
	public void AdsReachThePluginAndTheAdTestSceneQuitsOnEscape()
	{
		// Output already holds the launch, which shows the start ad and banner 7.
		string launch = Output.ToString();
		Assert.Contains("ShowAd(gamestart)", launch);
		Assert.Contains("ShowBannerAd(7)", launch);
		// Starting a run closes the banner, and pausing shows the gift ad and banner 7 again.
		Assert.Contains("CloseBannerAd()", StartRun());
		string pause = Run(Cam + "GamePause");
		Assert.Contains("ShowAd(gamegift)", pause);
		Assert.Contains("ShowBannerAd(7)", pause);

		Game = Driver.StartAdTest(null);
		string o = Run("gui Show game start ad", "gui Show game pause ad", "gui Show game exit ad",
			"gui Show game gift", "gui Show default", "gui Show banner ad");
		foreach (string point in new[] { "gamestart", "gamepause", "gameexit", "gamegift", "gamedefault" })
		{
			Assert.Contains("ShowAd(" + point + ")", o);
		}
		// The ad test scene shows its banner at 6. Escape destroys the ads before quitting.
		Assert.Contains("ShowBannerAd(6)", o);
		Assert.Contains("DestroyAds()\n[app] quit", Run("key escape"));
		Assert.True(Engine.QuitRequested);
	}
}
