/*
 * Lets the loading menu remove itself by destroying its whole root hierarchy.
 */
using UnityEngine;

public class InAppLoadingMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void destroyMe()
	{
		Destroy (transform.root.gameObject);
	}
}
