/*
 * Runs a 16-slot knockout bracket screen. Row 0 of myTeams is the user's current lineup. Rows 1 to
 * 15 hold random opponents drawn once and kept in PlayerPrefs under ClashPlayers_row_column. Start
 * draws each stage that ClashConstants.matchNumber has reached (super16, super8, super4,
 * finalContender). Each stage fixes which rows advance by a random draw guarded by a PlayerPrefs
 * flag set to 2, paints those rows' sprites and hands the next opponent's players to
 * GameConstants.SetSelectedEnemy. Once matchNumber reaches totalMatches, the winner panel is
 * filled and the next button removed. The buttons return to menus; after a loss, an alert leads to
 * a tournament reset.
 */
using DG.Tweening;
using UnityEngine;

public class ClashModeMenuListener : MonoBehaviour
{
    /// <summary>
    /// Each slot's child j is the sprite for player j, named "w_" plus the player number. S16 and
    /// qualifiers, semiFinalist and Finalist are indexed only up to 7, 3 and 1.
    /// </summary>
    public GameObject[] S16, qualifiers, semiFinalist, Finalist;
    public GameObject Winner;
    public UILabel WinnerLabel;
    public int finalist;
    string opponentTeam;
    public GameObject nextBtn;
    /// <summary>
    /// Rows are bracket slots 0 to 15 and columns are player positions. Each cell holds a player
    /// number, 1 to 12 for opponents.
    /// </summary>
    public int[,] myTeams = new int[16, GameConstants.TotalPlayers];
    int[] primaryPlayers;
    int[] secondaryPlayers;
    [System.Serializable]
    public class MySelectedTeams
    {
        public int[] player = new int[2];
    }
    /// <summary>
    /// Start writes myselectedTeams[row].player[column] for every row, so every entry must be
    /// non-null. Each player array has two entries, so GameConstants.TotalPlayers must not exceed
    /// 2.
    /// </summary>
    public MySelectedTeams[] myselectedTeams = new MySelectedTeams[16];
    /// <summary>
    /// Entry 0 stays 0, the user's row. super8 replaces entries 1 to 7 with rows drawn in pairs, so
    /// the listed values are used only until that happens.
    /// </summary>
    public int[] randomTop8Array1 = new int[] { 0, 2, 5, 6, 9, 10, 11, 4 };
    /// <summary>
    /// Entry 0 stays 0. super4 replaces entries 1 to 3 with rows taken from randomTop8Array1.
    /// </summary>
    public int[] randomTop4Array1 = new int[] { 0, 6, 9, 4 };
    // Use this for initialization
    GameObject headerMenu;
    void Start()
    {
        // The header is hidden while the bracket is shown. Every exit path (backBtn,
        // nextButtonClicked, AlertDialogConfirmButtonClicked) turns it back on before destroying
        // this menu.
        headerMenu = GameObject.FindGameObjectWithTag("Headermenu");
        headerMenu.SetActive(false);
        MenuManager.state = MenuManager.MenuState.CLASH_MENU;
        GameConstants.mode = GameConstants.GameMode.CLASHMODE;
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        for (int i = 0; i < GameConstants.TotalPlayers; i++)
        {
            myTeams[0, i] = GameConstants.GetSelectedPlayer(i);
            myselectedTeams[0].player[i] = myTeams[0, i];
        }
        // Check first time
        if (PlayerPrefs.GetInt("ClashModeStarted") != 2)
        {
            SelectEnemyPlayers();
            PlayerPrefs.SetInt("ClashModeStarted", 2);
            PlayerPrefs.Save();
        }
        else
        {
            // Load enemies and my Players
            for (int i = 1; i < 16; i++)
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    myTeams[i, j] = PlayerPrefs.GetInt("ClashPlayers_" + i + "_" + j);
                    myselectedTeams[i].player[j] = myTeams[i, j];
                }
            }
        }
        // The stages are cumulative: matchNumber 2 draws super16, super8 and super4 in that order.
        // Each one overwrites SetSelectedEnemy, so the last stage drawn decides the next opponent.
        super16();
        if (ClashConstants.matchNumber >= 1)
        {
            super8();
        }
        if (ClashConstants.matchNumber >= 2)
        {
            super4();
        }
        if (ClashConstants.matchNumber >= 3)
        {
            finalContender();
        }
        // Sends a custom analytics event named Knockout with the current match number.
        string eventname = "Knockout";
        System.Collections.Generic.Dictionary<string, object> ht = new System.Collections.Generic.Dictionary<string, object>();
        ht.Add("MatchNo", ClashConstants.matchNumber);
        UnityEngine.Analytics.Analytics.CustomEvent(eventname, ht);
        GameConstants.wcLoadWinningTeam();
        // When wcknockoutMatch is 0, the user counts as having won the last match and that is
        // saved, which affects the bracket painting and the next button.
        if (GameConstants.wcknockoutMatch == 0)
        {
            ClashConstants.lastMatchWinbyMe = true;
            GameConstants.wcSaveWinningTeam();
        }
        // Change the team by the team you have won
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        // The tournament is over. The winner panel shows the user's lineup if the last match was
        // won, otherwise row 14's players.
        if (ClashConstants.matchNumber >= ClashConstants.totalMatches)
        {
            if (ClashConstants.lastMatchWinbyMe)
            {
                for (int i = 0; i < GameConstants.TotalPlayers; i++)
                {
                    Winner.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "w_" + GameConstants.GetSelectedPlayer(i);
                    Winner.transform.GetChild(i).gameObject.GetComponent<UISprite>().color = Color.white;
                }
            }
            else
            {
                for (int i = 0; i < GameConstants.TotalPlayers; i++)
                {
                    Winner.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[14, i];
                    Winner.transform.GetChild(i).gameObject.GetComponent<UISprite>().color = Color.white;
                }
            }
            if (ClashConstants.lastMatchWinbyMe)
            {
                WinnerLabel.text = "YOU";
            }
            else
            {
                WinnerLabel.text = "AI";
            }
            // Without this button no further match can start; only backBtn remains.
            Destroy(nextBtn);
        }
    }
    /// <summary>
    /// Returns false only when p equals one of the user's selected players. It does not compare
    /// against other opponents, so numbers can repeat across or within opponent rows.
    /// </summary>
    bool IsPlayerValid(int p)
    {
        for (int i = 0; i < GameConstants.TotalPlayers; i++)
        {
            if (p == GameConstants.GetSelectedPlayer(i))
            {
                return false;
            }
        }
        return true;
    }
    int GenerateNewPlayerNumber()
    {
        // With integer arguments the upper bound is exclusive, so p is 1 to 12. The loop ends as
        // long as the user's picks leave some number in that range free.
        int p = Random.Range(1, 13);
        while (!IsPlayerValid(p))
        {
             p = Random.Range(1, 13);
        }
        return p;
    }
    void SelectEnemyPlayers()
    {
        for (int j = 1; j < 16; j++)
        {
            for (int i = 0; i < GameConstants.TotalPlayers; i++)
            {
                // The first draw is kept unless it hits one of the user's players, in which case
                // GenerateNewPlayerNumber redraws until it misses.
                int p = Random.Range(1, 13);
                if (!IsPlayerValid(p))
                {
                    myTeams[j, i] = GenerateNewPlayerNumber();
                }
                else
                {
                    myTeams[j, i] = p;
                }
                // Every cell is stored as drawn, and the row is flushed after its last column.
                PlayerPrefs.SetInt("ClashPlayers_" + j + "_" + i, myTeams[j, i]);
            }
            PlayerPrefs.Save();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    //super 16 for up
    void super16()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        if (ClashConstants.clashPlayingTeams == null)
        {
            ClashConstants.clashPlayingTeams = new System.Collections.ArrayList();
        }
        // Only rows 0 to 7 are painted, into the eight S16 slots.
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < GameConstants.TotalPlayers; j++)
            {
                S16[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[i, j];
                S16[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
            }
        }

        for (int j = 0; j < GameConstants.TotalPlayers; j++)
        {
            // The first opponent is row 1. SetSelectedEnemy receives each player number minus one.
            GameConstants.SetSelectedEnemy(j, myTeams[1, j] - 1);
        }
        ClashConstants.clashSavetournamentStaticVariablesValue();
    }
    void super8()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        // The draw runs once and is then marked with the SelectedTop8 flag. Example: index starts
        // at 2, so i=1 picks 2 or 3, i=2 picks 4 or 5, and so on up to i=7 picking 14 or 15. Each
        // entry is one row from each pair of bracket rows.
        if (PlayerPrefs.GetInt("SelectedTop8") != 2)
        {
            int index = 2;
            for (int i = 1; i < randomTop8Array1.Length; i++)
            {
                int newIndex = Random.Range(index, index + 2);
                randomTop8Array1[i] = newIndex;
                PlayerPrefs.SetInt("ClashTop8_" + i, newIndex);
                index = index + 2;
            }
            PlayerPrefs.SetInt("SelectedTop8", 2);
        }
        // The saved picks are read back on every visit, so the bracket stays the same across
        // scenes. The current value is the fallback when a key is missing.
        for (int i = 1; i < randomTop8Array1.Length; i++)
        {
            randomTop8Array1[i] = PlayerPrefs.GetInt("ClashTop8_" + i, randomTop8Array1[i]);
        }
        // Each pass repaints slot 0 with the user's lineup if the last match was won or
        // matchNumber is past 1. Otherwise slot 0 shows row 1, the opponent who advanced.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < GameConstants.TotalPlayers; j++)
            {
                qualifiers[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[randomTop8Array1[i], j];
                qualifiers[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
            }
            if (ClashConstants.lastMatchWinbyMe || ClashConstants.matchNumber > 1)
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    qualifiers[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + GameConstants.GetSelectedPlayer(j);
                }
            }
            else
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    qualifiers[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[1, j];
                }
            }
        }
        for (int j = 0; j < GameConstants.TotalPlayers; j++)
        {
            // The next opponent is the row in entry 1, which is row 2 or 3.
            GameConstants.SetSelectedEnemy(j, myTeams[randomTop8Array1[1], j] - 1);
        }
        ClashConstants.clashSavetournamentStaticVariablesValue();
    }
    void super4()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        if (PlayerPrefs.GetInt("SelectedTop4") != 2)
        {
            int index = 2;
            for (int i = 1; i < randomTop4Array1.Length; i++)
            {
                // newIndex spans 2 to 7: i=1 takes randomTop8Array1[2 or 3], i=2 takes [4 or 5]
                // and i=3 takes [6 or 7]. The stored values are therefore bracket rows, not
                // positions.
                int newIndex = Random.Range(index, index + 2);
                randomTop4Array1[i] = randomTop8Array1[newIndex];
                PlayerPrefs.SetInt("ClashTop4_" + i, randomTop4Array1[i]);
                index = index + 2;
            }
            PlayerPrefs.SetInt("SelectedTop4", 2);
        }
        for (int i = 1; i < randomTop4Array1.Length; i++)
        {
            randomTop4Array1[i] = PlayerPrefs.GetInt("ClashTop4_" + i, randomTop4Array1[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < GameConstants.TotalPlayers; j++)
            {
                semiFinalist[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[randomTop4Array1[i], j];
                semiFinalist[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
            }
            // The same rule as super8 applies, with matchNumber past 2 showing the user's lineup.
            if (ClashConstants.lastMatchWinbyMe || ClashConstants.matchNumber > 2)
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    semiFinalist[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + GameConstants.GetSelectedPlayer(j);
                }
            }
            else
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    semiFinalist[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[1, j];
                }
            }
        }
        for (int j = 0; j < GameConstants.TotalPlayers; j++)
        {
            // The semi-final opponent is taken from entry 2 of randomTop4Array1.
            GameConstants.SetSelectedEnemy(j, myTeams[randomTop4Array1[2], j] - 1);
        }
        ClashConstants.clashSavetournamentStaticVariablesValue();
    }
    //final
    void finalContender()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        // This repeats super4's draw under the same SelectedTop4 flag. super4 always runs first
        // when matchNumber is 3 or more, so this block normally finds the flag already set.
        if (PlayerPrefs.GetInt("SelectedTop4") != 2)
        {
            int index = 2;
            for (int i = 1; i < randomTop4Array1.Length; i++)
            {
                int newIndex = Random.Range(index, index + 2);
                randomTop4Array1[i] = randomTop8Array1[newIndex];
                PlayerPrefs.SetInt("ClashTop4_" + i, randomTop4Array1[i]);
                index = index + 2;
            }
            PlayerPrefs.SetInt("SelectedTop4", 2);
        }
        if (PlayerPrefs.GetInt("SelectedTop1") != 2)
        {
            int index = 2;
            // The loop body runs once with i=1, so newIndex is 2 or 3 and finalist is
            // randomTop4Array1[2] or [3], a bracket row.
            for (int i = 1; i < 2; i++)
            {
                int newIndex = Random.Range(index, index + 2);
                finalist = randomTop4Array1[newIndex];
                index = index + 2;
            }
            PlayerPrefs.SetInt("ClashFinalist", finalist);
            PlayerPrefs.SetInt("SelectedTop1", 2);
        }
        // The saved finalist row is read back, so later visits show the same finalist.
        finalist = PlayerPrefs.GetInt("ClashFinalist", finalist);
        // Both final slots are painted with the finalist row. Slot 0 is then overwritten with the
        // user's lineup or row 1, by the same rule as earlier stages with threshold 3.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < GameConstants.TotalPlayers; j++)
            {
                Finalist[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[finalist, j];
                Finalist[i].transform.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
            }
            if (ClashConstants.lastMatchWinbyMe || ClashConstants.matchNumber > 3)
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    Finalist[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + GameConstants.GetSelectedPlayer(j);
                }
            }
            else
            {
                for (int j = 0; j < GameConstants.TotalPlayers; j++)
                {
                    Finalist[0].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "w_" + myTeams[1, j];
                }
            }
        }
        for (int j = 0; j < GameConstants.TotalPlayers; j++)
        {
            // The final's opponent is the finalist row, with each player number minus one as in
            // the other stages.
            GameConstants.SetSelectedEnemy(j, myTeams[finalist, j] - 1);
        }
        ClashConstants.clashSavetournamentStaticVariablesValue();
    }

    public void backBtn()
    {
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        headerMenu.SetActive(true);
        Instantiate(Resources.Load("Menus/MainMenu"));
        // Progress is kept when leaving mid-tournament; only a finished tournament is cleared.
        if(ClashConstants.matchNumber>=ClashConstants.totalMatches)//reset it in case of tournament completion.
        {
            ClashConstants.clashResetTournament();
        }
		Destroy(transform.root.gameObject);
	}
    public void nextButtonClicked()
    {
        // After a win the flow continues to the versus menu. Otherwise an alert offers a reset.
        if (ClashConstants.lastMatchWinbyMe)
        {
            MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
            Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
            headerMenu.SetActive(true);
            Destroy(transform.root.gameObject);
        }
        else
        {
            // This subscribes to a static event. The handler below unsubscribes itself after it
            // runs, so a confirmed dialog does not fire it twice later.
            AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
            AlertDialogManager.descriptionText = "you have been knockedout of tournament.Reset tournament and play again.";
            AlertDialogManager.shouldShowCoinWidget = false;
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    public void WinMatch()
    {
        ClashConstants.winClashMatch();
    }
    public void clashResetButton()
    {
        ClashConstants.clashResetTournament();
    }
    void AlertDialogConfirmButtonClicked()
    {
        // The reset happens before the main menu is created and this menu destroyed.
        ClashConstants.clashResetTournament();
        headerMenu.SetActive(true);
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }
}
