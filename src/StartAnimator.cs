using UnityEngine;
#pragma warning disable 168
#pragma warning disable 219
public class StartAnimator : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey(KeyCode.A))
		{
			GetComponent<Animator>().enabled=true;
		}
	}
	public static void callAttackMethod(){
	}
}
