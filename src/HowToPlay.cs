/*
 * Clears GlobalVariables.IsPauseToHowToPlay whenever this component or its object is disabled.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour 
{
    void Start()
    {
    }

    void OnDisable()
    {
        GlobalVariables.IsPauseToHowToPlay = false;
    }

}
