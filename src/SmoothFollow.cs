using UnityEngine;

/// <summary>
/// 摄像机跟随
/// Follows target from behind and above. While isJump the camera keeps the height the target had
/// when the jump began (jumpBeforeY); rotateRight turns the view by that many degrees.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 6f;
	public float height = 3f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	[HideInInspector]
	public bool isJump;
	[HideInInspector]
	public float jumpBeforeY;
	[HideInInspector]
	public float rotateRight;
	
	void LateUpdate () {
		if(target == null)
		{
			return;
		}
		float wantedRotationAngle = target.eulerAngles.y + rotateRight;
		float wantedHeight = (isJump ? jumpBeforeY : target.position.y) + height;
		Quaternion currentRotation = Quaternion.Slerp(Quaternion.Euler(0, transform.eulerAngles.y, 0), Quaternion.Euler(0, wantedRotationAngle, 0), rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp(transform.position.y, wantedHeight, heightDamping * Time.deltaTime);
		Vector3 pos = target.position - currentRotation * Vector3.forward * distance;
		pos.y = currentHeight;
		transform.position = pos;
		transform.LookAt(target);
	}
}
