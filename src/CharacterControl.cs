/*
 * Runs the runner character each frame. Swipe events and device tilt become jumps, glides and
 * sideways steering, a CharacterController moves along the current road direction, and distance,
 * score and coins build up. Timed effects (protection, rocket by meters, slow motion, magnet, coin
 * particles, stumbling) are kept as timestamps or countdowns and are checked in Update before the
 * move is applied. Collision callbacks lead into Stumbling or Dead, and Dead hands off to the
 * GameManager's save-me flow. SaveMe resets the shared effect state on
 * GameManager.PlayerVarManager and puts the character back at the road's revive point, and Relive
 * turns Update's alive branch back on.
 */
using UnityEngine;
using System.Collections;

public class CharacterControl : MonoBehaviour 
{
    /// <summary>
    /// Holds the last swipe not yet consumed. None (0) means nothing is pending, and PlayerInput
    /// resets the value to None after it handles Up or Down.
    /// </summary>
    public enum SwipeDirection
    {
        Right = 1,
        Left = 2,
        Up = 3,
        Down = 4,
        None = 0
    }
	//movement private variables
    private SwipeDirection m_CurrentSwipeDirection = SwipeDirection.None;
    /// <summary>
    /// Unit forward direction along the road. It starts as the transform's forward in Start and is
    /// replaced from the road's first two start points in RoadEnter and SaveMe. It drives facing,
    /// forward motion and the axis used for tilt steering.
    /// </summary>
    private Vector3 m_MoveDirection = Vector3.zero;
    private CharacterController m_Controller;
	/// <summary>
	/// Result of the last Move call. IsGrounded reads CollidedBelow from it, so "grounded" always
	/// describes the most recent Move.
	/// </summary>
	private CollisionFlags m_CollisionFlags;
    /// <summary>
    /// 当前角色是否活着
    /// </summary>
    private bool m_IsAlive = true;
    /// <summary>
    /// Sideways steering vector built from tilt in PlayerInput. It is perpendicular to
    /// m_MoveDirection on the XZ plane and its length is capped at 1.
    /// </summary>
    private Vector3 m_HorizontalDirection = Vector3.zero;
	/// <summary>
	/// Road last passed to RoadEnter. While it is null, tilt steering is zeroed and rocket turn
	/// handling is skipped. SaveMe uses it without a check, so a road must have been entered before
	/// a revive.
	/// </summary>
	private Road m_RoadManager ;
    /// <summary>
    /// 游戏allCoins
    /// </summary>
    [HideInInspector]
    public int CurrentCoins = 0;
    /// <summary>
    /// 游戏分数
    /// </summary>
    [HideInInspector]
    public float CurrentScores = 0;
    /// <summary>
    /// 游戏跑的距离
    /// </summary>
    [HideInInspector]
    public float CurrentMeters = 0;
    /// <summary>
    /// 攻击次数
    /// </summary>
    [HideInInspector]
    public int CurrentAttacks = 0;
    /// <summary>
    /// Set in Awake from the main camera. Unity runs Awake before OnEnable, so the event
    /// subscriptions in OnEnable can rely on it.
    /// </summary>
    private GameManager m_GameManager;
    /// <summary>
    /// Both pause stamps start at -50, so GetPauseTime starts at 0: -50 &gt;= -50 picks -50, and
    /// -50 - (-50) = 0.
    /// </summary>
    private float m_LastPauseTime = -50f;
    private float m_LastContinueTime = -50f;
    /// <summary>
    /// 保存跳闪加速之前的速度
    /// </summary>
    private float m_OldMoveSpeed = 1f;
    /// <summary>
    /// Holds the renderers and materials that the protection effect swaps. Its OldMaterial is
    /// captured in Awake.
    /// </summary>
    public PlayerEffect PlayerEffectVar;
    /// <summary>
    /// Revive point of the last road entered; SaveMe moves the character here.
    /// </summary>
    private Vector3 m_RelivePostion = Vector3.zero;
    /// <summary>
    /// The timed prop this class reports as ended when its effect runs out. A newer pickup
    /// overwrites it, and ApplyAccelerSpeed and ApplySlowSpeed report their prop as ended only
    /// while it is still the one stored here.
    /// </summary>
    private PropType m_CurrentPropType = PropType.None;
    public CharacterTypes CharacterType;
    private SmoothFollow m_CameraFollow;
    private int m_CurrentMeterRate = 0;
	/// <summary>
	/// While true, PlayerInput zeroes tilt steering.
	/// </summary>
	[HideInInspector]
	public bool IsEnterTurnCorner = false;
    /// <summary>
    /// 跑动动作
    /// </summary>
    private AnimationClip m_CurrentRunAni;
    /// <summary>
    /// 角色的状态
    /// </summary>
    private CharacterState m_CharacterState = CharacterState.Running;
    /// <summary>
    /// 炸弹人跟随人物的时间
    /// </summary>
    float m_MonsterFollowTime = 10;
    /// <summary>
    /// 绊倒的时间
    /// </summary>
    private float m_LastStumblingTime = -50;
    /// <summary>
    /// Seconds after m_LastStumblingTime during which Update takes 3 off forward speed. With the
    /// initial -50, IsInTime(-50, 3) at time 10 tests -47 &gt;= 10, which is false, so there is no
    /// slowdown.
    /// </summary>
    private float m_StumblingTimeOut = 3f;
    /// <summary>
    /// 绊倒时速度下降的速度
    /// </summary>
    float m_StumblingSpeed = 0f;
    /// <summary>
    ///  射击目的地
    /// </summary>
    private Transform m_ShotTargetTransform;
    /// <summary>
    /// Both masks start as -1 (every layer). Awake narrows the shot mask to layer 16 and the hall
    /// mask to layer 15.
    /// </summary>
    private LayerMask m_ShotMask = -1;
    LayerMask m_HallMask = -1;
    /// <summary>
    /// GunRun while the wide sphere cast in CheckShotTarget finds something.
    /// CharacterAnimationControl uses it to pick the gun-run clip.
    /// </summary>
    private RunningState m_CurrentRunningState = RunningState.NormalRun;
    /// <summary>
    /// 组装武器的位置
    /// </summary>
    public Transform Parent_LongGunOn;
    /// <summary>
    /// The gun is moved between these four mounts. CheckShotTarget uses the *On mount while a
    /// target is ahead and the *Off mount otherwise, and Start begins on the *Off mount.
    /// </summary>
    public Transform Parent_ShortGunOn;
    public Transform Parent_LongGunOff;
    public Transform Parent_ShortGunOff;
    /// <summary>
    /// 主角手中的武器
    /// </summary>
    private GameObject m_MyGunObj;
    /// <summary>
    /// Copied from the Gun component in Start. It chooses both the mount pair and the gun-run clip.
    /// </summary>
    [HideInInspector]
    public bool IsLongGun = false;
    /// <summary>
    /// 是否撞击墙体
    /// </summary>
    private GameObject m_TheHitGameObject;
    /// <summary>
    /// 重装子弹（装弹时间为3秒左右）
    /// </summary>
    [HideInInspector]
    public float ReloadBulletTime = 0f;
    //Coin effect objects!
    public ParticleSystem BigCoinEffect;
    public ParticleSystem SmallCoinEffect;
    public ParticleSystem MagnetEffect;
    /// <summary>
    /// Seconds left before the coin particles stop emitting; every coin resets it to 1.
    /// </summary>
    private float m_CoinEffectTime = 0f;
    /// <summary>
    /// Seconds of magnet left. Dead sets it to -10, so IsInMagnetTime turns false at once.
    /// </summary>
    private float m_MagnetTime = 0f;
    /// <summary>
    /// Small coins eaten within 0.5 s of each other raise the pitch by 0.15 each, and once the
    /// window runs out the pitch returns to 1. For example, three quick small coins play at 1.0,
    /// 1.15 and 1.30.
    /// </summary>
    private float m_EatCoinAudioTime = 0.5f;
    private float m_EatCoinAudioPitch = 1f;
    /// <summary>
    /// 收集到的盒子的数量
    /// </summary>
    [HideInInspector]
    public int CollectBoxNum = 0;
    /// <summary>
    /// 保存被磁铁吸引到主角的coin的时候的主角位置
    /// </summary>
    [HideInInspector]
    public Vector3 MagnetPositon = Vector3.zero;
    /// <summary>
    /// 无敌时间
    /// </summary>
    public float m_ProtectedTime = -10f;
    /// <summary>
    /// True after SaveMe turns off collisions between layers 14 and 16. ApplyProtection turns them
    /// back on when protection ends and then clears this flag.
    /// </summary>
    private bool m_IgnoreZombieCollider = false;
    [HideInInspector]
    public float BossMeter = 0f;
    [HideInInspector]
    public MonsterFollow TheMonsterFollow;
    /// <summary>
    /// Last milestone shown. Because CurrentMeters stays at the same whole number for several
    /// frames, this guard starts each milestone popup only once.
    /// </summary>
    private int m_ShowMileageMeters = 0;
    private FlickerManager m_FlickerManager;

