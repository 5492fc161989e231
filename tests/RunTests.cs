/*
 * Drives a running game through host commands and checks the endless run: the saved character and
 * weapon at start, metre counting and mileage banners, turns and splits in the road, tilt
 * steering, speed steps, jumping, gliding, dying in the tunnel hall, coins and the magnet. Three
 * helpers support the tests: Piece finds an in-use road piece by name and rough position, RunTo
 * advances time in 0.1 s steps, and Place drops an item ahead of the player. Most tests set
 * Player.m_ProtectedTime to 1000 before running, but the one that expects a death does not.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : HostTest
{
	/// <summary>
	/// Returns the first piece in RoadManager's instanced list with this name, IsUsing set, and x
	/// and z each within 1 unit of the given values, or null if none matches. A parked piece
	/// therefore reads as null, and the split assertions rely on that.
	/// </summary>
	RoadSetting Piece(string name, float x, float z)
	{
		return Object.FindObjectOfType<RoadManager>().RoadsInstancedList.FirstOrDefault(r => r.name == name && r.IsUsing
			&& Mathf.Abs(r.transform.position.x - x) < 1 && Mathf.Abs(r.transform.position.z - z) < 1);
	}

	/// <summary>Runs frames until the player has run the given metres (or died).</summary>
	void RunTo(float metres)
	{
		while (Player.IsAlive() && Player.CurrentMeters < metres) Run("wait 0.1");
	}

	/// <summary>
	/// Clones a prefab loaded from Resources and places it `ahead` units along the player's current
	/// forward. The whole position is assigned, so the item also takes the player's height.
	/// </summary>
	GameObject Place(string item, float ahead)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(item));
		go.transform.position = Player.transform.position + Player.transform.forward * ahead;
		return go;
	}

	[Fact]
	public void StartBuildsSavedCharacterWithWeaponStatsAndCameraFollowsAfterClip()
	{
		// Seeds the prefs before launch: selected player 1, carried weapon 2, and level 3 stored
		// under WeaponsKey[1] + 2. The assertions below expect these to produce the Girl and
		// 3CR_Gun_02 with its level-3 stats.
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerSelectedID, new int[] { 1 });
		PlayerPrefsX.SetIntArray(Gm.CurCarryOnWeaponKey, new int[] { 2 });
		PlayerPrefsX.SetIntArray(Gm.WeaponsKey[1] + 2, new int[] { 3 });
		Run("click \"Main Camera\" ShowWeaponShop", "wait 2", "click \"Main Camera\" GameStart", "wait 1.5");
		Assert.Equal("Playing_Group", Gm.GUIManager.CurrentGUI.name);
		Assert.Equal(CharacterTypes.Girl, Player.CharacterType);
		Gun gun = Gm.CurrentInstanceWeapon.GetComponent<Gun>();
		Assert.StartsWith("3CR_Gun_02", gun.name);
		Assert.Equal(new float[] { 12, 2.3f, 0.5f, 35 }, new float[] { gun.MaxBulletNum, gun.FirePower, gun.ShotTime, gun.BulletSpeed });
		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		// The camera has no target right after the start; it gets the player only after a further
		// 0.6 s.
		Assert.Null(follow.target);
		Run("wait 0.6");
		Assert.Same(Player.transform, follow.target);
	}

	[Fact]
	public void RunCountsMetresShowsBannersChainsParksAndTurnsRoadsAndLeftBranchLeadsOn()
	{
		StartRun();
		Player.m_ProtectedTime = 1000;
		// Taken before running, while the first straight at z 69 is still in use, so the same
		// object can be checked once the player has passed it.
		RoadSetting first = Piece("Land_Street_88", 0, 69);
		RunTo(160);
		// After being passed, the piece is moved to y 2000 rather than destroyed, so the reference
		// stays valid.
		Assert.Equal(2000, first.transform.position.y);
		RunTo(501);
		Assert.Equal("500M", Gm.GamePlayingShowGUI.MileageLabel.text);
		// A forward x of -1 means the player now faces -x, after the left turn before 500 m.
		Assert.Equal(-1, Player.transform.forward.x, 2);	// left turn tile taken
		RunTo(760);
		Assert.Equal(1, Player.transform.forward.z, 2);	// right turn tile taken
		// Between milestones the mileage banner is emptied.
		Assert.Equal("", Gm.GamePlayingShowGUI.MileageLabel.text);
		RunTo(1001);
		Assert.Equal("1000M", Gm.GamePlayingShowGUI.MileageLabel.text);
		// The right branch of the split at z 685 is fetched while it is still in use, so its coin
		// groups can be checked after it is parked.
		RoadSetting right = Piece("Land_Street_88", -296, 685);
		Assert.Contains(right.GetComponentsInChildren<CreateCoins>(), c => c.CoinGroupParent.active);
		RunTo(1100);
		// The split at z 685: the centred player took the left branch; the right one is parked
		// with what was spawned on it.
		Assert.Equal(-1, Player.transform.forward.x, 2);
		Assert.Null(Piece("Land_Street_88", -296, 685));
		Assert.All(right.GetComponentsInChildren<CreateCoins>(), c => Assert.False(c.CoinGroupParent.active));
		// The tunnel piece at x -560 lies further along the left branch, and its presence shows
		// that branch leads on.
		Assert.NotNull(Piece("Land_Tunnel_88", -560, 685));
		RunTo(1400);
		Assert.True(Player.IsAlive());
		Assert.Equal(0, Player.transform.position.y, 1);
		// Below 3000 m the speed is still the starting 14.
		Assert.Equal(14, Gm.PlayerVarManager.MoveSpeed);
	}

	[Fact]
	public void TiltSteersAndTheRightBranchOfASplitLeadsOn()
	{
		StartRun();
		Player.m_ProtectedTime = 1000;
		RunTo(1020);
		float x = Player.transform.position.x;
		// A tilt of -0.5 held for 0.4 s shifts the player by about 3 units. The comparison rounds
		// both values to whole units.
		Run("tilt -0.5", "wait 0.4", "tilt 0");
		Assert.Equal(x + 3, Player.transform.position.x, 0);
		RunTo(1400);
		// Facing +x here means the right branch of the split was taken. The left street at -472 is
		// parked and the tunnel at -208 continues the route.
		Assert.Equal(1, Player.transform.forward.x, 2);
		Assert.Null(Piece("Land_Street_88", -472, 685));
		Assert.NotNull(Piece("Land_Tunnel_88", -208, 685));
		Assert.True(Player.IsAlive());
		Assert.Equal(0, Player.transform.position.y, 1);
	}

	[Fact]
	public void SpeedRisesByOneAtEachThousandPast3000UpTo17()
	{
		StartRun();
		Player.m_ProtectedTime = 1000;
		List<float> speeds = new List<float>();
		foreach (int thousand in new[] { 3000, 4000, 5000, 6000, 7000 })
		{
			// Sets the distance one metre short of each thousand, so 0.2 s of running crosses it.
			// The speeds come out 14 at 3000, then 15, 16 and 17, and stay at 17 at 7000.
			Player.CurrentMeters = thousand - 1;
			Run("wait 0.2");
			speeds.Add(Gm.PlayerVarManager.MoveSpeed);
			Assert.Equal(thousand + "M", Gm.GamePlayingShowGUI.MileageLabel.text);
		}
		Assert.Equal(new float[] { 14, 15, 16, 17, 17 }, speeds);
	}

	[Fact]
	public void SwipeUpJumpsAndLandsSwipeDownGlidesUnderTheTunnelHall()
	{
		StartRun();
		RunTo(100);
		string jump = Run("swipe up");
		Assert.Contains("[audio] JumpAudio: Jump_Boy", jump);
		// Tracks the peak height over 1.5 s. A jump must top out between 1 and 1.3 and end back at
		// 0 in the running state.
		float top = 0;
		for (int i = 0; i < 15; i++)
		{
			Run("wait 0.1");
			top = Mathf.Max(top, Player.transform.position.y);
		}
		Assert.InRange(top, 1, 1.3f);
		Assert.Equal(0, Player.transform.position.y, 1);
		Assert.True(Player.IsRunningState());
		// The death test below makes the same DestroyObjects call on the tunnel piece at z 245, so
		// only the glide separates surviving from dying there.
		Piece("Land_Tunnel_88", 0, 245).GetComponent<Road>().DestroyObjects();
		// The glide starts at 236 m, about 9 m before the piece, and must carry the player past
		// 250 m.
		RunTo(236);
		string glide = Run("swipe down", "wait 1");
		Assert.Contains("[audio] GlideAudio: Glide", glide);
		Assert.True(Player.CurrentMeters > 250);
		Assert.True(Player.IsAlive());
	}

	[Fact]
	public void RunningIntoTheTunnelHallKills()
	{
		StartRun();
		Piece("Land_Tunnel_88", 0, 245).GetComponent<Road>().DestroyObjects();
		RunTo(300);
		Assert.False(Player.IsAlive());
		Assert.InRange(Player.CurrentMeters, 240, 246);
	}

	[Fact]
	public void CoinGroupCountsWithRisingPitchAndTenthBonus()
	{
		StartRun();
		Player.m_ProtectedTime = 1000;
		RunTo(190);
		List<float> pitches = new List<float>();
		// 70 steps of 0.033 s cover about 2.3 s. A pitch is recorded only when it differs from the
		// last one, so the list holds each change once.
		for (int i = 0; i < 70; i++)
		{
			Run("wait 0.033");
			float p = Gm.GameAudioManager.HitGoldAudio.pitch;
			if (pitches.Count == 0 || pitches[pitches.Count - 1] != p) pitches.Add(p);
			if (i == 0) Assert.Equal(0, Player.CurrentCoins);
		}
		// Rounding to two decimals absorbs float drift. Successive coins raise the pitch by 0.15:
		// 1, 1.15, 1.3.
		Assert.Equal(new float[] { 1, 1.15f, 1.3f }, pitches.Take(3).Select(p => (float)System.Math.Round(p, 2)));
		Assert.Equal(11, Player.CurrentCoins);
		string shown = Run("show");
		Assert.Contains("11 coins", shown);
		Assert.Contains("AddCoinText: +1", shown);
		Assert.Contains("Gold: 11", shown);
	}

	[Fact]
	public void BigCoinAndCoinBagCountAndAMagnetPullsCoinsFromAnotherLane()
	{
		StartRun();
		Player.m_ProtectedTime = 1000;
		RunTo(100);
		// A big coin and a coin bag placed 4 units ahead are each picked up, and each adds one
		// coin.
		Place("Items/Item_BigCoin", 4);
		Assert.Contains("[audio] HitPropAudio: Prop", Run("wait 0.5"));
		Place("Items/Item_Qiandai", 4);
		Run("wait 0.5");
		Assert.Equal(2, Player.CurrentCoins);
		RunTo(180);
		Place("Items/Item_Citie", 4);
		// The magnet is taken first, and then the tilt moves the player into another lane, x 3 to
		// 4.5. The 11 coins of the group at z 245 still arrive there.
		Run("wait 0.5", "tilt -0.5", "wait 0.5", "tilt 0");
		Assert.True(Player.IsInMagnetTime());
		Assert.InRange(Player.transform.position.x, 3, 4.5f);
		RunTo(240);
		Assert.Equal(2 + 11, Player.CurrentCoins);
		// The pulled group reused while the magnet lasts: its coins wait in their slots, far behind.
		CreateCoins pulled = Piece("Land_Tunnel_88", 0, 245).GetComponentsInChildren<CreateCoins>()[0];
		// Calls CreateObject until the group comes back active. The loop does not end while it
		// stays inactive.
		do pulled.CreateObject(); while (!pulled.CoinGroupParent.active);
		Transform coin = pulled.CoinGroupParent.GetComponentsInChildren<Coin>()[0].transform;
		Vector3 slot = coin.position;
		Run("wait 0.1");
		Assert.True(Player.IsInMagnetTime());
		// During the magnet time a freshly created coin stays in its slot: after 0.1 s it has not
		// moved.
		Assert.Equal(0, (slot - coin.position).magnitude, 2);
	}
}
