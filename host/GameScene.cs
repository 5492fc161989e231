// The scenes the Unity editor would have held, built in plain code with blank placeholders for
// art: the game scene with its Inspector values and prefabs, and the ad test scene.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class GameScene
	{
		static readonly Dictionary<string, AnimationClip> s_Clips = new Dictionary<string, AnimationClip>();

		static GameObject Obj(string name, Transform parent, Vector3 localPosition)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = localPosition;
			return go;
		}

		static GameObject Obj(string name, Transform parent) { return Obj(name, parent, Vector3.zero); }

		/// <summary>A template object: it never runs; Resources.Load finds it by path when one is given.</summary>
		static GameObject Asset(string name, string path)
		{
			GameObject go = new GameObject(name);
			Engine.MarkAsset(go);
			if (path != null) Engine.RegisterResource(path, go);
			return go;
		}

		static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		static GameObject Inactive(GameObject go) { go.active = false; return go; }

		static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
		{
			BoxCollider box = Add<BoxCollider>(go);
			box.center = center;
			box.size = size;
			box.isTrigger = trigger;
			return box;
		}

		/// <summary>A child of piece named name with a T on a trigger box.</summary>
		static T Trigger<T>(GameObject piece, string name, Vector3 center, Vector3 size) where T : Component
		{
			GameObject go = Obj(name, piece.transform);
			Box(go, center, size, true);
			return Add<T>(go);
		}

		static UILabel Label(Transform parent, string name, string text)
		{
			UILabel label = Add<UILabel>(Obj(name, parent));
			label.text = text;
			return label;
		}

		static UISlider Slider(Transform parent, string name, float value)
		{
			UISlider slider = Add<UISlider>(Obj(name, parent));
			slider.sliderValue = value;
			return slider;
		}

		static AnimationClip Clip(string name, float length, WrapMode mode)
		{
			AnimationClip clip;
			if (!s_Clips.TryGetValue(name, out clip))
			{
				clip = new AnimationClip(name, length);
				clip.wrapMode = mode;
				s_Clips[name] = clip;
			}
			return clip;
		}

		static Animation Anim(GameObject go, params AnimationClip[] clips)
		{
			Animation a = Add<Animation>(go);
			a.clips = clips;
			return a;
		}

		static AudioSource Audio(Transform parent, string name)
		{
			return Add<AudioSource>(Obj(name, parent));
		}

		static AudioClip[] Sounds(params string[] names)
		{
			AudioClip[] clips = new AudioClip[names.Length];
			for (int i = 0; i < names.Length; i++) clips[i] = new AudioClip(names[i]);
			return clips;
		}

		public static void BuildAdTest()
		{
			GameObject cam = Obj("Main Camera", null);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<AdunionEntry>(cam);
			Engine.EndScene();
		}

		public static void Build()
		{
			s_Clips.Clear();
			// ---- the main camera and what it carries ----
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 8.9f, -64));
			cam.tag = "MainCamera";
			cam.transform.eulerAngles = new Vector3(6.6f, 0, 0);
			Camera camera = Add<Camera>(cam);
			Animation camAni = Anim(cam, Clip("StartCamera", 1f, WrapMode.Once), Clip("ToWeapons", 1f, WrapMode.Once),
				Clip("ToPlayers", 1f, WrapMode.Once), Clip("Camera Animation", 2f, WrapMode.Once));
			camAni.clip = Clip("Camera Animation", 2f, WrapMode.Once);
			GameManager gm = Add<GameManager>(cam);
			GameGUIManager gui = Add<GameGUIManager>(cam);
			GameAudioControler audio = Add<GameAudioControler>(cam);
			Add<SmoothFollow>(cam);
			Add<CameraShake>(cam);
			GameFingerEvent finger = Add<GameFingerEvent>(cam);

			audio.GUIMusic = Audio(cam.transform, "GUIMusic");
			audio.GameMusic = Audio(cam.transform, "GameMusic");
			audio.GlideAudio = Audio(cam.transform, "GlideAudio");
			audio.JumpAudio = Audio(cam.transform, "JumpAudio");
			audio.JumpToGroundAudio = Audio(cam.transform, "JumpToGroundAudio");
			audio.HitGoldAudio = Audio(cam.transform, "HitGoldAudio");
			audio.HitPropAudio = Audio(cam.transform, "HitPropAudio");
			audio.DeadAudio = Audio(cam.transform, "DeadAudio");
			audio.PublicAudio = Audio(cam.transform, "PublicAudio");
			audio.AttackAudio = Audio(cam.transform, "AttackAudio");
			audio.SplatAudio = Audio(cam.transform, "SplatAudio");
			audio.MonsterAudio = Audio(cam.transform, "MonsterAudio");
			audio.Audio_Gun = Audio(cam.transform, "Audio_Gun");
			audio.FootStepAudio = Audio(cam.transform, "FootStepAudio");
			audio.GlideAudio.clip = new AudioClip("Glide");
			audio.AllAudioSources = new AudioSource[] { audio.GUIMusic };
			audio.BackGroundAudioClip = Sounds("Menu_Music", "Game_Music");
			audio.GlideAudioClip = Sounds("Glide");
			audio.JumpAudioClip = Sounds("Jump_Boy", "Jump_Girl", "Jump_Uncle");
			audio.DeadAudioClip = Sounds("Dead_Boy", "Dead_Girl", "Dead_Uncle", "Dead");
			audio.SplatAudioClip = Sounds("Splat_Boy", "Splat_Girl", "Splat_Uncle");
			audio.HitGoldAudioClip = new AudioClip("Coin");
			audio.MonsterAudioClip = new AudioClip("Monster_Roar");
			audio.FootStepAudioClip = new AudioClip("Footstep");
			audio.HitPropAudioClip = new AudioClip("Prop");

			// ---- managers ----
			GameObject uiRoot = Obj("UI Root", null, new Vector3(0, 5000, 0));
			GameObject ads = Obj("AdsManager", null);
			AdsManager adsManager = Add<AdsManager>(ads);
			GameObject propGo = Obj("PropManager", null);
			PropManager props = Add<PropManager>(propGo);
			GameObject roadGo = Obj("RoadManager", null);
			RoadManager roads = Add<RoadManager>(roadGo);
			GameObject flickerGo = Obj("FlickerManager", null);
			FlickerManager flicker = Add<FlickerManager>(flickerGo);
			Set(roads, "m_FlickerManager", flicker);
			Set(flicker, "m_RoadManager", roads);
			Add<PaymentManager>(Obj("PaymentManager", null));
			Add<HUDRoot>(Obj("HUDRoot", null));

			GameObject boxGo = Obj("MysteryBox", null);
			MysteryBox box = Add<MysteryBox>(boxGo);
			box.MysteryBoxPanel = Inactive(Obj("MysteryBoxPanel", uiRoot.transform));
			box.PropNameLabel = Label(box.MysteryBoxPanel.transform, "PropName", "");
			box.PropNames = new string[] { "沙漏", "火箭" };
			// Counted props sit at PropKey[3] and [4]; the time funnel's use (PropType 沙漏, index 6)
			// reads the same count as the shop's prop 3.
			props.PropKey = new string[] { "PropMagnet", "PropCoinBag", "PropShortSpeed", "PropTimeFunnel", "PropRocket", "PropProtect", "PropTimeFunnel" };
			props.m_GUIManager = gui;
			Set(props, "m_MysteryBox", box);

			// ---- monster ----
			GameObject monster = Inactive(Obj("Monster", null));
			MonsterFollow follow = Add<MonsterFollow>(monster);
			Anim(monster, Clip("Runing", 0.8f, WrapMode.Loop), Clip("Eat", 1f, WrapMode.Loop), Clip("Wait", 1f, WrapMode.Loop),
				Clip("Dead", 1f, WrapMode.Once), Clip("Attack", 1f, WrapMode.Loop));
			Add<AudioSource>(monster).clip = new AudioClip("Monster_Eat");

			// ---- the start road ----
			BuildRoad("3CR_Start_50", 50f, RoadDirection.Forward, false, null);

			// ---- GUI ----
			gui.GUIParent = uiRoot.transform;
			Set(gui, "m_GameManager", gm);
			Set(gui, "m_AdsManager", adsManager);
			gui.RateObject = Inactive(Obj("RateObject", uiRoot.transform));
			gui.NotEnoughCoinTips = Inactive(Obj("NotEnoughCoinTips", uiRoot.transform));
			gui.Guide_WaveObj = Inactive(Obj("Guide_Wave", uiRoot.transform));
			gui.Guide_JumpObj = Inactive(Obj("Guide_Jump", uiRoot.transform));
			gui.Guide_DownObj = Inactive(Obj("Guide_Down", uiRoot.transform));
			gui.GUIObjects = new GameObject[15];
			gui.GUIObjects[0] = StartScreen();
			gui.GUIObjects[1] = WeaponShopScreen();
			gui.GUIObjects[2] = PlayingScreen();
			gui.GUIObjects[3] = Screen("Pause_Group");
			GameObject result = Screen("Result_Group");
			GameResult gameResult = Add<GameResult>(result);
			gameResult.DistanceLabel = Label(result.transform, "Distance", "");
			gameResult.GotCoinsLabel = Label(result.transform, "GotCoins", "");
			gui.GUIObjects[4] = result;
			gui.GUIObjects[5] = Screen("Exit_Group");
			gui.GUIObjects[6] = Screen("Rate_Group");
			GameObject stats = Screen("Stats_Group");
			StatsManager statsManager = Add<StatsManager>(stats);
			statsManager.LastDis = Label(stats.transform, "LastDistance", "");
			statsManager.LastCoins = Label(stats.transform, "LastCoins", "");
			statsManager.FarthestDis = Label(stats.transform, "FarthestDistance", "");
			statsManager.MostCoins = Label(stats.transform, "MostCoins", "");
			statsManager.PlayerCoin = Label(stats.transform, "PlayerCoin", "");
			gui.GUIObjects[7] = stats;
			GameObject setting = Screen("Setting_Group");
			GameSetting gameSetting = Add<GameSetting>(setting);
			gameSetting.BGAudioControlSlider = Slider(setting.transform, "BGAudioSlider", 1f);
			gameSetting.EffectAudioControlSlider = Slider(setting.transform, "EffectAudioSlider", 1f);
			gameSetting.SensitivityControlSlider = Slider(setting.transform, "SensitivitySlider", 0.5f);
			gui.GUIObjects[8] = setting;
			GameObject saveMe = Screen("SaveMe_Group");
			SaveMe save = Add<SaveMe>(saveMe);
			save.SavePriceLabel = Label(saveMe.transform, "SavePrice", "");
			save.PlayerCoinLabel = Label(saveMe.transform, "PlayerCoin", "");
			gui.GUIObjects[9] = saveMe;
			GameObject howTo = Screen("HowToPlay_Group");
			Add<HowToPlay>(howTo);
			gui.GUIObjects[10] = howTo;
			gui.GUIObjects[11] = ShopScreen();
			gui.GUIObjects[13] = Screen("ActiveGame_Group");
			gui.GUIObjects[14] = Screen("About_Group");

			// ---- the game manager's Inspector values ----
			gm.PlayerCoinKey = GlobalVariables.PlayerTotalCoin;
			gm.PlayerBuyKey = new string[] { "PlayerBuy", "PlayerBuy", "PlayerBuy" };
			gm.WeaponsKey = new string[] { "Weapon0", "Weapon1", "Weapon2", "Weapon3", "Weapon4", "Weapon5" };
			gm.CurCarryOnWeaponKey = "CurCarryOnWeapon";
			gm.GameActiveKey = "GameActive";
			gm.WeaponBuyCondition = new int[] { 0, 500, 1000, 2000, 3000, 5000 };
			gm.GameFingerAction = finger;
			gm.GameAudioManager = audio;
			gm.GUIManager = gui;
			Set(gm, "m_RoadManager", roads);
			gm.m_PropManager = props;
			gm.RoleLock = Obj("RoleLock", null);
			gm.Camera_Bg = Obj("Camera_Bg", null);
			gm.PlayerShow = Obj("PlayerShow", null);
			gm.WudiMaterial = new Material("Wudi");
			Set(gm, "CoinFlyOjbect", Asset("CoinFly", null));
			Set(gm, "m_AdsManager", adsManager);
			gm.MysteryBoxControler = box;
			gm.MonsterObj = monster;
			gm.ReAliveCoins = new int[] { 300, 3000, 3000 };
			gm.DistanceAchievement = new float[] { 500, 1000, 2000 };
			gm.DistanceAchievementShow = new bool[3];
			PlayerVar pv = gm.PlayerVarManager = new PlayerVar();
			pv.GlideAnimation = Clip("3CR_Glide", 0.9f, WrapMode.ClampForever);
			pv.BoyRunAnimation = Clip("3CR_Run", 0.6f, WrapMode.Loop);
			pv.GirlRunAnimation = Clip("3CR_Run_Girl", 0.6f, WrapMode.Loop);
			pv.FallDeadAnimation = Clip("3CR_FallDead", 1f, WrapMode.ClampForever);
			pv.StandDeadAnimation = Clip("3CR_Dead", 1.2f, WrapMode.ClampForever);
			pv.LongGunRunAnimation = Clip("3CR_Run_LongGun", 0.6f, WrapMode.Loop);
			pv.ShortGunRunAnimation = Clip("3CR_Run_ShortGun", 0.6f, WrapMode.Loop);
			pv.JumpPoseAnimation = Clip("3CR_Jump", 0.8f, WrapMode.Once);
			AnimationEvent step = new AnimationEvent();
			step.time = 0.3f;
			step.functionName = "PlayFootStepSound";
			pv.BoyRunAnimation.AddEvent(step);
			pv.GirlRunAnimation.AddEvent(step);

			string[] names = { "Boy", "Girl", "Uncle" };
			CharacterTypes[] types = { CharacterTypes.Boy, CharacterTypes.Girl, CharacterTypes.Uncle };
			gm.PlayerArray = new GameObject[3];
			gm.AllCharacter = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				gm.PlayerArray[i] = PreviewCharacter("Show_" + names[i], i);
				gm.AllCharacter[i] = Character("3CR_" + names[i], types[i], pv);
			}

			GameObject resultCam = Inactive(Obj("GameResultPlayerCamera", null));
			Add<Camera>(resultCam);
			UIViewport viewport = Add<UIViewport>(resultCam);
			viewport.sourceCamera = camera;
			viewport.topLeft = Obj("TopLeft", resultCam.transform, new Vector3(-2, 3, 5)).transform;
			viewport.bottomRight = Obj("BottomRight", resultCam.transform, new Vector3(2, 0, 5)).transform;
			gm.GameResultPlayerCamera = resultCam;

			Guns();
			Items();
			Barriers();
			Zombies();
			Roads();
			Engine.EndScene();
		}

		static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
		}

		static GameObject Screen(string name) { return Asset(name, null); }

		static GameObject StartScreen()
		{
			GameObject go = Screen("Start_Group");
			GameStartUI ui = Add<GameStartUI>(go);
			ui.SoundCheck = Add<UICheckbox>(Obj("SoundCheck", go.transform));
			return go;
		}

		static GameObject PlayingScreen()
		{
			GameObject go = Screen("Playing_Group");
			PlayingShow ps = Add<PlayingShow>(go);
			ps.Button_PauseCollider = Box(Obj("Button_Pause", go.transform), Vector3.zero, Vector3.one, true);
			ps.PropSprite = Add<UISprite>(Inactive(Obj("PropSprite", go.transform)));
			ps.ScoreLabel = Label(go.transform, "Score", "0");
			ps.GoldLabel = Label(go.transform, "Gold", "0");
			ps.CountLabel = Label(go.transform, "Count", "");
			ps.MileageLabel = Label(go.transform, "Mileage", "");
			ps.AddCoinObject = Inactive(Obj("AddCoin", go.transform));
			Label(ps.AddCoinObject.transform, "AddCoinText", "+1");
			return go;
		}

		static GameObject ShopScreen()
		{
			GameObject go = Screen("Shop_Group");
			Shop shop = Add<Shop>(go);
			shop.ShopUI = Obj("ShopUI", go.transform);
			shop.TipUI = Inactive(Obj("TipUI", go.transform));
			Label(shop.TipUI.transform, "Tip", "金币不足");
			Transform ui = shop.ShopUI.transform;
			shop.PropSlider = new UISlider[] { Slider(ui, "PropSlider0", 0), Slider(ui, "PropSlider1", 0) };
			shop.PropPriceText = new UILabel[] { Label(ui, "PropPrice0", ""), Label(ui, "PropPrice1", "") };
			shop.PropInfoText = new UILabel[] { Label(ui, "PropInfo0", ""), Label(ui, "PropInfo1", "") };
			shop.ButtonBuyObject = new GameObject[] { Obj("Button_Buy0", ui), Obj("Button_Buy1", ui) };
			shop.PropCount = new UILabel[] { Label(ui, "PropCount3", "0"), Label(ui, "PropCount4", "0") };
			shop.PropCountPrice = new UILabel[] { Label(ui, "PropCountPrice3", "500"), Label(ui, "PropCountPrice4", "800") };
			shop.CoinText = Label(ui, "Coins", "");
			return go;
		}

		static GameObject WeaponShopScreen()
		{
			GameObject go = Screen("WeaponShop_Group");
			WeaponAndPlayer wp = Add<WeaponAndPlayer>(go);
			wp.PlayerCoinLabel = Label(go.transform, "PlayerCoin", "");
			wp.PlayerBestDisLabel = Label(go.transform, "BestDistance", "");
			wp.WeaponsGroup = Obj("WeaponsGroup", go.transform);
			wp.UpdateGroup = Obj("UpdateGroup", go.transform);
			wp.PlayerSelectGroup = Obj("PlayerSelectGroup", go.transform);
			Transform weapons = wp.WeaponsGroup.transform, update = wp.UpdateGroup.transform, select = wp.PlayerSelectGroup.transform;
			wp.WeaponPriceLabel = new UILabel[6];
			wp.WeaponPriceCoinSprte = new UISprite[6];
			for (int i = 0; i < 6; i++)
			{
				wp.WeaponPriceLabel[i] = Label(weapons, "WeaponPrice" + i, "");
				wp.WeaponPriceCoinSprte[i] = Add<UISprite>(Obj("WeaponCoin" + i, weapons));
			}
			wp.CarryOnIcon = Obj("CarryOnIcon", weapons);
			wp.WeaPonUpgradeSlider = new UISlider[8];
			for (int i = 0; i < 8; i++) wp.WeaPonUpgradeSlider[i] = Slider(update, "UpgradeSlider" + i, 0);
			wp.Button_Upgrades = new GameObject[4];
			wp.WeaponUpgradePriceLabel = new UILabel[4];
			for (int i = 0; i < 4; i++)
			{
				wp.Button_Upgrades[i] = Obj("Button_Upgrade" + i, update);
				wp.WeaponUpgradePriceLabel[i] = Label(wp.Button_Upgrades[i].transform, "UpgradePrice" + i, "");
			}
			wp.Button_WeaponBuy = Obj("Button_WeaponBuy", update);
			wp.Button_WeaponView = Obj("Button_WeaponView", update);
			wp.Button_FullLevel = Obj("Button_FullLevel", update);
			wp.BtViewCenterPos = new Vector3(0, -120, 0);
			wp.BtViewRightPos = new Vector3(80, -120, 0);
			wp.PlayerPriceTeam = Obj("PlayerPriceTeam", select);
			wp.PlayerPriceLabel = Label(wp.PlayerPriceTeam.transform, "PlayerPrice", "");
			wp.PlayerNameLabel = Label(select, "PlayerName", "");
			wp.Button_BuyPlayer = Obj("Button_BuyPlayer", select);
			wp.Button_CarryOnPlayer = Obj("Button_CarryOnPlayer", select);
			wp.PlayerNameString = new string[] { "Boy", "Girl", "Uncle" };
			Set(wp, "WeaponPrice", new List<int> { 0, 500, 1000, 1500, 2000, 3000 });
			return go;
		}

		static GameObject PreviewCharacter(string name, int index)
		{
			GameObject go = Obj(name, null, new Vector3(index * 2 - 2, 0, -58));
			WeaponParents wp = Add<WeaponParents>(go);
			wp.LongGunParent = Obj("LongGunParent", go.transform).transform;
			wp.ShortGunParent = Obj("ShortGunParent", go.transform).transform;
			wp.PlayerAni = Anim(go, Clip("3CR_Wait", 1f, WrapMode.Loop), Clip("3CR_WaitLongGun", 1f, WrapMode.Loop), Clip("3CR_Run", 0.6f, WrapMode.Loop));
			return go;
		}

		/// <summary>A playable character: layer 14 controller, PlayerEdge probes, gun mounts, effects, clips.</summary>
		static GameObject Character(string name, CharacterTypes type, PlayerVar pv)
		{
			GameObject go = Asset(name, null);
			go.transform.position = new Vector3(0, 0, 10);
			go.layer = 14;
			CharacterController controller = Add<CharacterController>(go);
			controller.center = new Vector3(0, 1, 0);
			CharacterControl cc = Add<CharacterControl>(go);
			cc.CharacterType = type;
			Anim(go, pv.GlideAnimation, pv.BoyRunAnimation, pv.GirlRunAnimation, pv.FallDeadAnimation, pv.StandDeadAnimation,
				pv.LongGunRunAnimation, pv.ShortGunRunAnimation, pv.JumpPoseAnimation);
			Add<FootStepSounDAniEvent>(go);
			cc.PlayerEffectVar = new PlayerEffect();
			MeshRenderer body = Add<MeshRenderer>(Obj("Body", go.transform));
			body.material = new Material(name + "_Skin");
			cc.PlayerEffectVar.MainRender = body;
			cc.PlayerEffectVar.Speed_Particle = Add<ParticleSystem>(Obj("SpeedEffect", go.transform));
			cc.BigCoinEffect = Add<ParticleSystem>(Obj("BigCoinEffect", go.transform));
			cc.SmallCoinEffect = Add<ParticleSystem>(Obj("SmallCoinEffect", go.transform));
			cc.MagnetEffect = Add<ParticleSystem>(Obj("MagnetEffect", go.transform));
			cc.Parent_LongGunOn = Obj("LongGunOn", go.transform, new Vector3(0.3f, 1.2f, 0.4f)).transform;
			cc.Parent_ShortGunOn = Obj("ShortGunOn", go.transform, new Vector3(0.3f, 1.2f, 0.4f)).transform;
			cc.Parent_LongGunOff = Obj("LongGunOff", go.transform, new Vector3(0, 1.2f, -0.3f)).transform;
			cc.Parent_ShortGunOff = Obj("ShortGunOff", go.transform, new Vector3(0.3f, 0.9f, 0)).transform;
			Edge(go, cc, "Edge_Front", true, new Vector3(0, 1, 0.6f), new Vector3(0.6f, 1.6f, 0.4f));
			Edge(go, cc, "Edge_Left", false, new Vector3(-0.55f, 1, 0), new Vector3(0.3f, 1.6f, 0.8f));
			Edge(go, cc, "Edge_Right", false, new Vector3(0.55f, 1, 0), new Vector3(0.3f, 1.6f, 0.8f));
			return go;
		}

		static void Edge(GameObject player, CharacterControl cc, string name, bool front, Vector3 center, Vector3 size)
		{
			GameObject go = Obj(name, player.transform);
			PlayerEdge edge = Add<PlayerEdge>(go);
			edge.PlayerControl = cc;
			edge.IsFront = front;
			Box(go, center, size, true);
		}

		static void Guns()
		{
			GameObject bullet = Asset("Bullet", null);
			Add<Bullet>(bullet);
			Box(bullet, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), true);
			for (int i = 0; i < 6; i++)
			{
				GameObject go = Asset("3CR_Gun_0" + i, "Gun/3CR_Gun_0" + i);
				Gun gun = Add<Gun>(go);
				gun.IsLongGun = i >= 2;
				gun.BulletPrefab = bullet;
				gun.muzzleFlash = Add<Light>(Obj("muzzleFlash", go.transform, new Vector3(0, 0, 0.5f)));
				gun.ShotEffect = Obj("ShotEffect", go.transform, new Vector3(0, 0, 0.5f));
				Add<MeshRenderer>(gun.ShotEffect);
				gun.ShotClip = new AudioClip("Gun_0" + i);
			}
		}

		static void Items()
		{
			GameObject magnet = Asset("Item_Citie", "Items/Item_Citie");
			Add<Magnet>(magnet);
			Box(magnet, new Vector3(0, 1, 0), Vector3.one, true);
			GameObject chest = Asset("Item_Baoxiang", "Items/Item_Baoxiang");
			Add<Box>(chest);
			Box(chest, new Vector3(0, 1, 0), Vector3.one, true);
			foreach (string name in new[] { "Item_BigCoin", "Item_Qiandai" })
			{
				GameObject go = Asset(name, "Items/" + name);
				Add<BigCoin>(go);
				Box(go, new Vector3(0, 1, 0), Vector3.one, true);
			}
		}

		static void Barriers()
		{
			// Cars and cones are low enough to jump; oil boxes, trucks and stones are passed by steering.
			string[] names = { "Barrier_OilBox", "Barrier_OldCar", "Barrier_RoadCone", "Barrier_TrackCar", "Barrier_Stone" };
			float[] heights = { 3f, 1f, 1f, 3f, 3f };
			for (int i = 0; i < names.Length; i++)
			{
				GameObject go = Asset(names[i], "Barriers/" + names[i]);
				Add<Barrier>(go);
				Box(go, new Vector3(0, heights[i] / 2, 0), new Vector3(3, heights[i], 1.5f), true);
			}
		}

		static void Zombies()
		{
			foreach (string name in new[] { "Zombie_A", "Zombie_B", "Zombie_Boss" })
			{
				GameObject go = Asset(name, "Zombies/" + name);
				go.layer = 16;
				Zombie zombie;
				if (name == "Zombie_Boss")
				{
					Boss boss = Add<Boss>(go);
					boss.Ani_Wait = Clip("Zombie_Wait", 1f, WrapMode.Loop);
					boss.Ani_Attack = Clip("Zombie_Attack", 1f, WrapMode.Loop);
					Anim(go, boss.Ani_Wait, boss.Ani_Attack);
					boss.HP = 30;
					zombie = boss;
				}
				else
				{
					zombie = Add<Zombie>(go);
				}
				Box(go, new Vector3(0, 1, 0), new Vector3(1.5f, 2, 1.5f), true);
				GameObject blood = Obj("Blood", go.transform, new Vector3(0, 2.5f, 0));
				zombie.BloodShow = Add<ZombieBloolShow>(blood);
				zombie.BloodShow.HPSlider = Add<UISlider>(blood);
			}
		}

		static void Roads()
		{
			string prefix = "Roads/3dCityRun/";
			BuildRoad("Land_Street_88", 88f, RoadDirection.Forward, false, prefix);
			BuildRoad("Land_Corner_88", 88f, RoadDirection.Forward, false, prefix);
			BuildRoad("Land_Bridge_88", 88f, RoadDirection.Forward, false, prefix);
			BuildRoad("Land_Forest_120", 120f, RoadDirection.Forward, false, prefix);
			BuildRoad("Land_Tunnel_88", 88f, RoadDirection.Forward, true, prefix);
			BuildRoad("Land_TurnLeft_88", 88f, RoadDirection.Left, false, prefix);
			BuildRoad("Land_TurnRight_88", 88f, RoadDirection.Right, false, prefix);
			BuildRoad("Land_Cross_88", 88f, RoadDirection.LeftAndRight, false, prefix);
		}

		/// <summary>
		/// A road piece along its local z, 20 wide. Its RoadEnter triggers: a slab across its own
		/// entrance, and a strip reaching back into the tile before it, where a turn or split tile
		/// hands the run over: left-hand pieces take the centre and left side, right-hand pieces the
		/// centre and right side, left first.
		/// </summary>
		static void BuildRoad(string name, float size, RoadDirection exit, bool glideHall, string prefix)
		{
			GameObject go = prefix == null ? Obj(name, null) : Asset(name, prefix + name);
			RoadSetting rs = Add<RoadSetting>(go);
			rs.thisRoadDirection = exit;
			rs.RoadSize = size;
			rs.Brights = new GameObject[0];
			Road road = Add<Road>(go);
			float half = size / 2;
			bool turn = exit != RoadDirection.Forward;
			road.CanTurnDirection = exit == RoadDirection.Left ? AllowTurnDirection.Left : exit == RoadDirection.Right ? AllowTurnDirection.Right
				: exit == RoadDirection.LeftAndRight ? AllowTurnDirection.Both : AllowTurnDirection.None;
			Box(Obj("Floor", go.transform), new Vector3(0, -0.5f, 0), new Vector3(turn ? size : 20, 1, size), false);
			// From 2 m under the road down: a runner off any edge, running or boosted, meets it within 20 m.
			Trigger<DeepFall>(go, "DeepFall", new Vector3(0, -7, 0), new Vector3(size + 40, 10, size + 40));
			road.RelivePointTransform = Obj("RelivePoint", go.transform, new Vector3(0, 0, -half + 5)).transform;
			road.StartRoadPoints = new Transform[] { Obj("StartPoint0", go.transform, new Vector3(0, 0, -half)).transform, Obj("StartPoint1", go.transform, new Vector3(0, 0, -half + 10)).transform };
			Trigger<RoadEnter>(go, "RoadEnter", new Vector3(0, 1, -half + 0.5f), new Vector3(20, 2, 1)).RoadMain = road;
			Trigger<RoadEnter>(go, "RoadEnterTurn", new Vector3(-0.25f, 1, -half - 39.25f), new Vector3(0.5f, 2, 10.5f)).RoadMain = road;
			if (turn)
			{
				Trigger<ReadyTurn>(go, "ReadyTurn", new Vector3(0, 1, -half + 10), new Vector3(20, 2, 1));
				Trigger<Turn>(go, "Turn", new Vector3(0, 1, -1), new Vector3(20, 2, 1));
				Trigger<DisableMove>(go, "DisableMove", new Vector3(0, 1, 0), new Vector3(size, 2, 20));
				return;
			}
			if (prefix == null) return;
			if (glideHall)
			{
				GameObject hall = Obj("Hall", go.transform);
				hall.layer = 15;
				Add<Hall>(hall).CanGlide = true;
				Box(hall, new Vector3(0, 2, 10), new Vector3(20, 2, 1), true);
			}
			GameObject lamp = Obj("Lamp", go.transform, new Vector3(12, 0, 0));
			Box(lamp, new Vector3(0, 2, 0), new Vector3(1, 4, 1), true);
			Add<MeshRenderer>(lamp);
			rs.Brights = new GameObject[] { lamp };
			foreach (float z in new[] { -half + 25, half - 15 })
			{
				GameObject spawner = Obj("CreateBarrier", go.transform, new Vector3(0, 0, z));
				CreateBarrier cb = Add<CreateBarrier>(spawner);
				cb.BarrierPoints = new Transform[] { Obj("Lane0", spawner.transform, new Vector3(-5, 0, 0)).transform,
					Obj("Lane1", spawner.transform, Vector3.zero).transform, Obj("Lane2", spawner.transform, new Vector3(5, 0, 0)).transform };
			}
			GameObject coins = Obj("CreateCoins", go.transform, new Vector3(0, 0, -40));
			Add<CreateCoins>(coins);
			Add<CoinEateActionReceiver>(coins);
			GameObject group = Obj("CoinGroup", coins.transform);
			for (int i = 0; i < 10; i++)
			{
				GameObject coin = Obj("Coin", group.transform, new Vector3(0, 1, i * 2));
				Add<Coin>(coin);
				Box(coin, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
			}
			Add<CreateProp>(Obj("CreateProp", go.transform, new Vector3(0, 0, 14)));
			Add<CreateBoss>(Obj("CreateBoss", go.transform, new Vector3(0, 0, half - 5)));
		}
	}
}