	/// <summary>
	/// Links the monster follower to this transform and starts it running behind the player. It
	/// also sizes the glide timeout from the glide clip. It needs the main camera to carry a
	/// GameManager.
	/// </summary>
	void Awake()
	{
        //初始化射线遮罩
        m_ShotMask = 1 << 16;
        // Layer 16 is the layer that both shot sphere casts search, and layer 15 is the layer
        // whose objects block a shot line.
        m_HallMask = 1 << 15;
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
        //设置炸弹人
        TheMonsterFollow = m_GameManager.MonsterObj.GetComponent<MonsterFollow>();
        TheMonsterFollow.target = this.transform;
        //炸弹人开始是奔跑尾随
        TheMonsterFollow.SetMonsterState(MonsterState.Run);
		// Passes 3.5 and the follower's own distance with an empty callback. The call in Update
		// later passes the follower's current distance and 3.5, with a callback that hides the
		// monster.
		TheMonsterFollow.SetFollowDistance(3.5f, TheMonsterFollow.distance,()=>
		{
		                                   
		});
        // Countdown in seconds that Update decrements; when it crosses zero, the monster is sent
        // away and hidden.
        m_MonsterFollowTime = 10f;
        m_GameManager.MonsterObj.SetActiveRecursively(true);
        // Saves the body material before any protection swap, so ApplyProtection and
        // BlinkProtectEffect can put it back.
        PlayerEffectVar.OldMaterial = PlayerEffectVar.MainRender.material;

        //播放炸弹人尾随声音
        m_GameManager.GameAudioManager.PlayMonsterSound();
        // A glide lasts exactly one play of the glide clip; IsGlide and the landing check compare
        // against this length.
        m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout = animation[m_GameManager.PlayerVarManager.GlideAnimation.name].length;
	}
	
