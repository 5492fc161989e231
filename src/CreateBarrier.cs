/*
 * Spawns at most one random obstacle per CreateObject call. Once the player is past 500 meters,
 * Awake raises the oil box and track car weights by 12, and past 4500 meters by 20. CreateRange
 * then lays the five weights end to end as half-open ranges. CreateObject first rolls against pb,
 * then maps a second 0 to 99 roll into those ranges. It instantiates the matching prefab under a
 * random barrier point and attaches a NewPlayerGuide if that obstacle type is still unseen.
 */
using UnityEngine;

/// <summary>
/// 创建障碍
/// </summary>
public class CreateBarrier : MonoBehaviour {

    /// <summary>
    /// The stone weight defaults to 0, which gives stone no range unless it is set in the
    /// Inspector.
    /// </summary>
    public int StonePb;
  
    public Transform[] BarrierPoints;


    /// <summary>
    /// Weights are slots on a 0 to 99 roll. If their sum is over 100, later ranges are cut off; if
    /// under, the remainder spawns nothing.
    /// </summary>
    public int OilBoxPb = 25;
    public int TrackCarPb = 25;
    public int OldCarPb = 25;
    public int RoadConePb = 25;
    /// <summary>
    /// Each array holds [start, end) on the roll, or -1,-1 when its weight is not positive.
    /// </summary>
    int[] m_OilBoxRange = new int[2];
    int[] m_OldCarRange = new int[2];
    int[] m_RoadConeRange = new int[2];
    int[] m_TrackCarRange = new int[2];
    int[] m_StoneRange = new int[2];

    
    public string key = "222";
    void Awake()
    {
		// Weights are adjusted only here, so the distance when this spawner wakes decides them;
		// with no player, the defaults stand.
		if(GameManager.Instance != null && GameManager.Instance.Player != null && GameManager.Instance.Player.GetComponent<CharacterControl>().CurrentMeters > 500f && GameManager.Instance.Player.GetComponent<CharacterControl>().CurrentMeters <= 4500f)
		{
            if (OilBoxPb > 0)
            {
                OilBoxPb += 12;
            }

            if (TrackCarPb > 0)
            {
                TrackCarPb += 12;
            }

		}
        else if (GameManager.Instance != null && GameManager.Instance.Player != null && GameManager.Instance.Player.GetComponent<CharacterControl>().CurrentMeters > 4500f)
		{
            
            if (OilBoxPb > 0)
            {
                OilBoxPb += 20;
            }

            if (TrackCarPb > 0)
            {
                TrackCarPb += 20;
            }

		}

        // With defaults past 500 meters: oil box is 0 to 37, track car 37 to 74, old car 74 to 99,
        // road cone 99 to 124, and stone has no range. A roll of 80 gives an old car, and road
        // cone only catches 99.
        int totalPb = 0;

        CreateRange(ref totalPb, OilBoxPb, m_OilBoxRange);
        CreateRange(ref totalPb, TrackCarPb, m_TrackCarRange);
        CreateRange(ref totalPb, OldCarPb, m_OldCarRange);
        CreateRange(ref totalPb, RoadConePb, m_RoadConeRange);
        CreateRange(ref totalPb, StonePb, m_StoneRange);
    }

    void CreateRange(ref int range, int barrierPb, int[] barrierRange)
    {
        // A zero or negative weight gets -1,-1, which no roll from 0 upward can match.
        if (barrierPb > 0)
        {
            barrierRange[0] = range;
            range = range + barrierPb;
            barrierRange[1] = range;
        }
        else
        {
            barrierRange[0] = -1;
            barrierRange[1] = -1;
        }
    }

