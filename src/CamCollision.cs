using UnityEngine;

public class CamCollision : MonoBehaviour
{
    public Camera cam;
	public float camDistance, camNewDistance;
	public float maxDistanceToCamera;
	public LayerMask layers;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// Points from the camera to this object, so the ray below goes on away from the camera.
		Vector3 direction = transform.position - cam.transform.position;
		RaycastHit hit;
		// The camera must carry a CameraFollow component, or this throws every frame.
		float currentDistance = cam.GetComponent<CameraFollow>().distanceFromTarget;
		if (Physics.Raycast(transform.position, direction, out hit, maxDistanceToCamera, layers))
		{
			float distance = Vector3.Distance(transform.position, hit.point);
			currentDistance -= distance;
		}
        else
        {
			currentDistance -= maxDistanceToCamera;
        }
		Debug.DrawRay(transform.position, direction * 1000, Color.green);
	}



}
