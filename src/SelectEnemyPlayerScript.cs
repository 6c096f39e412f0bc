/*
 * Sets up the pre-match versus screen. In Awake it records where the menu player and the opponent
 * stand, picks the enemy wrestlers for the current game mode, spawns each one inside its own
 * parent box, and fills in the team names, flags, rank text and enemy stats. Enemy stats live in
 * static GameConstants fields: setupEnemy writes them and SetupValues averages them into the
 * strength slider. The button handlers pass the chosen opponents to ControllerScript and load
 * gameplay, go back to the menu for the current mode, or spend coins to unlock an opponent. Awake
 * relies on PrefabsContainer.instance and an object tagged OponentTeam already existing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectEnemyPlayerScript : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Awake; transformPlayers slides both back to the positions saved in player
    /// and aiPlayer.
    /// </summary>
    private GameObject myPlayer;
    private GameObject opponentPlayer;
    /// <summary>
    /// Holds only the most recent parent box spawned by InstantiateMyEnemies; SetupValues reads its
    /// Animator.
    /// </summary>
    private GameObject parentBox;
   
    private Vector3 player;
    private Vector3 aiPlayer;
    
    public UILabel team1Name;
    public UILabel team2Name;
    public Avatar oppAvatar;
    public Avatar oldAvatar;

    public RuntimeAnimatorController rac;
    public UISprite team1Flag;
    public UISprite team2Flag;

    public UILabel RankLabel;
    public UILabel RankText;
    public UISlider staminaSlider;
    public UISlider powerSlider;
    public UISlider defenseSlider;
    public UISlider quicknessSlider;
    public UISlider strengthSlider;

    public UILabel staminaVal;
    public UILabel powerVal;
    public UILabel defenseVal;
    public UILabel quicknessVal;
    public UILabel strengthVal;
   

    int randonmAnimationCount;

    /// <summary>
    /// Opponent number used for the rank text, flag, name and unlock price, and written to
    /// ControllerScript.team2 when the match starts. The default 8 is replaced by
    /// ControllerScript.team2 in modes other than map match and clash.
    /// </summary>
    public int playerNum = 8;
    public int subPlayerNum = 2;

    int playerPrice;
	/// <summary>
	/// Static, so its value outlives this screen; backButtonClicked sets it to true when leaving a
	/// daily challenge.
	/// </summary>
	public static bool resetDailyChallenge = true;	
    public AudioClip swipeSound;
    public GameObject nextButton;
    public GameObject PlayerChangeButtons;

    public Material opponentsShortsMaterial;

    /// <summary>
    /// Static reference to the most recently awakened instance, set first thing in Awake.
    /// </summary>
    public static SelectEnemyPlayerScript Share;

    /// <summary>
    /// Serializable so that entries can be edited in the inspector; rotation holds Euler angles in
    /// degrees.
    /// </summary>
    [System.Serializable]
    public class CustomTransform
    {
        public Vector3 position;
        public Vector3 rotation;
        public Vector3 scale;
    }

    int MapNoPlayer;
    /// <summary>
    /// One entry per enemy slot, read at indices 0 to TotalPlayers-1, so it needs at least
    /// TotalPlayers entries.
    /// </summary>
    public List<CustomTransform> enemiesTransforms = new List<CustomTransform>();
    void Awake()
    {
        Share = this;
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        PrefabsContainer.instance.instantiateMenuPlayers();
        GameConstants.loadMySelectedTeam();
        enemyPlayerNumber = new int[GameConstants.TotalPlayers];
        
        // Needs an Animator on this object; its avatar is cached before any enemy is spawned.
        oldAvatar = gameObject.GetComponent<Animator> ().avatar;
		
		// Disables the header's settings button while this screen is open, if a header exists.
		if(GameObject.FindGameObjectWithTag ("Header") != null)
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().disableSettingButton ();
        myPlayer = GameObject.FindGameObjectWithTag("MenuPlayer");
       
        if (myPlayer)
        {
            player = myPlayer.transform.position;
        }
        opponentPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
        // Not null-checked, unlike myPlayer, so an object tagged OponentTeam must exist.
        aiPlayer = opponentPlayer.transform.position;
        

        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        ControllerScript.team1 = GameConstants.mySelectedTeam;

        // In map match the enemies come from the per-level table. The enemyinstantiated flag keeps
        // them from being spawned twice.
        if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH && enemyinstantiated == false)
        {
            GetEnemiesFromCustomArray();
            PlayerChangeButtons.SetActive(false);
            enemyinstantiated = true;
            PlayerChangeButtons.SetActive(false);
            // The opponent name comes from the level number, and the flag comes from the first
            // stored enemy.
            team2Name.text = ControllerScript.getPlayerNameInt(GameConstants.MapLevelNo);

            RankLabel.text = "" + GameConstants.MapLevelNo;
            team2Flag.spriteName = ControllerScript.getTeamNameInt(GameConstants.GetSelectedEnemy(0));

        }
        else if (GameConstants.mode == GameConstants.GameMode.CLASHMODE)
        {
			// Clash mode spawns the enemies already stored in GameConstants, with no table lookup.
			for (int i=0; i<GameConstants.TotalPlayers; i++) {
				InstantiateMyEnemies(enemiesTransforms[i], GameConstants.GetSelectedEnemy(i));
			}

        }
        else
        {
            // Other modes take the opponent numbers from ControllerScript, but the wrestlers shown
            // still come from the level table.
            playerNum = ControllerScript.team2;
            subPlayerNum = ControllerScript.secTeam2;

            GetEnemiesFromCustomArray();
            
            Debug.Log("i am here");
        }

        team1Name.text = GameConstants.getPlayerName();
        team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
        playerEffects();

    }
    /// <summary>
    /// Picks a primary opponent from 1 to 20, since the int Random.Range excludes its upper bound.
    /// Levels that are not multiples of 20 map to level % 20: level 27 gives 7. If that clashes
    /// with the player's own selected or secondary wrestler, random numbers are drawn until one
    /// differs. Multiples of 20 always draw at random.
    /// </summary>
    void randomPrimaryEnemy()
    {
        if (GameConstants.MapLevelNo % 20 != 0)
        {
            playerNum = GameConstants.MapLevelNo % 20;
            if (playerNum == GameConstants.GetSelectedPlayer() ||
                playerNum == GameConstants.GetSecondaryPlayer())
            {
                int tNum = Random.Range(1, 21);
                while (tNum == GameConstants.GetSelectedPlayer() ||
                    tNum == GameConstants.GetSecondaryPlayer())
                {

                    tNum = Random.Range(1, 21);
                }
                playerNum = tNum;
            }
        }
        else
        {
            int tNum = Random.Range(1, 21);
            while (tNum == GameConstants.GetSelectedPlayer() ||
                tNum == GameConstants.GetSecondaryPlayer())
            {

                tNum = Random.Range(1, 21);
            }
            playerNum = tNum;
        }

    }
    /// <summary>
    /// Works like randomPrimaryEnemy but also excludes playerNum, so it must run after the primary
    /// is chosen. The loop ends as long as fewer than all 20 numbers are excluded.
    /// </summary>
    void randomSecondaryEnemy()
    {
        if (GameConstants.MapLevelNo % 20 != 0)
        {
            subPlayerNum = Random.Range(1, 21);

            if (subPlayerNum == GameConstants.GetSelectedPlayer() ||
                subPlayerNum == GameConstants.GetSecondaryPlayer() ||
                subPlayerNum == playerNum)
            {
                int tNum = Random.Range(1, 21);
                while (tNum == GameConstants.GetSelectedPlayer() ||
                        tNum == GameConstants.GetSecondaryPlayer() ||
                        tNum == playerNum)
                {

                    tNum = Random.Range(1, 21);
                }
                subPlayerNum = tNum;
            }
        }
        else
        {
            int tNum = Random.Range(1, 21);
            while (tNum == GameConstants.GetSelectedPlayer() ||
                    tNum == GameConstants.GetSecondaryPlayer() ||
                    tNum == playerNum)
            {

                tNum = Random.Range(1, 21);
            }
            subPlayerNum = tNum;
        }
    }
    void Start()
    {
        // Sets normal time so the tweens and animations on this screen advance even if timeScale
        // was 0 beforehand.
        Time.timeScale = 1;
    }

    /// <summary>
    /// If an iTween is on this object, disables it and replays the slide-in from transformPlayers.
    /// </summary>
    void checkTweening()
    {
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
            transformPlayers();
        }
    }
    public List<int> selectedEnemies = new List<int>();
    /// <summary>
    /// Row MapLevelNo-1 makes levels 1-based. Columns 0 and 1 hold 1-based wrestler numbers, which
    /// are reduced by one to index Wrestlers. For example, an entry of 5 selects Wrestlers[4].
    /// </summary>
    void GetEnemiesFromCustomArray()
    {
        int selectedEnemy1 = CanvasManager.Enemies[GameConstants.MapLevelNo-1,0];
        selectedEnemy1--;
        int selectedEnemy2 = CanvasManager.Enemies[GameConstants.MapLevelNo-1,1];
        selectedEnemy2--;

        // Only two enemies are added per call, so the loop below needs TotalPlayers of at most 2.
        selectedEnemies.Add(selectedEnemy1);
        selectedEnemies.Add(selectedEnemy2);
        for (int i=0 ; i<GameConstants.TotalPlayers ; i++) {
            GameConstants.SetSelectedEnemy(i,selectedEnemies[i]);
            InstantiateMyEnemies(enemiesTransforms[i], selectedEnemies[i]);
        }
    }
    public List<GameObject> Enemies = new List<GameObject>();

	public int[] enemyPlayerNumber ;
	void InstantiateMyEnemies(CustomTransform tPlayer, int player)
    {
        // Each enemy gets a fresh parent box under this object. The wrestler sits at the box's
        // origin, so the box's transform alone places it.
        parentBox = Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
        parentBox.transform.parent = gameObject.transform;
        enemy = Instantiate(PrefabsContainer.instance.Wrestlers[player]);
        // Records playerNum here, not the index being spawned.
        GameConstants.primEnemyNum = playerNum;
        enemy.transform.parent = parentBox.transform;

        // Swaps in the menu animator controller loaded from Resources.
        enemy.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("MenuAnimationController") as RuntimeAnimatorController;
        enemy.transform.localScale = Vector3.one;
        enemy.transform.localPosition = Vector3.zero;
        enemy.transform.localEulerAngles = Vector3.zero;

        parentBox.transform.localPosition = tPlayer.position;
        parentBox.transform.eulerAngles = tPlayer.rotation;
        parentBox.transform.localScale = tPlayer.scale;
        // The box turns into place from 50 degrees short on Y. A rotation of (0,180,0) tweens from
        // (0,130,0) to (0,180,0).
        Vector3 initialPosition = new Vector3(tPlayer.rotation.x, tPlayer.rotation.y - 50, tPlayer.rotation.z);
        parentBox.GetComponent<TweenRotation>().from = initialPosition;
        parentBox.GetComponent<TweenRotation>().to = tPlayer.rotation;
        parentBox.GetComponent<TweenRotation>().enabled = true;

        // In map match the flag index is 31 minus the level: level 10 gives 21.
        if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
        {
            RankText.text = "Level";
            RankLabel.text = "" + GameConstants.MapLevelNo;
            team2Flag.spriteName = ControllerScript.getTeamNameInt( ((GameConstants.MapLevelNo-31) *-1));
        }
        else
        {
            // Outside map match the rank shown is playerNum itself.
            RankText.text = "rank";
            RankLabel.text = "" + playerNum;
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
        }
        // Enemy stats are always set from the first stored enemy, even when spawning the second.
        setupEnemy(GameConstants.GetSelectedEnemy(0));
		// Uses the label text as the localization key, then reloads the current language so the
		// label is translated.
		RankText.GetComponent<UILocalize> ().key = RankText.text;
        Localization.LoadAndSelect(Localization.language);
    }

    /// <summary>
    /// The slider shows the mean of the four enemy stats divided by 100. Quickness 40, defence 40,
    /// stamina 30 and strength 25 give (0.4+0.4+0.3+0.25)/4 = 0.3375, so the text reads 33.75.
    /// </summary>
    void SetupValues()
    {
        Debug.Log(strengthSlider.value);
        strengthSlider.value = (
            ((float)GameConstants.ENEMY_QUICKNESS_VALUE / 100)+
            ((float)GameConstants.ENEMY_DEFENCE_VALUE / 100) +
            ((float)GameConstants.ENEMY_STAMINA_VALUE / 100) +
            ((float)GameConstants.ENEMY_STRENGTH_VALUE / 100)) /4;

        strengthVal.text = "" + strengthSlider.value * 100;
        Debug.Log(strengthSlider.value);
        // Gives the enemy the parent box's controller, then rebinds the box's Animator so it picks
        // up the changed hierarchy.
        enemy.GetComponent<Animator>().runtimeAnimatorController = parentBox.GetComponent<Animator>().runtimeAnimatorController;
        parentBox.GetComponent<Animator>().Rebind();
        transformPlayers();
    }
    bool enemyinstantiated = false;
    GameObject enemy;
    void Update()
    {
     
    }
    /// <summary>
    /// Writes the four static enemy stats. In map match they grow linearly with the level: level 5
    /// gives 40 for defence, stamina and strength and 70 for quickness. Clash mode picks by match
    /// number, and opponent numbers 0 to 15 pick fixed values. Any other number leaves the previous
    /// values in place.
    /// </summary>
    void setupEnemy(int OpponentNumber)
    {
        if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
        {
            GameConstants.ENEMY_DEFENCE_VALUE = 30 + (GameConstants.MapLevelNo * 2);
            GameConstants.ENEMY_STAMINA_VALUE = 30 + (GameConstants.MapLevelNo * 2);
            GameConstants.ENEMY_STRENGTH_VALUE = 30 + (GameConstants.MapLevelNo * 2);
            GameConstants.ENEMY_QUICKNESS_VALUE = 60 + (GameConstants.MapLevelNo * 2);
        }
        else if (GameConstants.mode == GameConstants.GameMode.CLASHMODE)
        {
            // Match 1 and the default share one set of values, and matches 2 and 3 share a
            // stronger set.
            switch (ClashConstants.matchNumber)
            {
                case 1:
                    {
                        GameConstants.ENEMY_DEFENCE_VALUE = 75;
                        GameConstants.ENEMY_STAMINA_VALUE = 85;
                        GameConstants.ENEMY_STRENGTH_VALUE = 75;
                        GameConstants.ENEMY_QUICKNESS_VALUE = 70;
                        break;
                    }
                case 2:
                    {
                        GameConstants.ENEMY_DEFENCE_VALUE = 90;
                        GameConstants.ENEMY_STAMINA_VALUE = 85;
                        GameConstants.ENEMY_STRENGTH_VALUE = 90;
                        GameConstants.ENEMY_QUICKNESS_VALUE = 75;
                        break;
                    }
                case 3:
                    {
                        GameConstants.ENEMY_DEFENCE_VALUE = 90;
                        GameConstants.ENEMY_STAMINA_VALUE = 85;
                        GameConstants.ENEMY_STRENGTH_VALUE = 90;
                        GameConstants.ENEMY_QUICKNESS_VALUE = 75;
                        break;
                    }
                default:
                    {
                        GameConstants.ENEMY_DEFENCE_VALUE = 75;
                        GameConstants.ENEMY_STAMINA_VALUE = 85;
                        GameConstants.ENEMY_STRENGTH_VALUE = 75;
                        GameConstants.ENEMY_QUICKNESS_VALUE = 70;
                        break;
                    }
            }
          
        }
		else 
		{
			switch (OpponentNumber) {
			case 15:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 90;
					GameConstants.ENEMY_STAMINA_VALUE = 85;
					GameConstants.ENEMY_STRENGTH_VALUE = 90;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75;
					break;
				}
			case 14:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 90;
					GameConstants.ENEMY_STAMINA_VALUE = 85;
					GameConstants.ENEMY_STRENGTH_VALUE = 90;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75;
					break;
				}
			case 13:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75;
					GameConstants.ENEMY_STAMINA_VALUE = 85;
					GameConstants.ENEMY_STRENGTH_VALUE = 75;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70;
					break;
				}
			case 12:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75;
					GameConstants.ENEMY_STAMINA_VALUE = 85;
					GameConstants.ENEMY_STRENGTH_VALUE = 75;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70;
					break;
				}
				

			case 11:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 60;
					GameConstants.ENEMY_STAMINA_VALUE = 70;
					GameConstants.ENEMY_STRENGTH_VALUE = 50;
					GameConstants.ENEMY_QUICKNESS_VALUE = 55;
					break;
				}
			case 10:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 80;
					GameConstants.ENEMY_STAMINA_VALUE = 75;
					GameConstants.ENEMY_STRENGTH_VALUE = 80;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75;
					break;
				}
			case 9:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 72;
					GameConstants.ENEMY_STAMINA_VALUE = 70;
					GameConstants.ENEMY_STRENGTH_VALUE = 65;
					GameConstants.ENEMY_QUICKNESS_VALUE = 67;
					break;
				}
			case 8:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75;
					GameConstants.ENEMY_STAMINA_VALUE = 85;
					GameConstants.ENEMY_STRENGTH_VALUE = 75;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70;
					break;
				}
			case 7:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 70;
					GameConstants.ENEMY_STAMINA_VALUE = 80;
					GameConstants.ENEMY_STRENGTH_VALUE = 60;
					GameConstants.ENEMY_QUICKNESS_VALUE = 60;
					break;
				}
			case 6:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 65;
					GameConstants.ENEMY_STAMINA_VALUE = 65;
					GameConstants.ENEMY_STRENGTH_VALUE = 60;
					GameConstants.ENEMY_QUICKNESS_VALUE = 60;
					break;
				}
			case 5:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 50;
					GameConstants.ENEMY_STAMINA_VALUE = 60;
					GameConstants.ENEMY_STRENGTH_VALUE = 40;
					GameConstants.ENEMY_QUICKNESS_VALUE = 50;
					break;
				}
			case 4:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 45;
					GameConstants.ENEMY_STAMINA_VALUE = 40;
					GameConstants.ENEMY_STRENGTH_VALUE = 30;
					GameConstants.ENEMY_QUICKNESS_VALUE = 45;
					break;
				}
			case 3:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40;
					GameConstants.ENEMY_STAMINA_VALUE = 30;
					GameConstants.ENEMY_STRENGTH_VALUE = 25;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40;
					break;
				}
			case 2:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 30;
					GameConstants.ENEMY_STAMINA_VALUE = 40;
					GameConstants.ENEMY_STRENGTH_VALUE = 35;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40;
					break;
				}
			case 1:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40;
					GameConstants.ENEMY_STAMINA_VALUE = 30;
					GameConstants.ENEMY_STRENGTH_VALUE = 25;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40;
					break;
				}
			case 0:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40;
					GameConstants.ENEMY_STAMINA_VALUE = 30;
					GameConstants.ENEMY_STRENGTH_VALUE = 25;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40;
					break;
				}
               
            }
			
		}
	 }

    /// <summary>
    /// Jumps each player to an offset, then tweens only x and z back to the saved position over
    /// 0.175 seconds, so y is untouched. The player starts 2 right and 4 back, and the opponent
    /// starts 12 left and 3 back.
    /// </summary>
    void transformPlayers()
    {
        if (myPlayer)
        {

            myPlayer.transform.position = new Vector3(player.x + 2, player.y, player.z - 4);
            iTween.MoveTo(myPlayer, iTween.Hash("x", player.x, "z", player.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f));
        }
        if (opponentPlayer)
        {
            opponentPlayer.transform.position = new Vector3(aiPlayer.x - 12, aiPlayer.y, aiPlayer.z - 3);
            iTween.MoveTo(opponentPlayer, iTween.Hash("x", aiPlayer.x, "z", aiPlayer.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f));
        }
    }

    /// <summary>
    /// The opponent numbers must be written to ControllerScript before the gameplay scene loads.
    /// Afterwards the whole menu hierarchy under this object's root is destroyed.
    /// </summary>
    public void startMatchButtonClicked()
    {
        ControllerScript.team2 = playerNum;
        ControllerScript.secTeam2 = subPlayerNum;
        
        
        ControllerScript.LoadGamePlayScene();


        Destroy(transform.root.gameObject);

    }
    /// <summary>
    /// Opens the menu that matches the current mode, then destroys this screen and refreshes the
    /// header coin count. The first three checks are separate ifs and the last four form a chain,
    /// but mode holds one value, so at most one menu opens.
    /// </summary>
    public void backButtonClicked()
    {
        if (GameConstants.mode == GameConstants.GameMode.SEASON)
        {
            Instantiate(PrefabsContainer.instance.MainMenuPrefab);
        }
        if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
        {
            Instantiate(PrefabsContainer.instance.mapMenu);
        }
        if(GameConstants.mode == GameConstants.GameMode.CLASHMODE)
        {
            Instantiate(PrefabsContainer.instance.clashModeMenu);
        }
        if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
        {
			resetDailyChallenge = true;
            Instantiate(PrefabsContainer.instance.MainMenuPrefab);
    
        }
        else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        }
        else if (GameConstants.mode == GameConstants.GameMode.LEAGUE)
        {
            Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
            
        }
        else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
        {
            Instantiate(Resources.Load("Menus/wcGroupStage"));
        }
        

        Destroy(transform.root.gameObject);
		if(GameObject.FindGameObjectWithTag ("Header") != null)
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();

    }
    /// <summary>
    /// Uses playerPrice, which is only set by updateEnemyPrice. When coins cover the price, it
    /// deducts them, refreshes the header and unlocks the key "Opponent_" + playerNum. Otherwise it
    /// stores the shortfall and opens the insufficient-coins dialog: price 500 with 320 coins
    /// stores 180.
    /// </summary>
    public void buyButtonClicked()
    {
        if (GameConstants.getCoins() >= playerPrice)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - playerPrice);
            // Unlike Awake and backButtonClicked, this does not check whether a header exists.
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Opponent_" + playerNum);
        }
        else
        {
            GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
            // Subscribes to the static dialog event; the handler below removes itself, so each
            // subscription fires at most once.
            InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
        }
    }

    private void AlertDialogConfirmButtonClicked()
    {
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    void updateEnemyPrice()
    {
        // Price table indexed directly by opponent number.
        playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];
    }

    void updateLanguage()
    {
    }

    /// <summary>
    /// Adds a component of the original's runtime type to destination and copies its public fields
    /// through reflection, since GetFields() with no arguments returns only public ones. Properties
    /// are not copied. It also destroys this object's own Animator first.
    /// </summary>
    Component CopyComponent(Component original, GameObject destination)
    {
        System.Type type = original.GetType();
        Destroy(gameObject.GetComponent<Animator>());
        Component copy = destination.AddComponent(type);
        System.Reflection.FieldInfo[] fields = type.GetFields();
        foreach (System.Reflection.FieldInfo field in fields)
        {
            field.SetValue(copy, field.GetValue(original));
        }
        return copy;
    }


    /// <summary>
    /// Random.Range(0, 8) gives 0 to 7, and 2 to 5 are folded into 1. Effect 1 therefore comes up
    /// five times in eight, and 0, 6 and 7 once each, so only those four effects load.
    /// </summary>
    void playerEffects()
    {
        int effect = Random.Range(0, 8);
        if (effect > 1 && effect < 6)
            effect =1;
        GameObject effObj = Instantiate(Resources.Load("Effects/HitEffect" + effect)) as GameObject;
        // Layer 5 is Unity's built-in UI layer, so the effect renders with the interface.
        effObj.layer = 5;
        // Places the effect half a unit right of and above the player change buttons, and one unit
        // nearer on z.
        effObj.transform.position = new Vector3(PlayerChangeButtons.transform.position.x +0.5f, PlayerChangeButtons.transform.position.y + 0.5f, PlayerChangeButtons.transform.position.z-1);

    }
}
