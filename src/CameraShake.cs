/*
 * Shake starts a decaying jitter that Update applies every frame, moving the camera by a random
 * offset and nudging its rotation until intensity drops to zero or below.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_decay;
	private float shake_intensity;
	
	void Update ()
	{
		if(shake_intensity > 0)
		{
			// Each offset adds to the current position, so jitter builds frame on frame.
			transform.position = transform.position + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(transform.rotation.x + Random.Range(-shake_intensity,shake_intensity)*.1f,
				transform.rotation.y + Random.Range(-shake_intensity, shake_intensity) * .1f,
				transform.rotation.z + Random.Range(-shake_intensity, shake_intensity) * .1f,
				transform.rotation.w + Random.Range(-shake_intensity, shake_intensity) * .1f);
			// Starting at 0.15 and losing 0.002 per frame, the shake lasts about 75 frames.
			shake_intensity -= shake_decay;
		}
	}
	public void Shake()
	{
		shake_intensity = .15f;
		shake_decay = 0.002f;
	}
}