	/// <summary>
	/// Runs after Awake, so m_GameManager is already set.
	/// </summary>
	void Start()
	{
        // Converts local forward to world space; it stays in use until a road supplies a
        // direction.
        m_MoveDirection = transform.TransformDirection(Vector3.forward);
        m_Controller = GetComponent<CharacterController>();
		m_CameraFollow = Camera.mainCamera.GetComponent<SmoothFollow>();
        // Keeps the starting move speed in m_OldMoveSpeed.
        m_OldMoveSpeed = m_GameManager.PlayerVarManager.MoveSpeed;
        // Takes the weapon instance from the GameManager singleton and starts it on the matching
        // *Off mount.
        m_MyGunObj = GameManager.Instance.CurrentInstanceWeapon;
        IsLongGun = m_MyGunObj.GetComponent<Gun>().IsLongGun;
        if (IsLongGun)
        {
            EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOff);
        }
        else
        {
            EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOff);
        }
        // Picks the run clip by character type; SaveMe and the normal running animation both use
        // it.
        if (CharacterType == CharacterTypes.Girl)
        {
            m_CurrentRunAni = m_GameManager.PlayerVarManager.GirlRunAnimation;
        }
        else
        {
            m_CurrentRunAni = m_GameManager.PlayerVarManager.BoyRunAnimation;
        }
        // The scene must contain an object named "FlickerManager" that has a FlickerManager
        // component.
        m_FlickerManager = GameObject.Find("FlickerManager").GetComponent<FlickerManager>();
	}

    void OnEnable()
    {
        // Subscriptions are paired with OnDisable, so a disabled component ignores swipes.
        m_GameManager.GameFingerAction.FingerMoveUp += MoveUp;
        m_GameManager.GameFingerAction.FingerMoveDown += MoveDown;
    }

    void OnDisable()
    {
        m_GameManager.GameFingerAction.FingerMoveUp -= MoveUp;
        m_GameManager.GameFingerAction.FingerMoveDown -= MoveDown;
    }

    /// <summary>
    /// Up the specified obj.
    /// </summary>
    private void MoveUp()
    {
        Debug.Log("UUUUUUP");
        // Records the swipe only when the character is not mid-jump. PlayerInput applies it later
        // and checks the state again. PlayerInput runs only past 50 m, so a swipe made at 30 m
        // stays pending until then.
        if (m_CharacterState != CharacterState.Jumping)
        {
            m_CurrentSwipeDirection = SwipeDirection.Up;
        }
    }

    /// <summary>
    /// Down the specified obj.
    /// </summary>
    private void MoveDown()
    {
        Debug.Log("DDDDDDDDDW");
        // Records a Down swipe only while running, so a Down swipe during a jump or glide is
        // ignored.
        if (m_CharacterState == CharacterState.Running)
        {
            m_CurrentSwipeDirection = SwipeDirection.Down;
        }
    }

	/// <summary>
	/// Does nothing while paused. While alive, the order is: input, distance and score, milestones,
	/// effect updates, move, gravity, landing, then animation. Gravity runs after Move, so a speed
	/// change only shows in the next frame's movement.
	/// </summary>
	void Update()
	{
        if (!m_GameManager.IsPaused)
        {
            if (m_IsAlive)
            {
                if (CurrentMeters > 50f)
                {
                    PlayerInput();
                }
                // Distance grows with MoveSpeed alone, ignoring the rocket rate and the stumble
                // slowdown; MoveSpeed 14 for 0.5 s adds 7 m.
                CurrentMeters += m_GameManager.PlayerVarManager.MoveSpeed * Time.deltaTime;
                CurrentScores += m_GameManager.PlayerVarManager.MoveSpeed * Time.deltaTime * m_GameManager.PlayerVarManager.ScoreAddRate;
                if (this.CurrentMeters < 1000f)
                {
                    // Below 1000 m only the 500 m mark is announced.
                    if ((int)this.CurrentMeters == 500 && m_ShowMileageMeters != 500)
                    {
                        m_ShowMileageMeters = 500;
                        StartCoroutine(GameManager.Instance.GamePlayingShowGUI.ShowMileageMeters(m_ShowMileageMeters));
                    }
                }
                else
                {
                    // From 1000 m on, every whole thousand is announced. Going from 3999.9 to
                    // 4000.2, the integer is 4000, 4000 % 1000 is 0 and it differs from the stored
                    // 3000, so the 4000 popup shows.
                    if ((int)this.CurrentMeters % 1000 == 0 && m_ShowMileageMeters != (int)this.CurrentMeters)
                    {
                        m_ShowMileageMeters = (int)this.CurrentMeters;
                        // Speed rises by 1 at each thousand above 3000 while it is below 17.
                        // Starting at 14, it reaches 15, 16 and 17 at 4000, 5000 and 6000 m, then
                        // stops.
                        if (m_ShowMileageMeters > 3000 && m_GameManager.PlayerVarManager.MoveSpeed < 17)
                        {
                            m_GameManager.PlayerVarManager.MoveSpeed += 1f;
                        }
                        StartCoroutine(GameManager.Instance.GamePlayingShowGUI.ShowMileageMeters(m_ShowMileageMeters));
                    }
                }
                m_GameManager.GUIManager.ShowGameScore((int)CurrentScores);
                // ApplyProtection turns the flicker cubes off on every unprotected frame, and
                // ApplyAccelerSpeed, which runs next, can turn them back on in the same frame.
                ApplyProtection();
                ApplyAccelerSpeed();
                ApplySlowSpeed();
                ApplyCoinEffect();
                ApplyMagnet();
                //旋转面向的方向
                transform.rotation = Quaternion.LookRotation(m_MoveDirection);
                // Forward speed is (MoveSpeed - stumble) times the rocket rate, plus vertical
                // speed, plus tilt steering. With speed 14, no stumble, rate 1, direction (0,0,1)
                // and no vertical or steering input, the velocity is (0,0,14); a 0.02 s frame
                // moves 0.28 units.
                Vector3 movement = (m_MoveDirection * (m_GameManager.PlayerVarManager.MoveSpeed - m_StumblingSpeed) * m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate)
                                   + new Vector3(0f, m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed, 0f) 
                                   + m_HorizontalDirection * m_GameManager.PlayerVarManager.HorizontalSpeed;
                movement *= Time.deltaTime;
                m_CollisionFlags = m_Controller.Move(movement);
                ApplyGravity();
                // Landing from a jump clears the apex flag, vertical speed, and the camera and
                // monster jump flags. A jump sets LastGlideTime to -50, so the glide check that
                // follows returns the state to Running.
                if (IsGrounded())
                {
                    if (m_CharacterState == CharacterState.Jumping)
                    {
                        m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = false;
                        m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = 0f;
                        m_CharacterState = CharacterState.Running;
                        m_CameraFollow.isJump = false;
                        TheMonsterFollow.IsJump = false;
                        m_GameManager.GameAudioManager.PlayJumpToGroundSound();
                    }
                    if (GetTime() < m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime + m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout)
                    {
                        m_CharacterState = CharacterState.Gliding;
                    }
                    else
                    {
                        m_CharacterState = CharacterState.Running;
                    }
                }
                CharacterAnimationControl();
            }
            else
            {
                // While dead, slow motion is undone and the camera's rotateRight is cleared,
                // because the alive-only effect updates no longer run.
                if (Time.timeScale != 1)
                {
                    Time.timeScale = 1;
                    m_CameraFollow.rotateRight = 0;
                }
            }
            //绊倒时 减速
            if (IsInTime(m_LastStumblingTime, m_StumblingTimeOut))
            {
                // Stumbling takes a flat 3 off forward speed for its timeout.
                m_StumblingSpeed = 3f;
            }
            else
            {
                m_StumblingSpeed = 0;
            }
            if (m_IsAlive)
            {
                //炸弹人追寻时间大于0
                if (m_MonsterFollowTime > 0)
                {
                    // When the countdown first drops to or below zero, the monster is sent away
                    // and hidden. Stumbling checks this value to choose between summoning the
                    // monster again and death.
                    m_MonsterFollowTime -= Time.deltaTime;
                    if (m_MonsterFollowTime <= 0)
                    {
                        //炸弹隐藏
                        TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance, 3.5f, () =>
                           {
                               m_GameManager.MonsterObj.SetActiveRecursively(false);
                           });
                        
                    }
                }
                // Targets are searched only while running on the ground.
                if (m_CharacterState == CharacterState.Running)
                {
                    //射击检测
                    CheckShotTarget();
                }
            }
            // While a reload is under way, CheckShotTarget keeps the gun drawn even with no target
            // ahead.
            if (ReloadBulletTime > 0)
            {
                ReloadBulletTime -= Time.deltaTime;
            }
            // When the coin audio window runs out, the small-coin pitch goes back to 1.
            if (m_EatCoinAudioTime > 0)
            {
                m_EatCoinAudioTime -= Time.deltaTime;
            }
            else
            {
                m_EatCoinAudioPitch = 1f;
            }
        }
	}

    /// <summary>
    /// 玩家输入
    /// </summary>
    private void PlayerInput()
    {
        // Consumes the pending swipe in either case, so it fires at most once.
        if (m_CurrentSwipeDirection == SwipeDirection.Up)
        {
            m_CurrentSwipeDirection = SwipeDirection.None;
            if (m_CharacterState != CharacterState.Jumping)
            {
                m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = false;
                // Cancels any glide, so landing returns the character to Running.
                m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = -50f;
                // Launch speed v = sqrt(2gh) reaches height h under gravity g; for h = 2 and g =
                // 20, v = sqrt(80), about 8.94.
                m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = Mathf.Sqrt(2f * m_GameManager.PlayerVarManager.JumpGlideVar.JumpHeight * m_GameManager.PlayerVarManager.JumpGlideVar.Gravity);
                m_CharacterState = CharacterState.Jumping;
                m_GameManager.GameAudioManager.PlayJumpSound();
                m_CameraFollow.isJump = true;
                // The camera and the monster receive the take-off height so they can follow the
                // jump.
                m_CameraFollow.jumpBeforeY = transform.position.y;
                TheMonsterFollow.IsJump = true;
                TheMonsterFollow.JumpY = transform.position.y;
            }
        }
        else if (m_CurrentSwipeDirection == SwipeDirection.Down)
        {
            m_CurrentSwipeDirection = SwipeDirection.None;
            if (m_CharacterState == CharacterState.Running)
            {
                // The glide start is Time.time, but Update compares it with GetTime, which
                // subtracts the last pause duration; the two match only while no pause has been
                // recorded.
                m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = Time.time;
                m_CharacterState = CharacterState.Gliding;
                m_GameManager.GameAudioManager.PlayGlideSound(m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout);
            }
        }

        // Forward tilt steers perpendicular to the road: (-ay·dz, ay·dx). For direction (0,0,1),
        // ay = 0.3 and sensitivity 2, this gives x = -0.6 and z = 0.
        m_HorizontalDirection.x = -Input.acceleration.y * m_MoveDirection.z  * GlobalVariables.SensitivityValue;
        m_HorizontalDirection.z = Input.acceleration.y * m_MoveDirection.x  * GlobalVariables.SensitivityValue;
        if (IsEnterTurnCorner || m_RoadManager == null)
        {
            m_HorizontalDirection = Vector3.zero;
        }


        // Capping the length at 1 means steering never goes beyond HorizontalSpeed.
        if (m_HorizontalDirection.magnitude > 1.0f)
        {
            m_HorizontalDirection.Normalize();
        }
    }

    /// <summary>
    /// 吃coin的特效
    /// </summary>
    private void ApplyCoinEffect()
    {
        //吃coin的特效
        if (m_CoinEffectTime > 0)
        {
            // Stops emission once the 1 s window runs out; steady collecting keeps resetting the
            // window, so the particles keep flowing.
            m_CoinEffectTime -= Time.deltaTime;
            if (m_CoinEffectTime <= 0)
            {
                if (BigCoinEffect.enableEmission == true)
                {
                    BigCoinEffect.enableEmission = false;
                }
                if (SmallCoinEffect.enableEmission == true)
                {
                    SmallCoinEffect.enableEmission = false;
                }
            }
        }
    }

    /// <summary>
    /// 应用加速度的速度
    /// </summary>
    private void ApplyAccelerSpeed()
    {
        // The rocket is measured in meters: it is active while CurrentMeters <= LastAccelerMeters
        // + AccelerMeters. If it is eaten at 1200 m with a 3 s prop at speed 14, it lasts until
        // 1242 m. CurrentMeters ignores the rocket rate, so this is about 3 s while MoveSpeed
        // holds.
        if (IsInMeters(m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters, m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters))
        {
            m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate = m_GameManager.PlayerVarManager.AccelerVar.AccelerRate;
           
            // During a rocket, entering a turn picks the turn state from the road's allowed
            // direction, and Both resolves to Right.
            if (m_GameManager.PlayerVarManager.TurnVar.IsEnterTurn && m_RoadManager != null)
            {
                if (m_RoadManager.CanTurnDirection == AllowTurnDirection.Left)
                {
                    m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Left;
                }
                else if(m_RoadManager.CanTurnDirection == AllowTurnDirection.Right || m_RoadManager.CanTurnDirection == AllowTurnDirection.Both)
                {
                    m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Right;
                }
            }
            // Cubes are lit only until 50 m before the rocket ends. With AccelerMeters 42, the
            // limit is 1200 - 8 = 1192, already passed, so they never light.
            if (IsInMeters(m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters, m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters - 50f))
            {
                m_FlickerManager.SetCubesEnable(true);
            }
        }
        else
        {
            // Outside the window the rate returns to 1; SaveMe ends a rocket by moving
            // LastAccelerMeters to -1000.
            m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate = 1;
            // Cubes are switched off only when no protection is running, so a running protect
            // effect keeps them lit.
            if(m_ProtectedTime <= 0)
            {
                m_FlickerManager.SetCubesEnable(false);
            }
            if (m_CurrentPropType == PropType.火箭)
            {
                m_CurrentPropType = PropType.None;
                m_GameManager.SetCurrentPropType(PropType.火箭, false);
            }
        }
    }

    private IEnumerator BlinkSpeedEffect()
    {
            yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// 应用减速度的速度
    /// </summary>
    private void ApplySlowSpeed()
    {
        // Sets timeScale on every alive frame: SlowRate inside the 沙漏 window and 1 otherwise, so
        // any other timeScale value is overwritten while alive.
        if (IsInTime(m_GameManager.PlayerVarManager.SlowVar.LastSlowTime, m_GameManager.PlayerVarManager.SlowVar.SlowTimeOut))
        {
            Time.timeScale = m_GameManager.PlayerVarManager.SlowVar.SlowRate;
        }
        else
        {
            Time.timeScale = 1;
            if (m_CurrentPropType == PropType.沙漏)
            {
                m_CurrentPropType = PropType.None;
                m_GameManager.SetCurrentPropType(PropType.沙漏, false);
            }
        }
    }

    /// <summary>
    /// 处理无敌
    /// </summary>
    private void ApplyProtection()
    {
        // Three phases: above 2.5 s the body wears the protection material, during the last 2.5 s
        // it blinks, and afterwards the originals return. WutiBlinkState 0, 1 and 2 keep each
        // phase's one-time work to one frame. A 5 s protection gives 2.5 s solid and 2.5 s
        // blinking.
        if (m_ProtectedTime > 0)
        {
            if (m_ProtectedTime > 2.5f)
            {
                //防止多次调用协程
                if(PlayerEffectVar.WutiBlinkState == 0)
                {
                    PlayerEffectVar.MainRender.material = m_GameManager.WudiMaterial;
                    if (PlayerEffectVar.HairMesh != null)
                    {
                        PlayerEffectVar.HairMesh.material = m_GameManager.WudiMaterial;
                    }
                    m_FlickerManager.SetCubesEnable(true);
                }
                // Setting the state to 1 after the swap keeps the materials from being reassigned
                // on later frames.
                PlayerEffectVar.WutiBlinkState = 1;
            }
            else
            {
                if (PlayerEffectVar.WutiBlinkState != 2)
                {
                    // Setting the state to 2 first ensures only one blink coroutine starts.
                    PlayerEffectVar.WutiBlinkState = 2;
                    m_FlickerManager.SetCubesBlink(true);
                    //保证不被多次调用
                    StartCoroutine(BlinkProtectEffect());
                }
                
            }
            // Counts down with scaled deltaTime, so slow motion stretches protection in real time.
            m_ProtectedTime -= Time.deltaTime;
        }
        else
        {
            // Original materials are restored and the protection icon hidden only on the first
            // frame after protection ends. The blink coroutine stops on its own because the state
            // is no longer 2.
            if (PlayerEffectVar.WutiBlinkState != 0)
            {
                PlayerEffectVar.WutiBlinkState = 0;
                m_GameManager.SetCurrentPropType(PropType.保护罩, false);
                PlayerEffectVar.MainRender.material = PlayerEffectVar.OldMaterial;
                if (PlayerEffectVar.HairMesh != null)
                {
                    PlayerEffectVar.HairMesh.material = PlayerEffectVar.HairMaterial;
                }
            }
            // Runs on every unprotected frame; ApplyAccelerSpeed may turn the cubes back on during
            // a rocket.
            m_FlickerManager.SetCubesEnable(false);
            if (m_IgnoreZombieCollider)
            {
                //恢复角色与僵尸的碰撞
                Physics.IgnoreLayerCollision(14, 16, false);
                // Clearing the flag keeps IgnoreLayerCollision from being called again on later
                // frames.
                m_IgnoreZombieCollider = false;
            }
        }
    }

    /// <summary>
    /// Alternates the materials every 0.3 s (scaled time), starting with the originals. It exits
    /// when the blink state leaves 2 or the player dies.
    /// </summary>
    private IEnumerator BlinkProtectEffect()
    {
        bool binkState = false;
        while (PlayerEffectVar.WutiBlinkState == 2 && m_IsAlive)
        {
            if (binkState == false)
            {
                binkState = true;
                PlayerEffectVar.MainRender.material = PlayerEffectVar.OldMaterial;
                if (PlayerEffectVar.HairMesh != null)
                {
                    PlayerEffectVar.HairMesh.material = PlayerEffectVar.HairMaterial;
                }
            }
            else
            {
                binkState = false;
                PlayerEffectVar.MainRender.material = m_GameManager.WudiMaterial;
                if (PlayerEffectVar.HairMesh != null)
                {
                    PlayerEffectVar.HairMesh.material = m_GameManager.WudiMaterial;
                }
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// 应用吸铁石效果
    /// </summary>
    private void ApplyMagnet()
    {
        // Stops the magnet particles once, on the frame the time runs out.
        if (m_MagnetTime > 0f)
        {
            m_MagnetTime -= Time.deltaTime;
            if (m_MagnetTime <= 0f)
            {
                MagnetEffect.enableEmission = false;
            }
        }
    }

    IEnumerator BlinkMagnetEffect()
    {
        bool visible = true;
            yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// 攻击射线检测
    /// </summary>
    private void CheckShotTarget()
    {
        // Both casts start at the controller's center and run along the facing direction.
        Vector3 startPoint = transform.position + m_Controller.center;
        RaycastHit shotHit;
        // The wide cast (radius 3, 60 units, layer 16) only decides whether the gun is drawn. With
        // nothing ahead, the gun is put away only after any reload has finished.
        if (Physics.SphereCast(startPoint, 3f, transform.forward, out shotHit, 60f, m_ShotMask.value))
        {
            m_CurrentRunningState = RunningState.GunRun;
            if (IsLongGun)
            {
                // The gun is re-parented only when the target mount is empty, so the move happens
                // once per switch rather than every frame.
                if (Parent_LongGunOn.childCount <= 0)
                {
                    EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOn);
                }
            }
            else
            {
                if (Parent_ShortGunOn.childCount <= 0)
                {
                    EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOn);
                }
            }
        }
        else
        {
            if (ReloadBulletTime <= 0f)
            {
                m_CurrentRunningState = RunningState.NormalRun;
                if (IsLongGun)
                {
                    if (Parent_LongGunOff.childCount <= 0)
                    {
                        EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOff);
                    }
                }
                else
                {
                    if (Parent_ShortGunOff.childCount <= 0)
                    {
                        EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOff);
                    }
                }
            }
        }
        // The narrower cast (radius 1.5, 50 units) picks the actual target.
        RaycastHit[] hits = Physics.SphereCastAll(startPoint, 1.5f, transform.forward, 50f, m_ShotMask.value);

        if (hits.Length > 0)
        {
            //遍历射线碰到屏障的距离
            foreach (RaycastHit hit in hits)
            {
                // If the current target is still among the hits, the method returns and keeps it
                // unchanged. Otherwise the last hit in the array becomes the target.
                if (m_ShotTargetTransform != null && hit.transform.gameObject.Equals(m_ShotTargetTransform.gameObject))
                {
                    return;
                }
                m_ShotTargetTransform = hit.transform;
            }
            //射击屏障之间是否有障碍物
            if (Physics.Linecast(startPoint, m_ShotTargetTransform.position, m_HallMask.value))
            {
                m_ShotTargetTransform = null;
            }
            // The Gun receives the target, which may be null after the line check, along with this
            // controller.
            m_MyGunObj.GetComponent<Gun>().ShotTarget = m_ShotTargetTransform;
            m_MyGunObj.GetComponent<Gun>().PlayerControl = this;
        }
        else
        {
            m_ShotTargetTransform = null;
            m_MyGunObj.GetComponent<Gun>().ShotTarget = null;
        }

    }

    private void EquipAndOffWeapon(GameObject gun, Transform parentTrans)
    {
        // Re-parents the gun and resets its local transform so it sits exactly on the mount.
        gun.transform.parent = parentTrans;
        gun.transform.localPosition = Vector3.zero;
        gun.transform.localScale = Vector3.one;
        gun.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 应用重力
    /// </summary>
	void ApplyGravity()
	{
		// Flags the apex on the first jumping frame whose vertical speed is at or below zero.
		if (m_CharacterState == CharacterState.Jumping && !m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex 
            && m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed <= 0.0)
		{
			m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = true;
		}
		
		// Gravity only builds up while the last Move reported no ground contact.
		if (!IsGrounded())
		{
            m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed -= m_GameManager.PlayerVarManager.JumpGlideVar.Gravity * Time.deltaTime;
		}
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
	}
    /// <summary>
    /// 进入道路
    /// </summary>
    /// <param name="road"></param>
	public void RoadEnter(Road road)
	{
		// Clearing the last hit object lets any obstacle on the new road count again.
		m_RoadManager = road;
        m_TheHitGameObject = null;
		m_RelivePostion = road.RelivePointTransform.position;
        // With fewer than two start points, the previous direction is kept.
        if (m_RoadManager.StartRoadPoints.Length >= 2)
        {
            Vector3 offset = m_RoadManager.StartRoadPoints[1].position - m_RoadManager.StartRoadPoints[0].position;
            m_MoveDirection = offset.normalized;
            Debug.Log("进入新的道路区域啦！！！name:" + road.gameObject.name);
        }
	}

    public void CornerEnter()
    {
        // Corner flags and the index live on the shared PlayerVarManager; both CornerEnter and
        // CornerEnd reset the index to 0.
        m_GameManager.PlayerVarManager.CornerVariable.IsEnterCorner = true;
        m_GameManager.PlayerVarManager.CornerVariable.IsEndCorner = false;
        m_GameManager.PlayerVarManager.CornerVariable.CornerIndex = 0;
    }

    public void CornerEnd()
    {
        m_GameManager.PlayerVarManager.CornerVariable.IsEnterCorner = false;
        m_GameManager.PlayerVarManager.CornerVariable.IsEndCorner = true;
        m_GameManager.PlayerVarManager.CornerVariable.CornerIndex = 0;
    }

    /// <summary>
    /// 翻下跳台或者静止落下的死亡方式
    /// </summary>
    public void DeapFall()
    {
        // Plays the fall clip, then dies by DeapFall, which skips the monster's approach in Dead.
        animation.Play(m_GameManager.PlayerVarManager.FallDeadAnimation.name);
        Dead(DeadType.DeapFall);
    }

    /// <summary>
    /// Hits the hall.
    /// 撞击碰撞墙体
    /// </summary>
    /// <param name="hallObj">Hall object.</param>
    public void HitHall(GameObject hallObj)
    {
        // Ignores reports while dead and repeat reports for the same object. The object is
        // remembered even while protected, so the same wall cannot kill after protection ends.
        if (!m_IsAlive)
        {
            return;
        }
        if (m_TheHitGameObject != null && m_TheHitGameObject.Equals(hallObj))
        {
            return;
        }
        m_TheHitGameObject = hallObj;
        if (m_ProtectedTime <= 0)
        {
            animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
            Dead(DeadType.HitHall);
        }
    }

    /// <summary>
    /// Hits the edge.
    /// </summary>
    /// <param name="edgeObj">Edge.</param>
    public void HitEdge(GameObject edgeObj)
    {
        if (!m_IsAlive)
        {
            return;
        }
        // Same filtering as HitHall; an unprotected hit leads to Stumbling.
        if (m_TheHitGameObject != null && m_TheHitGameObject.Equals(edgeObj))
        {
            return;
        }
        m_TheHitGameObject = edgeObj;
        if (m_ProtectedTime <= 0)
        {
            Stumbling();
        }
    }

    public bool HitZombie()
    {
        // Has no alive check or repeat filter. Returns true only when the hit killed the
        // character.
        if (m_ProtectedTime > 0)
        {
            return false;
        }
        animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
        Dead(DeadType.HitZombie);
        return true;
    }

    /// <summary>
    /// 绊倒
    /// </summary>
    public void Stumbling()
    {
        m_GameManager.GameAudioManager.PlayMonsterSound();
        Camera.main.GetComponent<CameraShake>().Shake();
        // A countdown below zero means the monster is not chasing, so the stumble brings it back
        // for 10 s. Otherwise the stumble kills: two stumbles within the 10 s chase end the run.
        if (m_MonsterFollowTime < 0f)
        {
            m_GameManager.GameAudioManager.PlaySplatSound();
            m_MonsterFollowTime = 10;
            m_GameManager.MonsterObj.SetActiveRecursively(true);
            TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance, TheMonsterFollow.distance, () =>
            {
            });
        }
        else
        {
            animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
            Dead(DeadType.BarrierHit);
        }
    }

    /// <summary>
    /// Hits the barried.
    /// 撞击屏障
    /// </summary>
    /// <param name="barrier">Barrier.</param>
    public void HitBarrier(GameObject barrier)
    {
        if (!m_IsAlive)
        {
            return;
        }
        // Same filtering as HitHall; an unprotected hit kills.
        if (m_TheHitGameObject != null && m_TheHitGameObject.Equals(barrier))
        {
            return;
        }
        m_TheHitGameObject = barrier;
        if (m_ProtectedTime <= 0)
        {
            animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
            Dead(DeadType.BarrierHit);

        }
    }

    private void Dead(DeadType type)
    {
        // Clears magnet state and disables the controller. Update then stops moving the character
        // because m_IsAlive is false.
        m_IsAlive = false;
        MagnetPositon = Vector3.zero;
        m_MagnetTime = -10;
        //禁用控制器
        gameObject.GetComponent<CharacterController>().enabled = false;
        //如果不是刷怪物死的
        if (type != DeadType.DeapFall)
        {
            // Except for a fall, the monster closes to 0.5 and switches to its eat state once that
            // approach completes.
            m_GameManager.MonsterObj.SetActiveRecursively(true);
            TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance, 0.5f,()=>
            {
                TheMonsterFollow.SetMonsterState(MonsterState.Eat);
            });
        }
        //摄像头停止跟随
        Camera.main.GetComponent<SmoothFollow>().target = null;
        //音效---死亡
        m_GameManager.GameAudioManager.PlayDeathSound(type);
        //延迟然其他地方开启计数效果
        StartCoroutine(m_GameManager.ShowSaveMe((int)this.CurrentScores, (int)this.CurrentMeters, this.CurrentCoins,
                                                animation[m_GameManager.PlayerVarManager.StandDeadAnimation.name].length + 0.3f,
                                                CollectBoxNum));
        Handheld.Vibrate();
    }

    public void SaveMe()
    {
        //关闭加速状态
        m_GameManager.PlayerVarManager.TurnVar.IsEnterTurn = false;
        m_GameManager.PlayerVarManager.TurnVar.IsEnterReadyTurn = false;
        m_GameManager.PlayerVarManager.MagnetVar.LastMagnetTime = -50f;
        m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters = -1000;
        m_ProtectedTime = -10;
        //关闭减速状态
        m_GameManager.PlayerVarManager.SlowVar.LastSlowTime = -50f;
        //关闭滑翔状态
        m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = -50f;
        //摄像机相关状态关闭
        m_CameraFollow.isJump = false;
        TheMonsterFollow.IsJump = false;
        m_LastStumblingTime = -50f;
        // Hides the monster and sets its countdown to -10, so the next stumble summons it back
        // instead of killing.
        m_GameManager.MonsterObj.SetActiveRecursively(false);
        TheMonsterFollow.currentDistance = 3.5f;
        TheMonsterFollow.IsFollow = false;
        TheMonsterFollow.SetMonsterState(MonsterState.Run);
        m_MonsterFollowTime = -10;
        // Clears the current road's objects before the character is placed back at its revive
        // point.
        m_RoadManager.DestroyObjects();
        //复活
        gameObject.GetComponent<CharacterController>().enabled = true;
        //重新生成位置
        transform.position = m_RelivePostion;
        //绑定摄像机
        Camera.main.GetComponent<SmoothFollow>().target = transform;
        // Grants 5 s of protection with zombie collisions off. ApplyProtection turns collisions
        // back on when the protection ends. SaveMe does not set m_IsAlive; Relive does.
        m_ProtectedTime = 5f;
        //禁止主角与僵尸的碰撞
        Physics.IgnoreLayerCollision(14, 16, true);
        //进入僵尸碰撞判定禁用状态
        m_IgnoreZombieCollider = true;
        animation.Play(m_CurrentRunAni.name);
        if (m_RoadManager.StartRoadPoints.Length >= 2)
        {
            Vector3 offset = m_RoadManager.StartRoadPoints[1].position - m_RoadManager.StartRoadPoints[0].position;
            m_MoveDirection = offset.normalized;
            //控制方向不变
            transform.rotation = Quaternion.LookRotation(m_MoveDirection);
        }
        m_CharacterState = CharacterState.Running;
    }

    /// <summary>
    /// 重生
    /// </summary>
    public void Relive()
    {
        m_IsAlive = true;
       
    }

    /// <summary>
    /// 吃到护罩
    /// </summary>
    /// <param name="protectTime">Protect time.</param>
    public void EatProtection(float protectTime)
    {
        // Replaces any remaining protection time rather than adding to it.
        m_ProtectedTime = protectTime;
        m_GameManager.SetCurrentPropType(PropType.保护罩,true);
        m_CurrentPropType = PropType.保护罩;
        m_GameManager.GameAudioManager.PlayHitPropSound();
    }

    /// <summary>
    /// 吃到沙漏
    /// </summary>
    public void EatTimeFunnel()
    {
        // The 沙漏 window starts now, and its length comes from GameManager.GetPropTime.
        m_GameManager.PlayerVarManager.SlowVar.LastSlowTime = Time.time;
        m_GameManager.PlayerVarManager.SlowVar.SlowTimeOut = m_GameManager.GetPropTime(PropType.沙漏);
        m_GameManager.SetCurrentPropType(PropType.沙漏, true);
        m_CurrentPropType = PropType.沙漏;
        m_GameManager.GameAudioManager.PlayHitPropSound();

    }

    public void EatMagnet()
    {
        // A bought magnet level gives its time; without one the magnet lasts 5 s.
        int magnetTime = m_GameManager.GetPropTime(PropType.吸铁石);
        m_MagnetTime = magnetTime > 0 ? magnetTime : 5f;
        MagnetEffect.enableEmission = true;
        m_GameManager.GameAudioManager.PlayHitPropSound();
    }

    /// <summary>
    /// 吃到火箭
    /// </summary>
    public void EatRocket()
    {
        // Pushes LastProtectMeters to -1000, which ends the meter-based protection timer on
        // PlayerVarManager.
        m_GameManager.PlayerVarManager.ProtectVar.LastProtectMeters = -1000;
        m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters = CurrentMeters;
        // The rocket's time in seconds becomes the meters counted in that time.
        m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters = m_GameManager.GetPropTime(PropType.火箭) * m_GameManager.PlayerVarManager.MoveSpeed;
        m_GameManager.SetCurrentPropType(PropType.火箭, true);
        m_CurrentPropType = PropType.火箭;
        m_GameManager.GameAudioManager.PlayHitPropSound();
    }

    /// <summary>
    /// 吃到金币
    /// </summary>
    public void EatCoin(int coinValue, bool isbigCoin)
    {
        // Coins are added and shown at once. A big coin uses the prop sound and leaves the pitch
        // chain alone.
        CurrentCoins += coinValue;
        m_GameManager.GUIManager.ShowGameGold(CurrentCoins);
        //吃coin的特效
        if (isbigCoin == true)
        {
            BigCoinEffect.enableEmission = true;
            m_GameManager.GameAudioManager.PlayHitPropSound();
        }
        else
        {
            SmallCoinEffect.enableEmission = true;
            m_GameManager.GameAudioManager.PlayEatCoinSound(m_EatCoinAudioPitch);
            m_EatCoinAudioTime = 0.5f;
            m_EatCoinAudioPitch += 0.15f;
        }
        // Either coin type restarts the 1 s particle window.
        m_CoinEffectTime = 1f;
    }

    public bool IsGrounded()
    {
        // Reflects only the last Move call in Update.
        return ((m_CollisionFlags & CollisionFlags.CollidedBelow) != 0);
    }

    private void CharacterAnimationControl()
    {
        if (m_CharacterState == CharacterState.Running)
        {
            if (m_CurrentRunningState == RunningState.NormalRun)
            {
                // Run clip speed is MoveSpeed / 14, clamped to [1, 13.5]: 14 gives 1, 17 gives
                // about 1.21, and 10 is clamped up to 1.
                animation[m_CurrentRunAni.name].speed = Mathf.Clamp(m_GameManager.PlayerVarManager.MoveSpeed / 14f, 1f, 13.5f);
                animation[m_CurrentRunAni.name].wrapMode = WrapMode.Loop;
                animation.CrossFade(m_CurrentRunAni.name);
            }
            else
            {
                string currentAniName = string.Empty;
                if(IsLongGun)
                {
                    currentAniName = m_GameManager.PlayerVarManager.LongGunRunAnimation.name;
                }
                else
                {
                    currentAniName = m_GameManager.PlayerVarManager.ShortGunRunAnimation.name ;
                }
                animation[currentAniName].speed = Mathf.Clamp(m_GameManager.PlayerVarManager.MoveSpeed / 14f, 1f, 13.5f);
                animation[currentAniName].wrapMode = WrapMode.Loop;
                animation.CrossFade(currentAniName);
            }
        }
        else if (m_CharacterState == CharacterState.Jumping)
        {
            // The jump clip plays at 0.7 speed with the default wrap mode.
            animation[m_GameManager.PlayerVarManager.JumpPoseAnimation.name].speed = 0.7f;
            animation[m_GameManager.PlayerVarManager.JumpPoseAnimation.name].wrapMode = WrapMode.Default;
            animation.CrossFade(m_GameManager.PlayerVarManager.JumpPoseAnimation.name);
        }
        else if (m_CharacterState == CharacterState.Gliding)
        {
            // ClampForever holds the last glide frame until the state changes.
            animation[m_GameManager.PlayerVarManager.GlideAnimation.name].wrapMode = WrapMode.ClampForever;
            animation.CrossFade(m_GameManager.PlayerVarManager.GlideAnimation.name);
        }
    }

    private enum CharacterState
    {
        Running = 1,
        Jumping = 2,
        Gliding = 3
    }
    /// <summary>
    /// 枪的状态
    /// </summary>
    private enum RunningState
    {
        NormalRun,
        GunRun
    }

    private float GetTime()
    {
        // Game time excluding the most recent pause: after a pause at 20 s and a resume at 25 s,
        // time 30 gives 25.
        return Time.time - GetPauseTime();
    }

    private float GetPauseTime()
    {
        float lastTempTime = 0;
        // If the pause is more recent than the resume, it is still in progress and is measured up
        // to now.
        if (m_LastContinueTime >= m_LastPauseTime)
        {
            lastTempTime = m_LastContinueTime;
        }
        else
        {
            lastTempTime = Time.time;
        }
        return lastTempTime - m_LastPauseTime;
    }

    private bool IsInTime(float lastTime, float timeOut)
    {
        // Inclusive, so the effect is still active at exactly lastTime + timeOut.
        if (lastTime + timeOut >= GetTime())
        {
            return true;
        }
        return false;
    }

    private bool IsInMeters(float lastMeters, float metersOut)
    {
        // Inclusive in meters, matching IsInTime.
        if (lastMeters + metersOut >= CurrentMeters)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否是跑的状态
    /// </summary>
    /// <returns><c>true</c> if this instance is running state; otherwise, <c>false</c>.</returns>
    public bool IsRunningState()
    {
        return m_CharacterState == CharacterState.Running;
    }
    /// <summary>
    /// 是否正在使用磁铁
    /// </summary>
    /// <returns><c>true</c> if this instance is in magnet time; otherwise, <c>false</c>.</returns>
    public bool IsInMagnetTime()
    {
        return m_MagnetTime > 0;
    }

    public bool IsGlide()
    {
        // True during a glide window even if the state is not Gliding at that moment.
        return IsInTime(m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime, m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout);
    }

    public bool IsAlive()
    {
        return m_IsAlive;
    }
}
