/*
 * Builds an endless chain of road pieces. Start reads the road-name order from an XML resource,
 * and InitRoads lays the start piece plus two more. Each later SetRoad appends one piece after the
 * tail, or both branches after a split piece. Pieces are reused from a pool matched by name or
 * loaded from Resources, and retired ones are parked at y 2000 and marked free. After a split,
 * SetRoad with deleteRoad must discard the unchosen branch before anything more is appended.
 */
using UnityEngine;

using System.Xml;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour {

	/// <summary>
	/// The live chain in placement order; the last entry is the tail the next piece attaches to.
	/// </summary>
	private List<GameObject> RoadObjectList;

	/// <summary>
	/// Names still to place, consumed from the front; refilled from RoadInstanceListSave, the full
	/// XML order, whenever it runs empty.
	/// </summary>
	private List<string> RoadInstanceList;
	private List<string> RoadInstanceListSave;

	/// <summary>
	/// Pool of every road instance made; a piece is reused when its name matches and IsUsing is
	/// false.
	/// </summary>
	[HideInInspector]
	public List<RoadSetting> RoadsInstancedList = new List<RoadSetting>();

	/// <summary>
	/// The two branches of a split, Left at index 0 and Right at index 1, held until one is chosen.
	/// </summary>
	private List<RoadSetting> LeftAndRightRoadList = new List<RoadSetting>();

	[SerializeField]
	private FlickerManager m_FlickerManager;

	/// <summary>
	/// Counts pieces placed since InitRoads; objects are created only on the third and later ones.
	/// </summary>
	private int m_RoadLoaded;

	void Start () {
		RoadInstanceListSave = GetRoadData ("RoadSettings");
		InitRoads();
	}

	public void InitRoads () {
		// Every pooled piece is parked and freed, then the chain restarts from the start road,
		// found by name at the origin. The name queue starts empty here, so the first SetNextRoad
		// refills it from the top of the saved list.
		m_RoadLoaded = 0;
		RoadInstanceList = new List<string> ();
		RoadInstanceList.AddRange (RoadInstanceList);
		LeftAndRightRoadList = new List<RoadSetting> ();
		for (int j = 0, count = RoadsInstancedList.Count; j < count; j++) {
			RoadsInstancedList [j].transform.position = new Vector3 (0, 2000, 0);
			RoadsInstancedList [j].transform.GetComponent<Road> ().DestroyObjects ();
			RoadsInstancedList [j].TagDirection = RoadDirection.None;
			RoadsInstancedList [j].IsUsing = false;
			RoadsInstancedList [j].IsLoadedRoad = false;
		}

		RoadObjectList = new List<GameObject> (); 
		GameObject StartRoad = GameObject.Find ("3CR_Start_50");
		StartRoad.transform.position = Vector3.zero;
		RoadSetting rs = StartRoad.GetComponent<RoadSetting>();
		rs.IsUsing = true;
		RoadsInstancedList.Add (rs);
		StartRoad.GetComponent<RoadSetting> ().IsLoadedRoad = false;
		if (!RoadObjectList.Contains(StartRoad)) {
			RoadObjectList.Add(StartRoad);
		}

		SetRoad (RoadDirection.Forward, false);
		SetRoad (RoadDirection.Forward, false);

	}

	/// <summary>
	/// The direction argument only selects which branch to drop; the new piece's direction comes
	/// from the tail's thisRoadDirection.
	/// </summary>
	public void SetRoad (RoadDirection direction, bool deleteRoad) {//实体化 road
		if (deleteRoad) {
			if(LeftAndRightRoadList.Count < 2) {
				Debug.Log(LeftAndRightRoadList.Count);
				Debug.LogError("road is null");
			} else {
				RoadSetting road = null;
				switch (direction) {
					// Left drops index 1, the Right branch, and Right drops index 0, so the kept
					// branch stays the tail of RoadObjectList.
					case RoadDirection.Left :
						road = LeftAndRightRoadList[1];
						break ;
					case RoadDirection.Right :
						road = LeftAndRightRoadList[0];
						break ;
				}

				road.transform.position = new Vector3 (0, 2000, 0);
				road.GetComponent<Road> ().DestroyObjects ();
				road.GetComponent<RoadSetting> ().IsUsing = false;
				road.GetComponent<RoadSetting> ().IsLoadedRoad = false;
				RoadObjectList.Remove(road.gameObject);
				LeftAndRightRoadList[0].TagDirection = RoadDirection.None;
				LeftAndRightRoadList[1].TagDirection = RoadDirection.None;
				LeftAndRightRoadList = new List<RoadSetting>();
			}
		} 
		// While both branches of a split wait for the player's choice, nothing is appended.
		if (!deleteRoad && LeftAndRightRoadList.Count >= 2) {
			return;
		}
		int oCount = RoadObjectList.Count;
		Transform parent = RoadObjectList [oCount - 1].transform;
		RoadDirection roadPreviousDirection = parent.GetComponent<RoadSetting> ().thisRoadDirection;
		switch (roadPreviousDirection) {//创建另一条路
			case RoadDirection.Forward :
				SetNextRoad (parent, RoadDirection.Forward, false, false);
				break ;
			case RoadDirection.Left :
				SetNextRoad (parent, RoadDirection.Left, false, false);
				break ;
			case RoadDirection.Right :
				SetNextRoad (parent, RoadDirection.Right, false, false);
				break ;
			case RoadDirection.LeftAndRight :
				SetNextRoad (parent, RoadDirection.Left, true, true);
				SetNextRoad (parent, RoadDirection.Right, false, true);
				break ;
		}
	}

	private void SetNextRoad (Transform parent, RoadDirection direction, bool leftandright, bool add) {//实体化 connectroad
		int oCount = RoadObjectList.Count;
		if (RoadInstanceList.Count <= 0) {
			RoadInstanceList = new List<string> ();
			RoadInstanceList.AddRange (RoadInstanceListSave);
		}
		// Takes the head of the queue and reuses a free pooled piece of that name, or instantiates
		// a new one.
		string name = RoadInstanceList [0];
		GameObject goRoad = null;
		RoadSetting road = RoadsInstancedList.Find(
			delegate (RoadSetting item) {
				return item.name.Equals(name) && !item.IsUsing;
			}
		);
		if (road) {
			Debug.Log ("预加载");
			goRoad = road.gameObject;
			road.IsLoadedRoad = false;
		} else {
			Debug.Log ("新加载" + name);
			road = CreateRoad (name);
			goRoad = road.gameObject;
			RoadsInstancedList.Add(road);

			// A new piece's first lamp has its colliders and renderer turned off and is registered
			// with FlickerManager.
			if (road.Brights.Length > 0) {
				GameObject LampBright = road.Brights[0];

				if (LampBright.GetComponent<BoxCollider>() != null) {
					LampBright.GetComponent<BoxCollider> ().enabled = false;
				}
				if (LampBright.GetComponent<MeshCollider>() != null) {
					LampBright.GetComponent<MeshCollider> ().enabled = false;
				}
				if (LampBright.GetComponent<MeshRenderer>() != null) {
					LampBright.GetComponent<MeshRenderer> ().enabled = false;
				}

				m_FlickerManager.AddFlicker(road.Brights[0]);
				m_FlickerManager.UpdateFlickerStatus();
			}
		}

		m_RoadLoaded ++;
		if(m_RoadLoaded > 2) {
			goRoad.GetComponent<Road> ().CreateObjects ();
		}

		goRoad.GetComponent<RoadSetting> ().IsUsing = true;
		RoadInstanceList.RemoveAt (0);

		// Parenting to the tail makes the offset and turn local to it, and unparenting afterwards
		// keeps the world pose. With a tail of 88 and a new piece of 120, dis is 104, so a Left
		// piece sits at local (-104, 0, 0) turned 270°.
		goRoad.transform.parent = parent;
		Quaternion qua = new Quaternion ();
		Vector3 pos = Vector3.zero;
		RoadSetting currentRoad = parent.GetComponent<RoadSetting>();
		float thisRoadSize = goRoad.GetComponent<RoadSetting>().RoadSize;
		float dis = (currentRoad.RoadSize + thisRoadSize) / 2;
		switch (direction) {
			case RoadDirection.Forward :
				pos = new Vector3 (0, 0, dis);
				qua.eulerAngles = Vector3.zero;
				break ;
			case RoadDirection.Left :
				pos = new Vector3 (-dis, 0, 0);
				qua.eulerAngles = new Vector3 (0, 270, 0);
				break ;
			case RoadDirection.Right :
				pos = new Vector3 (dis, 0, 0);
				qua.eulerAngles = new Vector3 (0, 90, 0);
				break ;		
		}

		if (add) {
			RoadSetting rs = goRoad.GetComponent<RoadSetting>();
			rs.TagDirection = direction;
			LeftAndRightRoadList.Add(rs);
		}
		
		goRoad.transform.localPosition = pos;
		goRoad.transform.localRotation = qua;
		goRoad.transform.parent = null;

		RoadObjectList.Add(goRoad);
		oCount = RoadObjectList.Count;
		// After a non-branch addition the chain is cut back to four by parking the oldest piece.
		if (oCount > 4 && !leftandright) {
			RoadObjectList [0].transform.position = new Vector3 (0, 2000, 0);
			RoadObjectList [0].GetComponent<Road> ().DestroyObjects ();
			RoadObjectList [0].GetComponent<RoadSetting> ().IsUsing = false;
			RoadObjectList [0].GetComponent<RoadSetting> ().IsLoadedRoad = false;
			RoadObjectList.RemoveAt (0);

		}
	}

	private void PreInstanceRoads () {//预实例化一部分可能会使用到的Road，OrderList相关联
		// Fills the pool with 14 pieces: three of each turn, two each of street, tunnel and
		// bridge, and one forest and one corner.
		List<string> preInstGameRoadName1 = new List<string> ();
		preInstGameRoadName1.Add("Land_TurnLeft_88");
		preInstGameRoadName1.Add("Land_TurnRight_88");
		for (int i = 0; i < 3; i++) {
			RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [0]));
			RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [1]));
		}

		preInstGameRoadName1 = new List<string> ();
		preInstGameRoadName1.Add("Land_Street_88");
		preInstGameRoadName1.Add("Land_Tunnel_88");
		preInstGameRoadName1.Add("Land_Bridge_88");
		for (int i = 0; i < 2; i++) {
			RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [0]));
			RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [1]));
			RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [2]));
		}

		preInstGameRoadName1 = new List<string> ();
		preInstGameRoadName1.Add("Land_Forest_120");
		preInstGameRoadName1.Add("Land_Corner_88");
		RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [0]));
		RoadsInstancedList.Add(CreateRoad(preInstGameRoadName1 [1]));
	}

	private RoadSetting CreateRoad (string name) {
		Debug.Log (name);
		GameObject road = Instantiate(Resources.Load ("Roads/3dCityRun/" + name)) as GameObject;
		// Dropping Unity's "(Clone)" suffix lets the name match in SetNextRoad find this piece.
		road.name = name;
		road.transform.position = new Vector3(0, 2000, 0);
		return road.GetComponent<RoadSetting>();
	}

	//获取子物体
	private List<string> GetRoadData (string xml){
		// Returns the name attribute of each child of the root in file order, which sets the
		// placement order.
		List<string> roadName = new List<string> ();
		TextAsset xmlStr = new TextAsset ();
		xmlStr = (TextAsset)Resources.Load("XML/" + xml, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(xmlStr.text);
		XmlNode oRoadList = xmlDoc.DocumentElement;
		foreach (XmlElement item in oRoadList) {
			roadName.Add(item.Attributes["name"].Value);
		}
		return roadName;
	}
}
