/*
 * Publishes its own GameObject through static go when it wakes.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
	public static GameObject go;
	
	void Awake ()
	{
        go = gameObject;
	}
}
