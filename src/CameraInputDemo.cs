/*
 * Keeps the object's SWS.splineMove paused at the start of its path until the up arrow resumes it.
 * While the tween is not playing, a box on the right edge shows infoText, which ShowInformation
 * replaces.
 */
using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour {

	public string infoText = "Welcome to this customized input example";
	SWS.splineMove myMove;
	// Use this for initialization
	void Start () {
		myMove = gameObject.GetComponent<SWS.splineMove>();
		// Start then Pause(0) builds the tween but holds it, so Update sees it stopped.
		myMove.StartMove();
		myMove.Pause(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(myMove.tween == null)
			return;
		
		if(!myMove.tween.IsPlaying())
		{
			if(Input.GetKeyDown(KeyCode.UpArrow))
				myMove.Resume();
		}		
	}
	
	void OnGUI()
	{
		if(myMove.tween != null && myMove.tween.IsPlaying())
			return;
		
		GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
		
		Rect rect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
		GUI.Label(rect, infoText);
	}
	
	public void ShowInformation(string text)
	{
		infoText = text;
	}
}
