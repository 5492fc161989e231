using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 道路
/// On every road piece: the revive point, the start points that give the run direction, the turn
/// allowed, and the piece's spawners. Once entered (IsEnter, set by RoadEnter) a piece not yet
/// loaded asks the RoadManager for the next piece.
/// </summary>
public class Road : MonoBehaviour {
	public Transform RelivePointTransform;
	public Transform[] StartRoadPoints;
	public AllowTurnDirection CanTurnDirection = AllowTurnDirection.None;
	/// <summary>
	/// Percent chance each barrier spawner places a barrier.
	/// </summary>
	public int BarrierPb = 50;
	[HideInInspector]
	public bool IsEnter;
	
	private RoadManager m_RoadManager;
	private CreateBarrier[] m_CreateBarriers;
	private CreateCoins[] m_CreateCoins;
	private CreateProp[] m_CreateProps;
	private CreateBoss[] m_CreateBosses;
	private List<GameObject> m_CreatedObjects = new List<GameObject>();
	
	void Awake()
	{
		m_CreateBarriers = GetComponentsInChildren<CreateBarrier>();
		m_CreateCoins = GetComponentsInChildren<CreateCoins>();
		m_CreateProps = GetComponentsInChildren<CreateProp>();
		m_CreateBosses = GetComponentsInChildren<CreateBoss>();
	}
	
	void Start()
	{
		m_RoadManager = GameObject.Find("RoadManager").GetComponent<RoadManager>();
	}
	
	void Update()
	{
		if(IsEnter)
		{
			IsEnter = false;
			RoadSetting rs = GetComponent<RoadSetting>();
			if(!rs.IsLoadedRoad)
			{
				rs.IsLoadedRoad = true;
				m_RoadManager.SetRoad(rs.TagDirection, rs.TagDirection != RoadDirection.None);
			}
		}
	}
	
	public void CreateObjects()
	{
		foreach(CreateBarrier cb in m_CreateBarriers)
		{
			KeepObject(cb.CreateObject(BarrierPb));
		}
		foreach(CreateCoins cc in m_CreateCoins)
		{
			cc.CreateObject();
		}
		foreach(CreateProp cp in m_CreateProps)
		{
			KeepObject(cp.CreateObject());
		}
		foreach(CreateBoss cb in m_CreateBosses)
		{
			KeepObject(cb.CreateObject());
		}
	}
	
	void KeepObject(GameObject go)
	{
		if(go != null)
		{
			m_CreatedObjects.Add(go);
		}
	}
	
	public void DestroyObjects()
	{
		foreach(GameObject go in m_CreatedObjects)
		{
			// Items picked up and zombies killed are gone already.
			if(go != null)
			{
				Destroy(go);
			}
		}
		m_CreatedObjects.Clear();
		foreach(CreateCoins cc in m_CreateCoins)
		{
			cc.DestroyObject();
		}
	}
}
