using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it to an object changes nothing.
/// </summary>
public class HardPay : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	
}
