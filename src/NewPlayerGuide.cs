/*
 * Shows a one-time hint for an obstacle type as the player approaches it. Start picks one of three
 * GUIManager hint objects from GuideStyle. While the player lives and the stored flag for
 * BarrierNames is still 0, Update turns the hint on while the obstacle lies ahead within 25 units
 * and off once it is passed. It then sets the flag to 1 so later runs skip the hint. When the
 * player is missing or dead, the hint is hidden.
 */
using UnityEngine;

public class NewPlayerGuide : MonoBehaviour 
{
    public string BarrierNames;
    public NewerGuides GuideStyle;
    GameObject m_GuiderGuiObject;
	void Start () 
    {
	    if(GuideStyle ==  NewerGuides.Guide_Wave)
        {
            m_GuiderGuiObject = GameManager.Instance.GUIManager.Guide_WaveObj;
        }
        else if(GuideStyle ==  NewerGuides.Guide_Down)
        {
            m_GuiderGuiObject = GameManager.Instance.GUIManager.Guide_DownObj;
        }
        else if(GuideStyle ==  NewerGuides.Guide_Jump)
        {
            m_GuiderGuiObject = GameManager.Instance.GUIManager.Guide_JumpObj;
        }
	}
	 void Update () 
    {
        if (GameManager.Instance.Player != null && GameManager.Instance.Player.GetComponent<CharacterControl>().IsAlive())
        {
              if(GetPlayerPrefsValue(BarrierNames) == 0)
              {
            if((GameManager.Instance.Player.transform.position - this.transform.position).magnitude < 25f)
            {
                Vector3 v = GameManager.Instance.Player.transform.TransformDirection(Vector3.forward);
                Vector3 playerBarriarVec = GameManager.Instance.Player.transform.position - this.transform.position;
                // The vector runs from obstacle to player, so the dot product is negative while
                // the obstacle is still ahead and positive once the player is past it. Being 3
                // units past gives about 3. Values between -0.1 and 0 change nothing.
                float dotValue = Vector3.Dot(v, playerBarriarVec);
                if(dotValue < -0.1f )
                {
                    ShowOrHideGuider(m_GuiderGuiObject, true);
                }
                if(dotValue > 0f )
                {
                    ShowOrHideGuider(m_GuiderGuiObject, false);
                }
                // Only more than 2 units past the obstacle marks the hint as seen.
                if(dotValue  > 2f )
                {
                    SetPlayerPrefsValue(BarrierNames, 1);
                }
            }
              }
        }
        else if(m_GuiderGuiObject.active)
        {
            m_GuiderGuiObject.SetActiveRecursively(false);
        }
      
	}
   void ShowOrHideGuider(GameObject guiderGuiObject,bool showOrHide)
   {
       if(showOrHide)
       {
            if(!guiderGuiObject.active)
            {
                guiderGuiObject.SetActiveRecursively(true);
            }
       }
       else
       {
             if(guiderGuiObject.active)
            {
                guiderGuiObject.SetActiveRecursively(false);
            }
       }
   }
   /// <summary>
   /// Returns the stored flag, or 0 when the key was never written.
   /// </summary>
   int GetPlayerPrefsValue(string barrierNames)
   {
        if(PlayerPrefs.HasKey(barrierNames + "44"))
        {
           return PlayerPrefsX.GetIntArray(barrierNames + "44")[0];
        }
        return 0;
   }
   void SetPlayerPrefsValue(string barrierName,int value)
   {
       PlayerPrefsX.SetIntArray(barrierName+"44",new int[] { value });
   }
}
