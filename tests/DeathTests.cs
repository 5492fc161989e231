/*
 * Exercises the death flow through host commands: the runner is tilted off the road until it dies,
 * then each test drives the save-me offer, the result screen, mystery boxes or the shop by
 * clicking named buttons and reading the printed screen text. Every test starts from the fresh
 * game that HostTest builds. Run returns only what its own commands printed, so each assertion
 * sees one step's output. PauseTests uses the same helpers for pausing, the how-to-play screen and
 * backgrounding.
 */
using UnityEngine;
using Xunit;

public class DeathTests : HostTest
{
	/// <summary>
	/// The quotes keep the two-word object name together as one argument of the click command.
	/// </summary>
	const string Cam = "click \"Main Camera\" ";

	/// <summary>Into a run, then tilted off the road to fall; waits for the save-me offer.</summary>
	string RunAndFall()
	{
		StartRun();
		return Fall();
	}

	string Fall()
	{
		// Full tilt for 4 s takes the runner off the road. Tilt is set back to 0 so that a revived
		// runner goes straight. The outputs of both Run calls are joined so that callers can check
		// the save-me text, such as SavePrice.
		string shown = Run("tilt 1", "wait 4", "tilt 0");
		Assert.False(Player.IsAlive());
		return shown + Run("wait 2", "show");
	}

	/// <summary>
	/// Reads element 0 of the int array saved under key.
	/// </summary>
	static int Saved(string key) { return PlayerPrefsX.GetIntArray(key)[0]; }

	[Fact]
	public void DeathOffersRevivalForCoinsThenResultAndRunAgain()
	{
		// Revival prices in order of use: the first fall asks 250 and the second 2500.
		Gm.ReAliveCoins = new int[] { 250, 2500, 3000 };
		Assert.Contains("SavePrice: 250", RunAndFall());
		// Paying takes 250 from the 1000 that a fresh launch starts with, leaving 750. The runner
		// stays dead through the countdown: Count shows 1 after 2.3 s and the runner is alive
		// after 3.1 s.
		string shown = Run(Cam + "SaveMeAction", "show");
		Assert.Contains("Count: 3", shown);
		Assert.Equal(750, Gm.GetPlayerTotalCoin());
		Assert.False(Player.IsAlive());
		Assert.Contains("Count: 1", Run("wait 2.3", "show"));
		Run("wait 0.8");
		Assert.True(Player.IsAlive());
		float metres = Player.CurrentMeters;
		Run("wait 1");
		Assert.True(Player.CurrentMeters > metres);

		Assert.Contains("SavePrice: 2500", Fall());
		// Declining the second offer goes to the result screen, which shows the distance cut to
		// whole metres.
		shown = Run("click SaveMe_Group CancelSave", "show");
		Assert.Contains("screen: Result_Group", shown);
		Assert.Contains("Distance: " + (int)Player.CurrentMeters + "M", shown);

		// After RunAgain the same gun object is expected back, placed under the new player's root.
		GameObject gun = Gm.CurrentInstanceWeapon;
		Run(Cam + "RunAgain", "wait 3");
		Assert.True(gun != null);
		Assert.Same(gun, Gm.CurrentInstanceWeapon);
		Assert.Same(Gm.Player.transform, gun.transform.root);
		Assert.Contains("player: ", Run("show"));
		Assert.True(Player.IsAlive());
		Assert.True(Player.CurrentMeters > 20);
	}

	[Fact]
	public void TooFewCoinsForRevivalOpenShopWithTipAndKeepThePlayerDead()
	{
		StartRun();
		// 299 coins, too few by the test's name. The test expects the shop with a tip, an
		// unchanged total and no countdown even after 4 s. ShopBack then returns to the save-me
		// screen.
		Gm.SetPlayerTotalCoin(299);
		Fall();
		string shown = Run(Cam + "SaveMeAction", "show");
		Assert.Contains("screen: Shop_Group", shown);
		Assert.Contains("Tip:", shown);
		Assert.Equal(ShowShopType.NotMoneyToShop, GlobalVariables.GameShowShopType);
		Assert.Equal(299, Gm.GetPlayerTotalCoin());
		shown = Run("wait 4", "show");
		Assert.False(Player.IsAlive());
		Assert.DoesNotContain("Count:", shown);
		Assert.Contains("screen: SaveMe_Group", Run("click Shop_Group ShopBack", "show"));
	}

	[Fact]
	public void DecliningWithBoxesOpensEachBoxThenTheResult()
	{
		StartRun();
		// With two boxes, each close opens the next box and adds one prop to slot 0 or 1. The
		// result screen comes only after the second box.
		Player.CollectBoxNum = 2;
		Fall();
		string shown = Run("click SaveMe_Group CancelSave", "show");
		Assert.Contains("mystery box: ", shown);
		Assert.DoesNotContain("Result_Group", shown);
		Assert.Equal(1, Gm.GetPropCount(0) + Gm.GetPropCount(1));
		shown = Run("click MysteryBox CloseMysteryBox", "show");
		Assert.Contains("mystery box: ", shown);
		Assert.Equal(2, Gm.GetPropCount(0) + Gm.GetPropCount(1));
		shown = Run("click MysteryBox CloseMysteryBox", "show");
		Assert.DoesNotContain("mystery box: ", shown);
		Assert.Contains("screen: Result_Group", shown);
		Assert.Equal(2, Gm.GetPropCount(0) + Gm.GetPropCount(1));
	}

