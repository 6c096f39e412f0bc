/*
 * Builds the tournament ladder screen from GameModeManager's static tournament state. On first
 * entry it picks random opponents, then fills one child row per match, unlocks the rows up to the
 * current match and places a pulsing arrow beside the current one. Next stores the current match
 * number in ControllerScript.team2 and opens the versus menu. Back asks for confirmation through
 * AlertDialogManager's static event; on confirm it resets the tournament and loads the team select
 * menu.
 */
using UnityEngine;

public class TorunamentLevelsMenuManager : MonoBehaviour
{
    public GameObject arrowPointingCurrentMatch;
    public UILabel matchTitleLabel;
    public GameObject tournamentTeamContainer;

    // Use this for initialization
    void Start()
    {

        // Teams are drawn only at match 0 with an empty team list, so returning to this screen
        // keeps the same draw.
        if (GameModeManager.tournamentMatchNumber == 0 && GameModeManager.tornamentPlayingTeams.Count <= 0)
        {
            // Do not re-set team if user come back to the same page
            GameModeManager.tournamentRandomTeamSelection();
        }

        matchTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber);
        iTween.ScaleFrom(matchTitleLabel.gameObject, iTween.Hash(
                            "x", 2,
                            "y", 2,
                            "isLocal", true,
                            "Time", 0.7f,
                            "EaseType", "easeOutBounce"));

        // Expects tournamentTeamContainer to have at least tournamentTotalMatches children, each
        // with children 0 to 4: flag sprite, title label, team name holder, skill holder, lock
        // overlay.
        for (int i = 0; i < GameModeManager.tournamentTotalMatches; i++)
        {
            Transform matchTransform = tournamentTeamContainer.transform.GetChild(i);
            matchTransform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = GameModeManager.tornamentPlayingTeams[i].ToString(); // set spirte
            matchTransform.GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tournamentMatchTitle(i);
            // Rows up to and including the current match are revealed: at match 1, rows 0 and 1
            // show details and later rows show dashes.
            if (i <= GameModeManager.tournamentMatchNumber)
            {
                Destroy(matchTransform.gameObject.transform.GetChild(4).gameObject); // remove locked sprite
                matchTransform.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tornamentPlayingTeams[i].ToString();
                matchTransform.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tournamentTeamsSkillLevelPercentage(i);
            }
            else
            {
                matchTransform.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text = "---";
                matchTransform.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = "---";
            }
        }

        // The arrow goes 0.28 world units left of the current row's flag, at the same height and
        // depth.
        Vector3 position = tournamentTeamContainer.transform.GetChild(GameModeManager.tournamentMatchNumber).GetChild(0).position;

        arrowPointingCurrentMatch.transform.position = new Vector3(position.x - 0.28f, position.y, position.z);
        iTween.ScaleFrom(arrowPointingCurrentMatch.gameObject, iTween.Hash(
                                "x", 0.5f,
                                "y", 0.5f,
                                "z", 0.5f,
                                "loopType","loop",
                                "isLocal" ,true,
                                "Time", 0.6f));
    }

    public void nextButtonClicked()
    {
        // The current match index is written into ControllerScript.team2 before the versus menu is
        // created.
        ControllerScript.team2 = GameModeManager.tournamentMatchNumber;
        Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
        Destroy(transform.root.gameObject);
    }

    public void backButtonClicked()
    {
        // The handler stays subscribed until OnDestroy, so a confirm that arrives after this menu
        // is destroyed is not handled here.
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        AlertDialogManager.descriptionText = "are you sure you want to quit tournament ?";
        AlertDialogManager.enableCloseButton = true;
        AlertDialogManager.shouldShowCoinWidget = false;
        Instantiate(PrefabsContainer.instance.AlertDialogue);
    }

    void QuitTournament()
    {
        GameModeManager.tournamentQuitAndResetStaticVariables();
        Instantiate(Resources.Load("Menus/TeamSelectMenu"));
        Destroy(transform.root.gameObject);
    }


    void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        QuitTournament();
    }

    void OnDestroy()
    {
        Debug.Log("Removed From Listener");
        // Unsubscribing keeps the static event from holding a reference to a destroyed menu.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }
}
