/*
 * Test helper that moves this object along the line to objB until their gap equals
 * distanceToMaintain.
 */
using UnityEngine;

public class TestMovement : MonoBehaviour {

public GameObject objB;
public float distanceToMaintain;
public float distance;

public Vector3 vect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Measured only once per frame, so MaintainDistance uses the gap from the last Update.
		distance = Vector3.Distance (transform.position , objB.transform.position);

	
	

	}

	public void MaintainDistance()
	{
		
		
		if (distance > distanceToMaintain) {

			vect = objB.transform.position - transform.position;

			vect = vect.normalized;

			// The factor is signed: a gap of 5 with a target of 3 moves 2 toward objB, and a gap
			// of 1 gives -2, moving 2 away.
			vect *= (distance - distanceToMaintain);

			transform.position += vect;

		

		}

		if (distance < distanceToMaintain) {
			

			vect = objB.transform.position - transform.position;

			vect = vect.normalized;

			vect *= (distance - distanceToMaintain);

			transform.position += vect;

		}

		
	}
}
