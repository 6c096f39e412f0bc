/*
 * Test mover that slides the object along its forward axis at speed units per second, scaled by
 * deltaTime.
 */
using UnityEngine;

public class TransformForwardTest : MonoBehaviour {
public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.localPosition +=  transform.forward		 * Time.deltaTime * speed;
	}


}
