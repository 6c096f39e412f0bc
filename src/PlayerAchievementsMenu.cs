using UnityEngine;

/// <summary>
/// Player achievements menu.
/// This will handle events on ui of player achievement menu
/// </summary>
public class PlayerAchievementsMenu : MonoBehaviour
{
	public UILabel totalMatchesWonLabel;
	public UILabel totalMatchesPlayedLabel;
	public UILabel winRateLabel;
	public UILabel percentageSliderLabel;
	public UISlider progressSlider;
	public AudioClip progressIncreaseSound;


	private float winPercentage;
	private bool isSoundEnabled;

	/// <summary>
	/// Start this instance.
	/// sets all labels,
	/// gets the win percentage
	/// </summary>
	void Start ()
	{
		isSoundEnabled = ControllerScript.isSoundOn ();
		progressSlider.value = 0;
		float totalWins = GameConstants.totalNumberOfMatchesWon ();
		float totalMatches = GameConstants.totalNumberOfMatchesPlayed ();
		if(totalMatches<=0)
		{
			winPercentage = 0;
			totalMatchesWonLabel.text = "0";
			totalMatchesPlayedLabel.text = "0";
			winRateLabel.text = winPercentage + "%";
		}
		else
		{
			winPercentage = (totalWins/totalMatches)*100;
			totalMatchesWonLabel.text = string.Empty + (totalWins);
			totalMatchesPlayedLabel.text = string.Empty + (totalMatches);
		}
	}


    /// <summary>
    /// Update this instance.
    /// this will increase the win percentage gradually
    /// </summary>
	void Update ()
	{
		if(progressSlider.value < winPercentage/100)
		{
			if(isSoundEnabled)
			{
				GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
			}
			progressSlider.value += 0.005f;
			percentageSliderLabel.text = string.Empty + (int)(progressSlider.value*100) + "%";
			winRateLabel.text = string.Empty + (int)(progressSlider.value*100) + "%";
		}
		else
		{
			if(GetComponent<AudioSource>() != null)
				Destroy(gameObject.GetComponent<AudioSource>());
		}
	}


    /// <summary>
    /// Backs the button clicked.
    /// back to main menu
    /// </summary>
	public void backButtonClicked()
	{
		Instantiate(PrefabsContainer.instance.MainMenuPrefab);
		Destroy(transform.root.gameObject);
	}


    /// <summary>
    /// Progresses the bar help button.
    /// Displays a information to help user understand
    /// this achievement section
    /// </summary>
	public void progressBarHelpButton()
	{
		AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(PrefabsContainer.instance.AlertDialogue);
	}
}
