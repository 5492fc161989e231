/*
 * Per-piece road state: exit direction, branch tag, pool flags, lamp objects and length.
 */
using UnityEngine;

public class RoadSetting : MonoBehaviour {

	public RoadDirection thisRoadDirection;//用于下一条路此路的结尾select
	public RoadDirection TagDirection = RoadDirection.None;
	public bool IsUsing = false;
	public bool IsLoadedRoad = false;
	public GameObject[] Brights;
	public float RoadSize = 88f;

}
