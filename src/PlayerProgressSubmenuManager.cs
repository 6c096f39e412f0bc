/*
 * Awake shows the win percentage from stored totals, truncated to a whole number, with a star
 * sprite. Under 30 gives none, under 50 one, under 90 two, and up to 100 three. With no matches
 * played it shows "0%" and no stars. The button opens the achievements menu and destroys this
 * root.
 */
using UnityEngine;

public class PlayerProgressSubmenuManager : MonoBehaviour {

	public UILabel winPercentageLabel;
	public UISprite starsSprite;

	public PlayerProgressSubmenuManager()
	{
		
	}

	// Use this for initialization    
	void Awake () {
		float totalWins = GameConstants.totalNumberOfMatchesWon ();
		float totalMatches = GameConstants.totalNumberOfMatchesPlayed ();
		float cWinPercentage = 0;
		if(totalMatches>0)
		{
			// For example, 2 wins out of 3 gives 66.67, shown as "66%" with "2_star".
			cWinPercentage = (totalWins/totalMatches)*100;
			winPercentageLabel.text = string.Empty + (int)cWinPercentage + "%";
			if(cWinPercentage<30)
			{
				starsSprite.spriteName = "0_star";
			}
			else if(cWinPercentage<50)
			{
				starsSprite.spriteName = "1_star";
			}
			else if(cWinPercentage<90)
			{
				starsSprite.spriteName = "2_star";
			}
			else if(cWinPercentage<=100)
			{
				starsSprite.spriteName = "3_star";
			}
		}
		else
		{
			winPercentageLabel.text = "0%";
			starsSprite.spriteName = "0_star";
		}
	}
	
	public void PlayerchievementsButtonClicked()
	{
		Instantiate(Resources.Load("Menus/PlayerAchievementsMenu"));
		Destroy(transform.root.gameObject);
	}
}
