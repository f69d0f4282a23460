using UnityEngine;

public class CamCollision : MonoBehaviour
{
    public Camera cam;
	public float camDistance, camNewDistance;
	public float maxDistanceToCamera;
	public LayerMask layers;

    void Start()
    {
		// The camera's own distance, kept while nothing stands between it and this object.
		camDistance = cam.GetComponent<CameraFollow>().distanceFromTarget;
    }

    // Update is called once per frame
    void Update()
    {
		// Points from this object to the camera, so the ray below finds what stands between them.
		Vector3 direction = cam.transform.position - transform.position;
		RaycastHit hit;
		float currentDistance;
		if (Physics.Raycast(transform.position, direction, out hit, maxDistanceToCamera, layers))
		{
			currentDistance = Vector3.Distance(transform.position, hit.point);
		}
        else
        {
			currentDistance = camDistance;
        }
		// The camera must carry a CameraFollow component, or this throws every frame.
		cam.GetComponent<CameraFollow>().distanceFromTarget = currentDistance;
		Debug.DrawRay(transform.position, direction * 1000, Color.green);
	}



}
