/*
 * Per-run player state kept as plain data classes. PlayerVar groups them, GameManager holds that
 * object as PlayerVarManager, and GameInit resets it by replacing each nested object with a new
 * instance.
 */
using System;

/// <summary>
/// Only SmoothSpeed is serialized and editable in the Inspector. The other fields are runtime state
/// that Unity neither saves nor shows.
/// </summary>
[Serializable]
public class CornerVariables
{
    [NonSerialized]
    public bool IsEnterCorner;

    [NonSerialized]
    public bool IsEndCorner;

    [NonSerialized]
    public int CornerIndex;

    [NonSerialized]
    public UnityEngine.Vector3 CornerForward = UnityEngine.Vector3.zero;

    [NonSerialized]
    public UnityEngine.Vector3 CornerToOther = UnityEngine.Vector3.zero;

    [NonSerialized]
    public UnityEngine.Vector3 NewCornerMoveDirection = UnityEngine.Vector3.zero;

    public float SmoothSpeed = 3;
}

/// <summary>
/// Not marked Serializable, so Unity neither serializes nor shows this nested object. Its flags
/// start false and its turn state starts at None.
/// </summary>
public class TurnVar
{
    public bool IsEnterReadyTurn;

    public bool IsEnterTurn;

    public PlayerTurnState CurrentTrunState = PlayerTurnState.None;
}

/// <summary>
/// AccelerRate is the only serialized value here. GameInit replaces this object, so the runtime
/// fields start again from these initial values.
/// </summary>
[Serializable]
public class AccelerVar
{
    [NonSerialized]
    public float LastAccelerMeters = -50;

    [NonSerialized]
    public float AccelerMeters = 5;

    public float AccelerRate = 1.5f;

    [NonSerialized]
    public float CurrentAccelerRate = 1;
}

/// <summary>
/// Only SlowRate is serialized. The last-time and time-out fields return to these values whenever
/// the object is replaced.
/// </summary>
[Serializable]
public class SlowVar
{
    [NonSerialized]
    public float LastSlowTime = -50;

    [NonSerialized]
    public float SlowTimeOut = 5;

    public float SlowRate = 0.5f;
}

/// <summary>
/// The run variables on GameManager.PlayerVarManager: speeds, attack and score rates, the effect
/// variables (GameInit renews them each run) and the clips CharacterControl plays.
/// </summary>
[Serializable]
public class PlayerVar
{
    public float MoveSpeed = 14;

    public float HorizontalSpeed = 15;

    public float LastAttackTime = -50;

    public float AttackTimeOut = 2;

    /// <summary>
    /// Score gained per metre run.
    /// </summary>
    public float ScoreAddRate = 10;

    /// <summary>
    /// GameInit replaces every nested object below, so values set on them in the Inspector last
    /// only until it first runs.
    /// </summary>
    public JumpGlideVar JumpGlideVar = new JumpGlideVar();

    public CornerVariables CornerVariable = new CornerVariables();

    public AccelerVar AccelerVar = new AccelerVar();

    public SlowVar SlowVar = new SlowVar();

    public MagnetVar MagnetVar = new MagnetVar();

    public ProtectVar ProtectVar = new ProtectVar();

    public TurnVar TurnVar = new TurnVar();

    public UnityEngine.AnimationClip GlideAnimation;

    public UnityEngine.AnimationClip BoyRunAnimation;

    public UnityEngine.AnimationClip GirlRunAnimation;

    public UnityEngine.AnimationClip FallDeadAnimation;

    public UnityEngine.AnimationClip StandDeadAnimation;

    public UnityEngine.AnimationClip LongGunRunAnimation;

    public UnityEngine.AnimationClip ShortGunRunAnimation;

    public UnityEngine.AnimationClip JumpPoseAnimation;
}
