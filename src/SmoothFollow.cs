using UnityEngine;

/// <summary>
/// Chase camera that keeps a set distance behind the target's yaw and a set height above it. Both
/// the turn and the height ease toward their goals, and the camera then looks at the target.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public bool shouldTrack;

	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera follows its final
	/// position.
	/// </summary>
	private void LateUpdate()
	{
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The blend factor is damping × deltaTime; at 60 fps a rotationDamping of 3 closes about
		// 5% of the gap each frame. LerpAngle takes the short way across the 0/360 wrap.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		transform.position = target.position;
		// Moves back along the damped yaw direction only, so pitch and roll of the target are
		// ignored.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Replaces the height with the damped value instead of the target's raw height.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target, Vector3.up);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
