/*
 * Keeps a list of registered flicker objects and switches their box colliders, mesh colliders and
 * renderers on or off together, recording the result in IsCubesEnable. UpdateFlickerStatus
 * reapplies an enabled state, so objects added through AddFlicker after a toggle can be brought in
 * line.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlickerManager : MonoBehaviour 
{
	[SerializeField]
	private RoadManager m_RoadManager;
	
	private List<GameObject> FlickerCubes = new List<GameObject> ();
	
	public bool IsCubesEnable;
	
	public bool IsUpdatingCubes;
	
	private bool IsBlinking;
	// Use this for initialization
	void Start () {
	}
	
	public void SetCubesEnable(bool enable)
	{
		foreach( GameObject go in FlickerCubes )
		{
			// Each component is checked on its own, so objects that lack some of the three are
			// still handled.
			if( go.GetComponent<BoxCollider>( ) != null )
			{
				go.GetComponent<BoxCollider>( ).enabled = enable;
			}
			if( go.GetComponent<MeshCollider>( ) != null )
			{
				go.GetComponent<MeshCollider>( ).enabled = enable;
			}
			if( go.GetComponent<MeshRenderer>( ) != null )
			{
				go.GetComponent<MeshRenderer>( ).enabled = enable;
			}
		}
		IsCubesEnable = enable;
	}
	
	public void SetCubesBlink(bool play)
	{
	}
	
	public void UpdateFlickerStatus()
	{
		if( IsCubesEnable )
		{
			SetCubesEnable(true);
		}
		if( IsBlinking )
		{
			SetCubesBlink(true);
		}
	}
	
	public void AddFlicker( GameObject flicker )
	{
		FlickerCubes.Add(flicker);
	}
}
