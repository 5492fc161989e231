/*
 * Reuses a fixed coin group, the first child, instead of instantiating coins. CreateObject shows
 * the group on 70 in 100 rolls, resets every coin through ResetTransform and clears the receiver's
 * count. On other rolls, and in DestroyObject, it hides the group.
 */
using UnityEngine;

public class CreateCoins : MonoBehaviour {
    
    [HideInInspector]
    public GameObject CoinGroupParent;
    public int CoinPb = 100;
	void Awake()
    {
        CoinGroupParent = transform.GetChild(0).gameObject;

        CoinGroupParent.SetActiveRecursively(false);
    }

    public void CreateObject()
    {
        int randValue = Random.Range(0, 100);
        if (randValue >= 70)
        {
            CoinGroupParent.SetActiveRecursively(false);
            return;
        }
        CoinGroupParent.SetActiveRecursively(true);
        CoinGroupParent.BroadcastMessage("ResetTransform");
        gameObject.GetComponent<CoinEateActionReceiver>().CoinCount = 0;

    }
    public void DestroyObject()
    {
        CoinGroupParent.SetActiveRecursively(false);
    }
}
