using UnityEngine;

public class EnvironmentCamera : MonoBehaviour
{
	public Transform target;
	public bool shouldTrack ;
	private Vector3 initialCameraPosition;
	private Vector3 initialCameraAngles;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate ()
	{
		if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU
			|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU
			|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
		{
			float wantedHeight = target.position.y + height;

			Vector3 currentRotation = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
			

			float currentHeight = transform.position.y;

			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angles into a rotation, by which we then multiply the direction vector
			Quaternion workOn = Quaternion.Euler (currentRotation.x, currentRotation.y, currentRotation.z);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= workOn	 * Vector3.forward * distance ;


			// Set the height of the camera
			transform.position = new Vector3(0f , currentHeight, transform.position.z);

			// Always look at the target
			transform.LookAt(target ,Vector3.up );
		} else
		{
			transform.position = Vector3.Lerp (gameObject.transform.position, initialCameraPosition, heightDamping * Time.deltaTime);
			transform.rotation = Quaternion.Euler (initialCameraAngles.x, initialCameraAngles.y, initialCameraAngles.z);
		}
	}

	// Use this for initialization
	void Start ()
	{
		initialCameraPosition = gameObject.transform.position;
		initialCameraAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	// Update is called once per frame
	void Update ()
	{
		transform.rotation = Quaternion.Euler (0f, -168f, -3f);	
	}
}
