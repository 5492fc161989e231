// Jobs 6-8: barriers and guides, the gun against zombies, props in a run.
using System.Reflection;
using UnityEngine;
using Xunit;

public class HazardTests : HostTest
{
	/// <summary>Places a prefab on the road at (x, 0, player z + ahead).</summary>
	GameObject Place(string path, float x, float ahead)
	{
		// Loads the prefab through Resources and casts it. The z position is measured from the
		// player's position at the time of the call.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));
		go.transform.position = new Vector3(x, 0, Player.transform.position.z + ahead);
		return go;
	}

	static T Field<T>(object target, string name)
	{
		// GetField returns null for an unknown name, so a misspelt field fails here with a
		// NullReferenceException.
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	[Fact]
	public void SpawnedBarrierShowsItsGuideAndItsFrontKills()
	{
		StartRun();
		// With the seed set to 1 by HostTest, an oil box carrying a guide stands at x 0 after this
		// wait. Three more seconds of running hit its front, kill the runner, hide the guide and
		// leave its saved value at 0.
		Run("wait 11.8667");
		GameObject oilBox = GameObject.Find("Barrier_OilBox(Clone)");
		Assert.NotNull(oilBox.GetComponent<NewPlayerGuide>());
		Assert.Equal(0f, oilBox.transform.position.x);
		Assert.True(Gm.GUIManager.Guide_WaveObj.active);
		string said = Run("wait 3", "show");
		Assert.Contains("撞上Barrier的前面了", said);
		Assert.Contains("[audio] DeadAudio: Dead_Boy", said);
		Assert.Contains("screen: SaveMe_Group", said);
		Assert.False(Gm.GUIManager.Guide_WaveObj.active);
		Assert.Equal(0, Gm.GetPlayerPrefsValue("Barrier_OilBox"));
	}

	[Fact]
	public void PassedGuideIsMarkedSeenAndNotShownAgain()
	{
		StartRun();
		// A 0.3333 s tilt at 0.5 moves the runner beside the box, so it passes. The guide's saved
		// value becomes 1, and a second guide placed ahead stays hidden.
		Run("wait 9.8667", "tilt 0.5", "wait 0.3333", "tilt 0", "wait 1");
		Assert.True(Gm.GUIManager.Guide_WaveObj.active);
		Run("wait 2");
		Assert.True(Player.IsAlive());
		Assert.False(Gm.GUIManager.Guide_WaveObj.active);
		Assert.Equal(1, Gm.GetPlayerPrefsValue("Barrier_OilBox"));
		// Another oil box with a guide, still ahead: the guide stays hidden.
		NewPlayerGuide guide = Place("Barriers/Barrier_OilBox", 0f, 12f).AddComponent<NewPlayerGuide>();
		guide.BarrierNames = "Barrier_OilBox";
		Run("wait 0.5");
		Assert.False(Gm.GUIManager.Guide_WaveObj.active);
	}

	[Fact]
	public void SideHitStumblesBringsMonsterBackAndSecondStumbleKills()
	{
		StartRun();
		Run("wait 10");
		Assert.False(Gm.MonsterObj.active);
		// A first side hit only stumbles the runner. It shows the monster and sets the camera
		// shake. A second side hit, on the other side, kills.
		Place("Barriers/Barrier_TrackCar", 2f, 10f);
		string said = Run("wait 1");
		Assert.Contains("撞上Barrier的傍边了", said);
		Assert.Contains("[audio] SplatAudio: Splat_Boy", said);
		Assert.True(Player.IsAlive());
		Assert.True(Gm.MonsterObj.active);
		Assert.True(Field<float>(Camera.main.GetComponent<CameraShake>(), "shake_intensity") > 0);
		Place("Barriers/Barrier_TrackCar", -2f, 10f);
		said = Run("wait 1", "wait 3", "show");
		Assert.Contains("撞上Barrier的傍边了", said);
		Assert.False(Player.IsAlive());
		Assert.Contains("screen: SaveMe_Group", said);
	}

	[Fact]
	public void SteeringOffTheRoadOrPastATurnFallsToDeath()
	{
		StartRun();
		string said = Run("wait 1", "tilt 1", "wait 3", "show");
		Assert.Contains("DeapFall", said);
		Assert.False(Player.IsAlive());
		Assert.True(Player.transform.position.y < -1);

		// 3 m to the side before the first left turn, the runner misses it and runs off its far end.
		Game = Host.Driver.StartGame(null);
		Random.seed = 1;
		StartRun();
		Player.m_ProtectedTime = 1000;
		while (Player.CurrentMeters < 280) Run("wait 0.1");
		said = Run("tilt -0.5", "wait 0.4", "tilt 0", "wait 9", "show");
		Assert.Contains("DeapFall", said);
		Assert.Contains("screen: SaveMe_Group", said);
		Assert.True(Player.transform.position.z > 377);
	}

	[Fact]
	public void BossAppearsAfter5000Metres()
	{
		StartRun();
		Run("wait 3");
		Assert.Null(GameObject.Find("Zombie_Boss(Clone)"));
		// Setting 5001 metres brings the boss within 8 s, and BossMeter then lies beyond 5001.
		Player.CurrentMeters = 5001;
		Run("wait 8");
		GameObject boss = GameObject.Find("Zombie_Boss(Clone)");
		Assert.NotNull(boss);
		Assert.True(Player.BossMeter > 5001f);
	}

	[Fact]
	public void GunAimsShootsAndKillsAZombieAhead()
	{
		StartRun();
		Run("wait 1");
		GameObject zombie = Place("Zombies/Zombie_A", 0f, 40f);
		// An HP of 3 lets the zombie die within the waits. The gun moves to the ShortGunOn parent
		// and fires within 0.6 s, the HP slider drops after 0.8 s more, and after 1.2 s more the
		// zombie is gone and the gun is back on the ShortGunOff parent.
		zombie.GetComponent<Zombie>().HP = 3;
		string said = Run("wait 0.6");
		GameObject gun = Gm.CurrentInstanceWeapon;
		Assert.Equal(Player.Parent_ShortGunOn, gun.transform.parent);
		Assert.Contains("[audio] Audio_Gun: Gun_00", said);
		Run("wait 0.8");
		Assert.True(zombie.GetComponent<Zombie>().BloodShow.HPSlider.sliderValue < 1f);
		Run("wait 1.2");
		Assert.True(zombie == null);
		Assert.Equal(Player.Parent_ShortGunOff, gun.transform.parent);
	}

	[Fact]
	public void EmptyMagazineReloadsForThreeSeconds()
	{
		StartRun();
		int shots = 0;
		for (int i = 0; i < 4; i++)
		{
			// HP 100 keeps every zombie alive. The test takes 8 gun sounds over 6 s, with a reload
			// time above zero afterwards, as an emptied magazine.
			Place("Zombies/Zombie_A", 0f, 40f).GetComponent<Zombie>().HP = 100;
			shots += Count(Run("wait 1.5"), "Audio_Gun");
		}
		Assert.Equal(8, shots);
		Assert.True(Player.ReloadBulletTime > 0);
	}

	static int Count(string text, string word)
	{
		// Splitting on the word gives one more piece than it has matches; for example, "x
		// Audio_Gun y Audio_Gun" splits into 3 pieces, which counts 2.
		return text.Split(word).Length - 1;
	}

	UISprite Icon { get { return Gm.GamePlayingShowGUI.PropSprite; } }

	[Fact]
	public void MagnetAndBoxPickupsAndABoughtRocket()
	{
		// Buys prop 4 in the shop, which shows up as one prop in slot 1. The magnet level is
		// written straight into the saved values.
		Run("click \"Main Camera\" ShowShop", "wait 1", "click PropManager BuyProp 4", "click Shop_Group ShopBack", "wait 1");
		PlayerPrefsX.SetIntArray("PropMagnet", new int[] { 2 });
		StartRun();
		Place("Items/Item_Citie", 0f, 8f);
		Place("Items/Item_Baoxiang", 0f, 16f);
		string said = Run("wait 1.5");
		Assert.Equal(2, Count(said, "[audio] HitPropAudio: Prop"));
		// Level 2 gives 7 s, and about 1 s has passed since the pickup.
		Assert.InRange(Field<float>(Player, "m_MagnetTime"), 6, 7);	// level 2: 7 s
		Assert.Equal(1, Player.CollectBoxNum);
		Assert.Null(GameObject.Find("Item_Citie(Clone)"));
		Assert.Equal(1, Gm.GetPropCount(1));
		Run("click Player EatRocket", "wait 0.2");
		Assert.Equal(1.5f, Gm.PlayerVarManager.AccelerVar.CurrentAccelerRate);
		Assert.True(Icon.gameObject.active);
		Assert.Equal("UI_Shop_Item_Jiasu", Icon.spriteName);
		Assert.Equal(0, Gm.GetPropCount(1));
		AccelerVar boost = Gm.PlayerVarManager.AccelerVar;
		Assert.Equal(20 * 14, boost.AccelerMeters);	// 20 s at 14 m/s
		Assert.True(Object.FindObjectOfType<FlickerManager>().IsCubesEnable);
		// Places the runner 49 metres before the end of the boost. The boost still runs but the
		// lamps are off. After 4 s the rate is back to 1 and the icon is hidden.
		Player.CurrentMeters = boost.LastAccelerMeters + boost.AccelerMeters - 49;
		Run("wait 0.1");
		Assert.Equal(1.5f, boost.CurrentAccelerRate);
		Assert.False(Object.FindObjectOfType<FlickerManager>().IsCubesEnable);
		Run("wait 4");
		Assert.Equal(1f, boost.CurrentAccelerRate);
		Assert.False(Icon.gameObject.active);
		// With none left, eating a rocket keeps the count at 0.
		Run("click Player EatRocket");
		Assert.Equal(0, Gm.GetPropCount(1));
	}

	[Fact]
	public void TimeFunnelHalvesTimeWhileItLasts()
	{
		PlayerPrefsX.SetIntArray("PropTimeFunnel", new int[] { 1 });
		StartRun();
		// The protection time lets the runner survive the 40 s wait. By then the slow time has
		// ended and the scale is back to 1.
		Player.m_ProtectedTime = 25f;
		Run("click Player EatTimeFunnel", "wait 1");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("UI_Shop_Item_Loudou", Icon.spriteName);
		Assert.True(Icon.gameObject.active);
		Run("wait 40");
		Assert.True(Player.IsAlive());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Icon.gameObject.active);
	}

	[Fact]
	public void ProtectionSurvivesABarrierWithIconMaterialAndLamps()
	{
		StartRun();
		// The front hit is reported but the runner lives. After 9 more seconds the protection
		// material, icon and lamps are all gone.
		Run("click Player EatProtection 10", "wait 0.2");
		Assert.Equal("UI_Shop_Item_Wudi", Icon.spriteName);
		Assert.Equal("Wudi", Player.PlayerEffectVar.MainRender.material.name);
		Assert.True(Object.FindObjectOfType<FlickerManager>().IsCubesEnable);
		Place("Barriers/Barrier_OilBox", 0f, 10f);
		string said = Run("wait 1.5");
		Assert.Contains("撞上Barrier的前面了", said);
		Assert.True(Player.IsAlive());
		Assert.True(Object.FindObjectOfType<FlickerManager>().IsCubesEnable);
		Run("wait 9");
		Assert.True(Player.IsAlive());
		Assert.NotEqual("Wudi", Player.PlayerEffectVar.MainRender.material.name);
		Assert.False(Icon.gameObject.active);
		Assert.False(Object.FindObjectOfType<FlickerManager>().IsCubesEnable);
	}
}
