using UnityEngine;

public class DestroyPartical : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		Destroy(this.gameObject, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
