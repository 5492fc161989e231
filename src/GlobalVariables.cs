/*
 * Declares the game's shared enums and a static class of global values: PlayerPrefs key strings,
 * monster animation name suffixes and a few runtime settings that any script can read and write.
 * The key strings are only names. What is stored under each one depends on the code that uses it.
 */
using UnityEngine;
using System.Collections.Generic;

//游戏中的所有枚举数据
public enum Character{Boy_01 = 1,Boy_02}

public enum MonsterState{Run,Eat,Wait,Dead,Attack}//怪物状态

public enum RoadDirection{Forward,Left,Right,LeftAndRight,None}//地板方向

/// <summary>
/// None is 1, so Left is 2 and Right is 3; any int stored for these uses those values, not 0-based
/// ones.
/// </summary>
public enum PlayerTurnState{None = 1,Left,Right}//角色的转向状态

public enum DeadType{DeapFall = 0,HitHall,BarrierHit,HitZombie,WaterFall,Nothing}//死亡类型

public enum BarrierDirectTypes{Jump,Glide,Wave,TurnLeft,TurnRight}//障碍物的消除方式
public enum BarrierNames{Fence,FireChicken,Furnace,Hammer,Magma,Pillars,Sickle,Spiked}//障碍物的名称

public enum PropType{吸铁石,金币包,短加速,长加速,火箭,保护罩,沙漏,None}//道具

/// <summary>
/// Numbered like PlayerTurnState: None 1, Left 2, Right 3, Both 4.
/// </summary>
public enum AllowTurnDirection{None = 1, Left,Right,Both}
public enum ShowShopType{MainToShop,NotMoneyToShop,ResultToShop,WeaponShopToShop}
public enum NewerGuides{Guide_Wave,Guide_Jump,Guide_Down}

public enum CharacterTypes{Boy,Girl,Cat,Robot,Uncle}

public class GlobalVariables
{
	//多敌人的距离处理
	public static List<float> MonstersDis = new List<float>();
	
	

	//怪物的动画后缀名
	public static string MonsterEat = "Eat";
	public static string MonsterWait = "Wait";
	public static string MonsterDead = "Dead";
	public static string MonsterAttack = "Attack";
	public static string MonsterRun = "Runing";

	public static string PlayerPropUmbrella = "PropUmbrella";//飞伞动作


	public static string PlayerSelectedID = "PlayerSelectdID";//角色选择ID
	public static string PlayerTotalCoin = "PLayerTotalCoin";//角色收集的金币总数
	public static string PlayerNodeCoin = "PlayerNodeCoin";//当次游戏收集金币数
	public static string PlayerFarthestDistance = "PlayerFarthestDistance";//玩家最远记录
	public static string PlayerWeaponIDs = "PlayerWeaponID";//武器ID
	public static string PlayerGetedStars = "PlayerGetedStars";//拥有的星星
	
	
	public static string EveryKindWeaponProperty = "PlayerWeapon";//每种武器属性
	/// <summary>
	/// A mutable runtime value that starts at 1; no saved value is read here.
	/// </summary>
	public static int PlayerGunWeapon = 1;//当前使用的枪支id
	
	public static string BGAudioVolume = "BGAudioVolume";//背景音乐音量
	public static string EffectAudioVolume = "EffectAudioVolume";//音效音量
	public static string Sensitivity = "Sensitivity";//灵敏度
	public static string PlayerLastDistance = "PlayerLastDistance";//本次路程
	public static string PlayerLastCoins = "PlayerLastCoins";//本次金币
	public static string PlayerBestCoins = "PlayerBestCoins";//历史最佳金币
	
	public static float SensitivityValue = 1;//当前灵敏度
	public static bool IsPauseToHowToPlay;//从暂停界面进入帮助
	
	/// <summary>
	/// Records which screen opened the shop; WeaponAndPlayer.CheckToShowShop sets it to
	/// WeaponShopToShop just before calling NotMoneyShowShop.
	/// </summary>
	public static ShowShopType GameShowShopType;
	
}
