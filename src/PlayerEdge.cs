/*
 * Marker on a probe collider that links Hall triggers to its CharacterControl and tells front from
 * side.
 */
using UnityEngine;

/// <summary>
/// 碰到Edge，就会挂掉
/// </summary>
public class PlayerEdge : MonoBehaviour {
    
	public CharacterControl PlayerControl;
    public bool IsFront = false;
    
	void Start()
	{

	}
}