	[Fact]
	public void ResultSavesStatsAddsCoinsAndUnlocksWeaponsByDistance()
	{
		StartRun();
		// The 1200 to 1260 range allows for the metres run during Fall. The coin total is 1000
		// plus 40, which gives 1040.
		Player.CurrentMeters = 1200;
		Player.CurrentCoins = 40;
		Fall();
		Run("click SaveMe_Group CancelSave");
		int distance = Saved(GlobalVariables.PlayerLastDistance);
		Assert.InRange(distance, 1200, 1260);
		Assert.Equal(distance, Saved(GlobalVariables.PlayerFarthestDistance));
		Assert.Equal(40, Saved(GlobalVariables.PlayerLastCoins));
		Assert.Equal(40, Saved(GlobalVariables.PlayerBestCoins));
		Assert.Equal(1040, Gm.GetPlayerTotalCoin());
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal(i < 3 ? "Canbuy" : "", PlayerPrefs.GetString(Gm.WeaponsKey[i] + "CanBUY"));
		}

		// A shorter, poorer second run replaces the last values but not the best.
		Run(Cam + "RunAgain", "wait 2.5");
		Player.CurrentCoins = 5;
		Fall();
		Run("click SaveMe_Group CancelSave");
		Assert.True(Saved(GlobalVariables.PlayerLastDistance) < 200);
		Assert.Equal(distance, Saved(GlobalVariables.PlayerFarthestDistance));
		Assert.Equal(5, Saved(GlobalVariables.PlayerLastCoins));
		Assert.Equal(40, Saved(GlobalVariables.PlayerBestCoins));
		Assert.Equal(1045, Gm.GetPlayerTotalCoin());
		Assert.Equal("", PlayerPrefs.GetString(Gm.WeaponsKey[3] + "CanBUY"));
	}

	[Fact]
	public void ResultLeadsToShopWithItsCameraHiddenAndToWeapons()
	{
		RunAndFall();
		Run("click SaveMe_Group CancelSave");
		// The result camera is shown on the result screen, hidden in both shops and shown again
		// after ShopBack. Going to the weapon shop also leaves Gm.Player null.
		Assert.True(Gm.GameResultPlayerCamera.activeSelf);
		string shown = Run(Cam + "ShowResultToShop", "show");
		Assert.Contains("screen: Shop_Group", shown);
		Assert.False(Gm.GameResultPlayerCamera.activeSelf);
		shown = Run("click Shop_Group ShopBack", "show");
		Assert.DoesNotContain("Shop_Group", shown);
		Assert.Contains("screen: Result_Group", shown);
		Assert.True(Gm.GameResultPlayerCamera.activeSelf);

		shown = Run(Cam + "ShowGamrResultToWeaPonAndPlayer", "show");
		Assert.Contains("screen: WeaponShop_Group", shown);
		Assert.DoesNotContain("Result_Group", shown);
		Assert.False(Gm.GameResultPlayerCamera.activeSelf);
		Assert.True(Gm.Player == null);
	}
}

public class PauseTests : HostTest
{
	const string Cam = "click \"Main Camera\" ";

	[Fact]
	public void PauseStopsTimeAndPlayerThenResumeCountsDownAndRunGoesOn()
	{
		StartRun();
		string shown = Run(Cam + "GamePause", "show");
		Assert.Contains("ShowAd(gamegift)", shown);
		Assert.Contains("screen: Pause_Group", shown);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Gm.IsPaused);
		Assert.False(Gm.Player.activeSelf);
		float metres = Player.CurrentMeters;
		Run("wait 2");
		Assert.Equal(metres, Player.CurrentMeters);

		Player.CurrentCoins = 7;
		// Resume sets the scale back to 1, but the metres still hold through the 3 s countdown.
		// The game unpauses only after 3.1 s, and one more second then adds over 10 metres.
		shown = Run(Cam + "GameResume", "show");
		Assert.Contains("Count: 3", shown);
		Assert.Contains("Gold: 7", shown);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Count: 1", Run("wait 2.3", "show"));
		Assert.Equal(metres, Player.CurrentMeters);
		Run("wait 0.8");
		Assert.False(Gm.IsPaused);
		Assert.True(Gm.Player.activeSelf);
		Run("wait 1");
		Assert.True(Player.CurrentMeters > metres + 10);
	}

	[Fact]
	public void HowToPlayFromPauseReturnsToPauseAndFromMenuToMenu()
	{
		StartRun();
		Run(Cam + "GamePause");
		Assert.Contains("screen: HowToPlay_Group", Run(Cam + "ShowHowToPlay", "show"));
		Assert.True(GlobalVariables.IsPauseToHowToPlay);
		string shown = Run(Cam + "HowToPlayBack", "show");
		Assert.Contains("screen: Pause_Group", shown);
		Assert.DoesNotContain("gamegift", shown);
		Assert.True(Gm.IsPaused);
		Assert.False(GlobalVariables.IsPauseToHowToPlay);

		Run(Cam + "ShowMainMenu");
		Assert.False(GlobalVariables.IsPauseToHowToPlay);
		Run(Cam + "ShowHowToPlay");
		Assert.Contains("screen: Start_Group", Run(Cam + "HowToPlayBack", "show"));
	}

	[Fact]
	public void BackgroundingPausesOnlyARunningGame()
	{
		// Backgrounding on the start screen changes nothing; during a run it pauses the game and
		// prints "paused".
		Assert.Contains("screen: Start_Group", Run("background", "show"));
		Assert.False(Gm.IsPaused);
		StartRun();
		string shown = Run("background", "show");
		Assert.Contains("screen: Pause_Group", shown);
		Assert.Contains("paused", shown);
		Assert.Equal(0f, Time.timeScale);
	}
}