    public GameObject CreateObject(int pb)
    {

        
        // pb is a percent chance: 30 spawns on rolls 0 to 29, 0 never spawns, and 100 or more
        // always spawns.
        int randValue = Random.Range(0, 100);

        if (randValue >= pb)
        {
            return null;
        }


        int barrierValue = Random.Range(0, 100);

        Transform parentTrans = null;

        // An empty point list falls back to this spawner's own transform.
        if (BarrierPoints.Length > 0)
        {
            parentTrans = BarrierPoints[Random.Range(0, BarrierPoints.Length)];
        }

        if (parentTrans == null)
        {
            parentTrans = transform;
        }



        GameObject barrierGo = null;
        //油桶
        if (barrierValue >= m_OilBoxRange[0] && barrierValue < m_OilBoxRange[1])
        {
            barrierGo = InstantiatePrefab(GameManager.Instance.AllPrefab.Barrier_OilBox, parentTrans);

            // The guide is added only while GameManager reports 0 for this name. NewPlayerGuide
            // gets the same name and a style so it can show and record the hint.
            if (GameManager.Instance.GetPlayerPrefsValue("Barrier_OilBox") == 0)
            {
                NewPlayerGuide newerGuide = barrierGo.AddComponent<NewPlayerGuide>();
                newerGuide.BarrierNames = "Barrier_OilBox";
                newerGuide.GuideStyle = NewerGuides.Guide_Wave;
            }

            return barrierGo;
        }
        else if (barrierValue >= m_OldCarRange[0] && barrierValue < m_OldCarRange[1])
        {
            barrierGo = InstantiatePrefab(GameManager.Instance.AllPrefab.Barrier_OldCar, parentTrans);
            if (GameManager.Instance.GetPlayerPrefsValue("Barrier_OldCar") == 0)
            {
                NewPlayerGuide newerGuide = barrierGo.AddComponent<NewPlayerGuide>();
                newerGuide.BarrierNames = "Barrier_OldCar";
                newerGuide.GuideStyle = NewerGuides.Guide_Jump;
            }
            return barrierGo;
        }
        else if (barrierValue >= m_RoadConeRange[0] && barrierValue < m_RoadConeRange[1])
        {
            barrierGo = InstantiatePrefab(GameManager.Instance.AllPrefab.Barrier_RoadCone, parentTrans);
            if (GameManager.Instance.GetPlayerPrefsValue("Barrier_RoadCone") == 0)
            {
                NewPlayerGuide newerGuide = barrierGo.AddComponent<NewPlayerGuide>();
                newerGuide.BarrierNames = "Barrier_RoadCone";
                newerGuide.GuideStyle = NewerGuides.Guide_Jump;
            }
            return barrierGo;
        }
        else if (barrierValue >= m_TrackCarRange[0] && barrierValue < m_TrackCarRange[1])
        {
            barrierGo = InstantiatePrefab(GameManager.Instance.AllPrefab.Barrier_TrackCar, parentTrans);
            if (GameManager.Instance.GetPlayerPrefsValue("Barrier_TrackCar") == 0)
            {
                NewPlayerGuide newerGuide = barrierGo.AddComponent<NewPlayerGuide>();
                newerGuide.BarrierNames = "Barrier_TrackCar";
                newerGuide.GuideStyle = NewerGuides.Guide_Wave;
            }
            return barrierGo;
        }
        else if (barrierValue >= m_StoneRange[0] && barrierValue < m_StoneRange[1])
        {
            barrierGo = InstantiatePrefab(GameManager.Instance.AllPrefab.Barrier_Stone, parentTrans);
            if (GameManager.Instance.GetPlayerPrefsValue("Barrier_Stone") == 0)
            {
                NewPlayerGuide newerGuide = barrierGo.AddComponent<NewPlayerGuide>();
                newerGuide.BarrierNames = "Barrier_Stone";
                newerGuide.GuideStyle = NewerGuides.Guide_Wave;
            }
            return barrierGo;
        }
        // Reached when the roll lands in the part of 0 to 99 that no weight covers.
        return null;
    }

    GameObject InstantiatePrefab(GameObject prefab,Transform parentTrans)
    {
        GameObject go = Instantiate(prefab) as GameObject;

        // The object sits at the chosen point's origin and keeps the prefab's world rotation.
        go.transform.parent = parentTrans;

        go.transform.localPosition = Vector3.zero;
        return go;
    }
}
