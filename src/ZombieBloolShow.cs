/*
 * Holds an NGUI slider reference in HPSlider; Start does nothing.
 */
using UnityEngine;

public class ZombieBloolShow : MonoBehaviour {
	public UISlider HPSlider;
	// Use this for initialization
	void Start () 
    {
	}
}
