using UnityEngine;

public class ChaseCamera : MonoBehaviour {
	public GameObject mainCamera ;

	// Use this for initialization
	void Start ()
	{
		mainCamera = Camera.main.transform.gameObject ;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mainCamera != null)
		{
			gameObject.transform.localEulerAngles = new Vector3(0.0f , mainCamera.transform.localEulerAngles.y , 0.0f);
			gameObject.transform.localPosition = mainCamera.transform.localPosition ;
		}
		else
		{
			mainCamera = Camera.main.transform.gameObject ;
		}
	
	}
}
