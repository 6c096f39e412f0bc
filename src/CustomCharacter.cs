/*
 * Draws a scrollable column of buttons with immediate-mode GUI and, on a click, flips the active
 * state of one group of character parts: index 0 the hands, 1 the body, 2 the belt, 3 the thighs
 * and 4 the knees. Two coroutines each wait, cross-fade to a named clip, wait that clip's length
 * and then fade back to an idle clip.
 */
using UnityEngine;
using System.Collections;

public class CustomCharacter : MonoBehaviour {
	
	public GameObject CameraRotate;
	public GameObject animationObject;
	public GameObject animationObject2;
	public GameObject HandR ;
	public GameObject HandL ;
	public GameObject Body ;
	public GameObject Belt ;
	public GameObject Thigh1 ;
	public GameObject Thigh2 ;
	public GameObject Knee1 ;
	public GameObject Knee2 ;
	public GameObject Knee3 ;
	public GameObject Knee4 ;
	
	public Vector2 begin;
	public Vector2 size ;
	
	public string[] buttons;
	
	public int selection ;
	
	public int show = 3 ;
	public float offset = 5;
	
	private Vector2 view = Vector2.zero;



	

	
	void OnGUI()
	{
		// This is reset on every OnGUI call so a click is acted on only once: OnGUI runs several
		// times per frame, and only the call that sees the click gets true from GUI.Button.
		selection = -1 ;
		
		// The viewport holds show rows plus padding, and the content holds every button. For
		// example, size (100,30), offset 5, show 3 and five buttons give a 155-high viewport over
		// 235-high content, with the vertical scrollbar always shown.
		view = GUI.BeginScrollView( new Rect(begin.x , begin.y , size.x + offset + 20 , ( size.y + offset ) * show + 50) , view , new Rect(0 , 0 , size.x + offset , ( size.y + offset ) * (buttons.Length) + 60) , false , true ) ;
		
		for (int count = 0 ; count < buttons.Length ; count ++)
		{
			if(GUI.Button( new Rect(0 , (size.y + offset) * count , size.x , size.y) , (buttons[count])))
			{
				selection = count ;
				
			}
		}
		GUI.EndScrollView() ;
		switch (selection)
		{
		case 0:
			// Each part of a pair is flipped on its own, so if HandR and HandL start in different
			// states they swap rather than match.
			if(HandR.active)
			{
				HandR.SetActive (false) ;
			}
			else
			{
				HandR.SetActive (true) ;	
			}
			if(HandL.active)
			{
				HandL.SetActive (false) ;
			}
			else
			{
				HandL.SetActive (true) ;	
			}
			break;
		case 1:
			if(Body.active)
			{
				Body.SetActive (false) ;
			}
			else
			{
				Body.SetActive (true) ;	
			}
			break;
		case 2:
			if(Belt.active)
			{
				Belt.SetActive (false) ;
			}
			else
			{
				Belt.SetActive (true) ;	
			}
			break;
		case 3:
			if(Thigh1.active)
			{
				Thigh1.SetActive (false) ;
			}
			else
			{
				Thigh1.SetActive (true) ;	
			}
			if(Thigh2.active)
			{
				Thigh2.SetActive (false) ;
			}
			else
			{
				Thigh2.SetActive (true) ;	
			}
			break;
		case 4:
			if(Knee1.active)
			{
				Knee1.SetActive (false) ;
			}
			else
			{
				Knee1.SetActive (true) ;	
			}
			if(Knee2.active)
			{
				Knee2.SetActive (false) ;
			}
			else
			{
				Knee2.SetActive (true) ;	
			}
			if(Knee3.active)
			{
				Knee3.SetActive (false) ;
			}
			else
			{
				Knee3.SetActive (true) ;	
			}
			if(Knee4.active)
			{
				Knee4.SetActive (false) ;
			}
			else
			{
				Knee4.SetActive (true) ;	
			}
			break;
		case 10:
			Debug.Log("select 1");			
			break;
			
			
		}
		
		
	}
	
	IEnumerator PlayActionGetHit(float inputTime, string animationName)
	{
		yield return new WaitForSeconds(inputTime);
		
		animationObject2.GetComponent<Animation>().CrossFade(animationName);
		
		
		// The return to idle waits for the clip's full length.
		yield return new WaitForSeconds(animationObject2.GetComponent<Animation>()[animationName].length);
		
		animationObject2.GetComponent<Animation>().CrossFade("Idle2",0.5f);
		
	}
	
	IEnumerator PlayActionMMA1(float inputTime, string animationName)
	{
		yield return new WaitForSeconds(inputTime);
		
		animationObject.GetComponent<Animation>().CrossFade(animationName);
		
		
		yield return new WaitForSeconds(animationObject.GetComponent<Animation>()[animationName].length);
		
		animationObject.GetComponent<Animation>().CrossFade("Idle1");
		
	}	
}
