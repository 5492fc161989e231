/*
 * Plain data holders for the player. They hold prefab references that GameManager.Awake fills from
 * Resources, renderer and particle handles, and jump, magnet and protect state that GameInit
 * renews.
 */
using System;
using UnityEngine;

/// <summary>
/// Not Serializable, so every field is assigned in code by GameManager.Awake from the Barriers,
/// Zombies and Items resource folders.
/// </summary>
public class PrefabObjects
{
    [HideInInspector]
    public GameObject Barrier_OilBox;
    [HideInInspector]
    public GameObject Barrier_OldCar;
    [HideInInspector]
    public GameObject Barrier_RoadCone;
    [HideInInspector]
    public GameObject Barrier_TrackCar;
    [HideInInspector]
    public GameObject Barrier_Stone;

    [HideInInspector]
    public GameObject Zombie_A;
    [HideInInspector]
    public GameObject Zombie_B;
    [HideInInspector]
    public GameObject Boss;

    [HideInInspector]
    public GameObject BigCoin;

    [HideInInspector]
    public GameObject Prop_Magnet;

    [HideInInspector]
    public GameObject Box;

    [HideInInspector]
    public GameObject Prop_QianDai;
}

[Serializable]
public class PlayerEffect
{
    [HideInInspector]
    public Material OldMaterial;

    public ParticleSystem Speed_Particle;

    public MeshRenderer HairMesh;

    public Material HairMaterial;

    [HideInInspector]
    public byte SpeedBlinkState = 0;

    public Renderer MainRender;

    [HideInInspector]
    public byte WutiBlinkState = 0;
}

/// <summary>
/// Gravity, JumpHeight, GlideTimeout and the three animation speeds are serialized tuning values.
/// VerticalSpeed, LastGlideTime and JumpingReachedApex are runtime state, reset whenever GameInit
/// creates a new instance.
/// </summary>
[Serializable]
public class JumpGlideVar
{
    [NonSerialized]
    public float VerticalSpeed;

    public float Gravity = 10;

    public float JumpHeight = 1.2f;

    public float GlideTimeout = 0.9f;

    [NonSerialized]
    public float LastGlideTime = -50;

    public float JumpAnimationSpeed = 1.3f;

    public float GlideMaxAnimationSpeed = 1;

    public float LandAnimationSpeed = 1;

    [NonSerialized]
    public bool JumpingReachedApex;
}

/// <summary>
/// Both fields are NonSerialized, so nothing here is saved or shown in the Inspector, and
/// ProtectVar below is the same.
/// </summary>
[Serializable]
public class MagnetVar
{
    [NonSerialized]
    public float MagnetTimeOut;

    [NonSerialized]
    public float LastMagnetTime = -50;
}

[Serializable]
public class ProtectVar
{
    [NonSerialized]
    public float ProtectMeters;

    [NonSerialized]
    public float LastProtectMeters = -50;
}
