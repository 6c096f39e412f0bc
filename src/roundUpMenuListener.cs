/*
 * Shows the statistics popup between rounds. Start stops play through GameConstants flags, fills
 * flags, names and per-round hit counts from LevelManager, computes effectiveness percentages, and
 * swaps crowd noise for the bell and background music. Resume zeroes the per-round counters. Then
 * it either opens the match summary when the win status is TIMEOUT or DEMOVERSION, or puts the
 * camera, player and AI back into playing and idle states and restores crowd audio. In both cases
 * it destroys the popup.
 */
using UnityEngine;

public class RoundUpMenuListener : MonoBehaviour
{
    public UILabel pTotHits;
    public UILabel pSuccessHits;
    public UILabel pEffectivity;
    public UILabel aiTotHits;
    public UILabel aiSuccessHits;
    public UILabel aiEffectivity;
    public UILabel ownTeamLabel;
    public UILabel otherTeamLabel;
    public UISprite team1Flag;
    public UISprite team2Flag;
    public UILabel currentRoundLabel;

    // Use this for initialization
    void Start()
    {
        GameConstants.isRoundOver = true;
        GameConstants.canPlay = false;
        currentRoundLabel.text = "" + GameConstants.currentRound;
        team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
        team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);

        ownTeamLabel.text = GameConstants.getPlayerName();
        otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
        // The opponent name doubles as its localization key, and reloading the current language
        // lets UILocalize replace it with the translated text.
        otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);

        pTotHits.text = "" + LevelManager.instance.plTotalHitsPerRound;
        pSuccessHits.text = "" + LevelManager.instance.plSuccessHitsPerRound;
        // Integer percent, truncated: 7 successes of 9 hits gives 700/9 = 77. With zero hits the
        // division is skipped and the stored value is shown, which resume sets to 0.
        if (LevelManager.instance.plTotalHitsPerRound > 0)
        {
            LevelManager.instance.plEffectivityPerRound = (LevelManager.instance.plSuccessHitsPerRound * 100) / LevelManager.instance.plTotalHitsPerRound;
        }
        pEffectivity.text = "" + LevelManager.instance.plEffectivityPerRound + "%";

        aiTotHits.text = "" + LevelManager.instance.aiTotalHitsPerRound;
        aiSuccessHits.text = "" + LevelManager.instance.aiSuccessHitsPerRound;
        if (LevelManager.instance.aiTotalHitsPerRound > 0)
        {
            LevelManager.instance.aiEffectivityPerRound = (LevelManager.instance.aiSuccessHitsPerRound * 100) / LevelManager.instance.aiTotalHitsPerRound;
        }
        aiEffectivity.text = "" + LevelManager.instance.aiEffectivityPerRound + "%";

        SoundEffectManager.instance.playBellSoundClip();
        SoundEffectManager.instance.stopCrowdSoundBG();
        BackgroundMusicController.instance.play();
    }

    public void resumeButtonClicked()
    {
        GameConstants.isRoundOver = false;
        GameConstants.canPlay = true;

        // Cleared here so the next round's popup starts from zero counts.
        LevelManager.instance.plTotalHitsPerRound = 0;
        LevelManager.instance.plSuccessHitsPerRound = 0;
        LevelManager.instance.plEffectivityPerRound = 0;

        LevelManager.instance.aiTotalHitsPerRound = 0;
        LevelManager.instance.aiSuccessHitsPerRound = 0;
        LevelManager.instance.aiEffectivityPerRound = 0;

            // These two statuses end the match instead of resuming play.
            if (GameConstants.winStatus == GameConstants.WinStatus.TIMEOUT || GameConstants.winStatus == GameConstants.WinStatus.DEMOVERSION)
            {
                GameConstants.isGameEnded = true;
                Instantiate(Resources.Load("SubMenus/MatchSummary"));
    
            }
            else
            {
          LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
          playerCombat.playerCurrentState = playerCombat.playerState.idle;
          AiScript.enemyCurrentState = AiScript.enemyState.IDLE;
		  GameConstants.resumeRecording();
            SoundEffectManager.instance.playCrowdSoundBG();
            BackgroundMusicController.instance.stop();
            AiAnimation.Share.stopAnimation("impact");
            playerAnimation.Share.stopAnimation("impact");


            }
        // Runs after either branch, so the popup always closes.
        Destroy(transform.root.gameObject);
            
    }


    public void startRecording()
    {

    }

}
