/*
 * Fills the end-of-match screen with per-round points, totals, team names and icons, and a
 * localized result. In map matches the per-round labels are hidden instead. On a player win in map
 * mode, it completes the map level, with 2 stars when stars are enabled, and may advance the
 * stored episode. It sets the enemy and player end-of-round states from the winner, stops
 * recording and shows the rate-us dialog. Button handlers reset the time scale, then reload
 * gameplay or open the end menu matching the mode before destroying this menu's root.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// Match end menu manager.
/// This will handle events on ui of match end menu like
/// restart button, continue button, share button.
/// </summary>
public class MatchEndMenuManager : MonoBehaviour
{
	public UILabel[] playerPointsLabel;
	public UILabel[] AIPointsLabel;
	public UILabel totalPlayerPointsLabel;
	public UILabel totalAIPointsLabel;
	public UILabel ownTeamLabel;
	public UILabel otherTeamLabel;
	public UISprite ownTeamSprite;
	public UISprite otherTeamSprite;
	public GameObject[] Hidelables;
	public UILabel results;


	void Awake()
	{
	}

	void Start ()
	{
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			for(int i=0; i<Hidelables.Length; i++)
			{
				Hidelables[i].SetActive(false);
			}
		}
		else
		{
			// The loop count comes from plRoundPoints, so both label arrays and aiRoundPoints need
			// at least that many entries. "f1" shows one decimal, e.g. 12 becomes "12.0".
			for(int i=0; i<GameConstants.plRoundPoints.Count; i++)
			{
				playerPointsLabel[i].text = string.Empty + GameConstants.plRoundPoints[i].ToString("f1");
				AIPointsLabel[i].text =  string.Empty + GameConstants.aiRoundPoints[i].ToString("f1");
				print("/////sRound points of player: " + GameConstants.plRoundPoints[i]);
			}
		}


		totalPlayerPointsLabel.text = GameConstants.totalPlayerPoints.ToString("f1");
		totalAIPointsLabel.text = GameConstants.totalAIPoints.ToString("f1");

		ownTeamLabel.text = GameConstants.getPlayerName();
        otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		otherTeamLabel.GetComponent<UILocalize> ().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);
        ownTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		otherTeamSprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team2);
		this.results.text = "result: " + LevelManager.instance.matchResults.ToLower();
		// The result text itself is the localization key, and the reload that follows applies it.
		this.results.GetComponent<UILocalize> ().key = this.results.text;
		Localization.LoadAndSelect(Localization.language);
		if (GameConstants.winner == GameConstants.Winner.PLAYER)
        {
			if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH){
				// Respect the star switch
				if(LevelsMap.IsStarsEnabled())
				    LevelsMap.CompleteLevel(GameConstants.MapLevelStar, 2);
				else
					LevelsMap.CompleteLevel(GameConstants.MapLevelStar);
				// Applies the same episode rule as the knockout end menu, advancing "Episode" only
				// when the selected episode is the stored one, but unlocks no level here.
				if(GameConstants.MapLevelNo >=10) {
					Debug.Log("Episode Complete");
					int tempEpisode = PlayerPrefs.GetInt("Episode",1);
					if(GameConstants.SelectedEpisode ==tempEpisode ){
						tempEpisode += 1;
						PlayerPrefs.SetInt("Episode",tempEpisode);
					}
					
				}
			}
			// A draw reaches the empty branch below and leaves both combat states unchanged.
			AiScript.enemyCurrentState = AiScript.enemyState.ROUND_DEFEAT;
			playerCombat.playerCurrentState = playerCombat.playerState.ROUND_VICTORY;
		} 
		else if (GameConstants.winner == GameConstants.Winner.AI)
        {
			AiScript.enemyCurrentState = AiScript.enemyState.ROUND_VICTORY;
			playerCombat.playerCurrentState = playerCombat.playerState.ROUND_DEFEAT;
		} 
		else 
		{
		}
		GameConstants.stopRecording ();

		ControllerScript.displayRateUsDialog();
    }

    #region button functions
    public void restartButtonClicked()
	{
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}

	public void tellFriendButtonClicked()
	{

	}

	public void QuitMatchButtonClicked()
	{
		Time.timeScale = 1;

		// Quick, map and clash matches instantiate the quick-match end prefab. Tournament and
		// sudden death load the knockout end menu from Resources, and world cup loads its own.
		if(GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH || GameConstants.mode == GameConstants.GameMode.CLASHMODE)
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		else if(GameConstants.mode == GameConstants.GameMode.TOURNAMENT || GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
			Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
		else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP)
			Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));


		GameConstants.clearAllValues();
		Destroy(transform.root.gameObject);
	}
	#endregion
}
