/*
 * Picks one prop kind per call with equal odds: a magnet, a box, or a coin bag when GameManager
 * reports time left for PropType.金币包. Each creator then rolls its own chance: magnet 30, box 20,
 * coin bag 50 in 100. It places the prop at this transform's origin with zero local rotation.
 * Before the distance check, a magnet appears on about one call in ten.
 */
using UnityEngine;
  
public class CreateProp : MonoBehaviour 
{
	public int BoxPb = 10;
	public int MagnetPb = 20;
	// Use this for initialization
	void Start () 
	{
	
	}
	public  GameObject CreateObject()
	{
        // Integer Range excludes 3, giving 0, 1 or 2.
        int randValue = Random.Range(0, 3);

        if (randValue == 0)
        {
            return CreateMagnet();
        }
        else if (randValue == 1)
        {
            return CreateBox();
        }
        else if (GameManager.Instance.GetPropTime(PropType.金币包) > 0)
        {
            return CreateQianDai();
        }
        else
        {
            return null;
        }
	}

    GameObject CreateQianDai()
	{
        
        int randValue = Random.Range(0, 100);
		if(randValue >= 50)
		{
            return null;
		}
        
		GameObject propGo = Instantiate(GameManager.Instance.AllPrefab.Prop_QianDai) as GameObject;
		
		propGo.transform.parent = transform;
		
		propGo.transform.localPosition = Vector3.zero;
		propGo.transform.localEulerAngles = Vector3.zero;
		
		return propGo; 
	}
	
    GameObject CreateMagnet()
	{
        
        int randValue = Random.Range(0, 100);
        if(randValue >= 30)
		{
            return null;
		}
        
        // A magnet is refused within 150 units of the last one placed, whose spot is recorded in
        // MagnetPositon on the player.
        if((GameManager.Instance.Player.GetComponent<CharacterControl>().MagnetPositon - transform.position).magnitude < 150f)
        {
            return null;
        }

		GameObject propGo = Instantiate(GameManager.Instance.AllPrefab.Prop_Magnet) as GameObject;
		
		propGo.transform.parent = transform;
		
		propGo.transform.localPosition = Vector3.zero;
		propGo.transform.localEulerAngles = Vector3.zero;
        // The world position is stored after parenting, so the next distance check compares world
        // positions.
        GameManager.Instance.Player.GetComponent<CharacterControl>().MagnetPositon = propGo.transform.position;
		
		return propGo; 
	}
	GameObject CreateBox()
	{
        int randValue = Random.Range(0, 100);
        if (randValue >= 20)
        {
            return null;
        }

        GameObject propGo = Instantiate(GameManager.Instance.AllPrefab.Box) as GameObject;

        propGo.transform.parent = transform;

        propGo.transform.localPosition = Vector3.zero;
        propGo.transform.localEulerAngles = Vector3.zero;

        return propGo; 
	}
}
