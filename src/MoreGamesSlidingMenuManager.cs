using UnityEngine;

/// <summary>
/// More games sliding menu manager.
/// This will handle events on ui more games sliding menu,
/// like facebook button, rate us button, knob arrow button,
/// </summary>
public class MoreGamesSlidingMenuManager: MonoBehaviour
{
	public UISprite knobArrowSprite;
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;
	
	private bool isMenuOpen;
	private GameObject joystick;
	public MoreGamesSlidingMenuManager()
	{
		
	}

	void Awake()
	{
		Debug.Log ("--->>> " + Application.loadedLevelName);
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		}
		facebookButton.SetActive (false);
		rateUsButton.SetActive (false);
		closeSlidingMenu (true);
	}

	void Start () 
	{
		
	}



	/// <summary>
	/// knows the arrow button clicked.
	/// if menu is open then close it and vice versa.
	/// </summary>
	public void knobArrowButtonClicked()
	{
		if(isMenuOpen)
		{
			closeSlidingMenu(true);
		}
		else
		{
			openSlidingMenu(true);
		}
	}
	
	
	/// <summary>
	/// Facebook button clicked.
	/// </summary>
	public void facebookButtonClicked()
	{
	}
	
	
	/// <summary>
	/// Rateuses the button clicked.
	/// This will open a google play with this game page
	/// </summary>
	public void rateusButtonClicked()
	{
		ControllerScript.hasUserRatedApp();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplegames.basketball.league");
	}
	
	
	/// <summary>
	/// Opens the sliding menu.
	/// and shows the buttons like facebook & rate us
	/// </summary>
	/// <param name="animated">If set to <c>true</c> animated.</param>
	private void openSlidingMenu(bool animated)
	{
		Time.timeScale = 0;
		isMenuOpen = true;
		//enables transparent background image
		transparentBackgroudImage.SetActive (true);
		
		
		float animationRate = 0.7f;
		if(animated == false)
			animationRate = 0.0f;
		
		//rotates and moves background andd the moves in buttons
		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0,"z", 180,"Time", 1,"isLocal", true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground, iTween.Hash("x", 28.18f, "y",0,"z",0,"Time",animationRate,"isLocal",true,"EaseType","easeOutBounce", "oncomplete","displayOtherButtons", "oncompletetarget",this.gameObject,"ignoretimescale",true));
		
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Closes the sliding menu.
	/// and hides the buttons
	/// </summary>
	/// <param name="animated">If set to <c>true</c> animated.</param>
	private void closeSlidingMenu(bool animated)
	{
		Time.timeScale = 1;
		isMenuOpen = false;
		//disables transparent background image
		transparentBackgroudImage.SetActive (false);
		facebookButton.SetActive (false);
		rateUsButton.SetActive (false);
		
		
		float animationRate = 0.7f;
		if(animated == false)
			animationRate = 0.0f;
		
		
		//rotates and moves background and then moves in buttons
		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0,"z", 0,"Time", 1,"isLocal", true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground, iTween.Hash("x", -334.9f, "y",0,"z",0,"Time",animationRate,"isLocal",true,"EaseType","easeOutBounce","ignoretimescale",true));
		
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Displays the other buttons.
	/// change the scale wont work,dont know why but it stops
	/// the other animation
	/// </summary>
	private void displayOtherButtons()
	{
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);
		iTween.ScaleFrom(facebookButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal", true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal", true,"ignoretimescale",true));
	}
	
	private void OnDestroy()
	{
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(true);
		}
	}
}
