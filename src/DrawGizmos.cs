/*
 * Draws a sphere gizmo of size Radius in the editor at each descendant transform of this object,
 * but not at the object itself.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour 
{
	public float Radius = 0.3f;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnDrawGizmos () 
	{
		//显示debug球
		Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren)
		{
			// GetComponentsInChildren also returns the root's own Transform, so this check skips
			// it.
			if(!child.gameObject.Equals(this.gameObject))
			{
				Gizmos.DrawSphere(child.position,Radius);
			}

		}

	}
	
	/// <summary>
	/// Draws spheres only at leaf transforms and recurses into any child that has children of its
	/// own.
	/// </summary>
	private void DrawGizmosCircle( GameObject go )
	{
		Transform[] allChildren = go.GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren)
		{
			if(!child.gameObject.Equals(go))
			{
				if (child.GetChildCount() > 0) {
					DrawGizmosCircle (child.gameObject);
				}
				else
				{
					Gizmos.DrawSphere(child.position,Radius);
				}
			}
			
		}
	}
}
