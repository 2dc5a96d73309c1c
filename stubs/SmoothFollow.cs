// Small working replacement for the standard-assets SmoothFollow camera script, which is outside
// code and not here: only what Player uses.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	// Eases toward the spot distance behind the target's heading and height above it, looking at
	// the target; with no target the camera is left alone.
	void LateUpdate () {
		if(target == null) return;
		Vector3 back = target.forward;
		back.y = 0;
		Vector3 wanted = target.position - back.normalized * distance + Vector3.up * height;
		transform.position = transform.position + (wanted - transform.position) * (3 * Time.deltaTime);
		transform.LookAt(target);
	}
}
