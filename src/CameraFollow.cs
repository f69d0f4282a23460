/*
 * Orbits the camera around a target after each frame's movement: mouse input turns yaw and pitch,
 * the rotation is smoothed, and the camera sits distanceFromTarget behind the target, a value
 * CamCollision rewrites every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

	public float mouseSensitivity = 10f;
	public float distanceFromTarget = 12.5f;
	public Vector2 pitchMinMax = new Vector2(-40, 85);

	public float rotationSmoothTime = 1.2f;
	public float positionSmoothTime = 0.12f;
	Vector3 rotationSmoothVelocity;
	Vector3 currentRotation;

	Vector3 positionSmoothVelocity;
	Vector3 currentPosition;
	float distanceFromTargetStorage;

	float yaw;
	float pitch;
	float lerp;

	public Camera mycamera;

	public Transform target;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void LateUpdate()
	{

		yaw += mouseSensitivity * Input.GetAxis("Mouse X");
		pitch -= mouseSensitivity * Input.GetAxis("Mouse Y");
		// Pitch stays between -40 and 85 degrees by default, so looking up or down stops there.
		pitch = Mathf.Clamp(pitch, pitchMinMax.x, pitchMinMax.y);


		currentRotation = Vector3.SmoothDamp(currentRotation, new Vector3(pitch, yaw), ref rotationSmoothVelocity, rotationSmoothTime);
		transform.eulerAngles = currentRotation;

		if (Input.GetButton("Fire2"))
		{
			// While Fire2 is held, the camera sits one unit behind the target, without the
			// distance or height offset.
			transform.position = target.position - transform.forward;
		}
		else
		{
			transform.position = target.position - transform.forward * distanceFromTarget + transform.up * 1.5f;

		}

		//Camera Zoom In and Zoom Out
		float tinggi_limit = 30f;
		float rendah_limit = 90f;
		float zoom_speed = 10f;
		float fov = mycamera.fieldOfView;
		fov -= Input.GetAxis("Mouse ScrollWheel") * zoom_speed;
		// Scrolling up narrows the view: 60 with a scroll of 0.1 gives 59, kept within 30 to 90.
		fov = Mathf.Clamp(fov, tinggi_limit, rendah_limit);
		mycamera.fieldOfView = fov;
	}
}
