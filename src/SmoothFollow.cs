using UnityEngine;
[System.Serializable]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public bool closeCamera;
	public float closeDistance = 8;
	public float farDistance = 16;
	public float height = 5;

	// Behind and above the target, near while closeCamera is set.
	void LateUpdate () {
		float distance = closeCamera ? closeDistance : farDistance;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.rotation = target.rotation;
	}
}
