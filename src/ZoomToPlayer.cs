/*
 * Moves and turns this object toward a point in front of and above a target each time the
 * component is enabled, then disables itself once both position and facing have arrived.
 */
using UnityEngine;

public class ZoomToPlayer : MonoBehaviour {

	public Transform target;
	public float transitionDuration = 2.5f;
	public float forwardDistance = 2;
	public Vector3 offset = new Vector3(0, 3, 0);
	public Vector3 lookatOffset = new Vector3(0, 0.3f, 0);
	public float lookatSpeed = 5;

	private float t = 0.0f;
	private Vector3 targetPos;
	private Vector3 targetLookat;
	private bool moveDone = false;
	private bool lookatDone = false;

	void OnEnable () {
		// Both goal points are fixed here, so later target movement is not followed until the
		// component is enabled again.
		targetPos = target.position + (target.forward * forwardDistance) + offset;
		targetLookat = target.position + lookatOffset;
		moveDone = false;
		lookatDone = false;
		t = 0.0f;
	
	}
	void Update(){
		// t reaches 1 after transitionDuration seconds (2.5 by default), when Lerp returns
		// targetPos exactly, so the move ends by then; lerping from the current position with a
		// rising t also slows it near the end.
		t += Time.deltaTime / transitionDuration;
		transform.position = Vector3.Lerp(transform.position, targetPos, t);

		SmoothLookAt();

		float dist = Vector3.Distance(transform.position,targetPos);
		if (dist <= 0.01f)
		{
			moveDone = true;
		}

		if (moveDone && lookatDone)
		{
			enabled = false;
		}
				
	}
	void SmoothLookAt(){
		Vector3 relPlayerPosition = targetLookat - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		// Each frame covers lookatSpeed times deltaTime of the remaining turn, e.g. 5 × 0.02 = 10%
		// at 50 frames per second.
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, lookatSpeed * Time.deltaTime);

		Vector3 currentAngles = transform.rotation.eulerAngles;
		Vector3 targetAngles = lookAtRotation.eulerAngles;

		// Euler angles wrap around, so each pair is compared by its shortest difference.
		float dist = new Vector3(Mathf.DeltaAngle(currentAngles.x, targetAngles.x), Mathf.DeltaAngle(currentAngles.y, targetAngles.y), Mathf.DeltaAngle(currentAngles.z, targetAngles.z)).magnitude;
		if (dist <= 0.01f)
		{
			lookatDone = true;
		}
	}
}
