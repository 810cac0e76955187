using UnityEngine;

/// <summary>
/// Park camera: each LateUpdate eases toward a place behind and above its target and looks at it.
/// Nothing moves until General_Script gives it a target.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 3.0f;

	void LateUpdate () {
		if (target == null) {
			return;
		}

		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wantedPosition, damping * Time.deltaTime);
		transform.LookAt (target);
	}
}
