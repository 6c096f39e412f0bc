using UnityEngine;

public class LikeUsMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void YesButton(){
		Instantiate (PrefabsContainer.instance.RateUsDialogue);
		Destroy (transform.root.gameObject);
	}

	public void NoButton(){
		Destroy (transform.root.gameObject);
	}
}
