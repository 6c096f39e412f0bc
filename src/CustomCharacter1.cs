/*
 * Works like the CustomCharacter panel, but three whole objects come first: indices 0–2 flip
 * MMA2–MMA4, and 3–7 flip the hands, body, belt, thighs and knees, so every body-part index is
 * shifted up by three. selection is reset to -1 on each OnGUI call and set by whichever button
 * reports a click.
 */
using UnityEngine;

public class CustomCharacter1 : MonoBehaviour {
	
	public GameObject MMA2 ;
	public GameObject MMA3;
	public GameObject MMA4;
	public GameObject HandR , HandL , Body , Belt , Thigh1 , Thigh2 , Knee1 , Knee2 , Knee3 , Knee4 ;
	
	
	public Vector2 begin;
	public Vector2 size ;
	
	public string[] buttons;
	
	public int selection ;
	
	public int show = 3 ;
	public float offset = 5;
	
	private Vector2 view = Vector2.zero;
	
	
	
	
	void OnGUI()
	{
		selection = -1 ;
		
		// The viewport is (size.y + offset) * show + 50 high and the content is (size.y + offset)
		// * buttons.Length + 60 high, so rows past show scroll.
		view = GUI.BeginScrollView( new Rect(begin.x , begin.y , size.x + offset + 20 , ( size.y + offset ) * show + 50) , view , new Rect(0 , 0 , size.x + offset , ( size.y + offset ) * (buttons.Length) + 60) , false , true ) ;
		
		for (int count = 0 ; count < buttons.Length ; count ++)
		{
			if(GUI.Button( new Rect(0 , (size.y + offset) * count , size.x , size.y) , (buttons[count])))
			{
				selection = count ;
				
			}
		}
		GUI.EndScrollView() ;
		// Cases follow button order in the buttons array. A click on an index with no case, such
		// as 9 or above, does nothing, and 8 only logs.
		switch (selection)
		{
		case 0:
			// Plain toggle: an active object is hidden and an inactive one is shown.
			if(MMA2.active)
			{
				MMA2.SetActive (false) ;
			}
			else
			{
				MMA2.SetActive (true) ;	
			}
			break;

			
		case 1: 
			if(MMA3.active)
			{
				MMA3.SetActive (false) ;
			}
			else
			{
				MMA3.SetActive (true) ;	
			}
			break;
		case 2:
			if(MMA4.active)
			{
				MMA4.SetActive (false) ;
			}
			else
			{
				MMA4.SetActive (true) ;	
			}
			break;
		case 3:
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
		case 4:
			if(Body.active)
			{
				Body.SetActive (false) ;
			}
			else
			{
				Body.SetActive (true) ;	
			}
			break;
		case 5:
			if(Belt.active)
			{
				Belt.SetActive (false) ;
			}
			else
			{
				Belt.SetActive (true) ;	
			}
			break;
		case 6:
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
		case 7:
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
		case 8:
			Debug.Log("select 1");			
			break;
			
			
		}
		
		
	}
	
}
