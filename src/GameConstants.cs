/*
 * The game's shared state. Saved progress (coins, unlocks, selections, gym, appearance, language,
 * tournament progress) goes through PlayerPrefs, under the keys the other classes already use where
 * they hold the same data; the World Cup team lists go to GameStorage's files. Match state lives in
 * statics, cleared by the reset methods below, which keep what the next menu reads (mode, winner).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameConstants {

	public enum GameMode {
		QUICK_MATCH, MAP_MATCH, TUTORIAL, SUDDEN_DEATH, WORLDCUP, CLASHMODE, DAILY_CHALLENGE, LEAGUE, TOURNAMENT, SEASON, VERSUS
	}

	// The winner is compared both with Winner and with Player, so both are plain numbers.
	public static class Winner {
		public const int NONE = 0;
		public const int PLAYER = 1;
		public const int AI = 2;
	}

	public static class Player {
		/// <summary>
		/// PLAYER_ONE is defined as Winner.PLAYER, so a winner of 1 matches both; changing one
		/// constant moves the other.
		/// </summary>
		public const int PLAYER_ONE = Winner.PLAYER;
	}

	public enum WinStatus {
		NONE, TIMEOUT, KNOCKOUT, DEMOVERSION
	}

	public enum EntranceModes {
		Dance, Car, Bike, Skateboard
	}

	public enum AdRewardStates {
		Insufficient, MapLevel, MatchEnd, Pause
	}

	#region coins

	public static int CoinsEarnQuickMatchWin = 100;
	public static int coinsToWinSuddenDeathMatch = 50;
	public static int coinsToWinSuddenDeathTournament = 1000;
	public static int coinsToRestartSuddenDeathMatch = 100;
	public static int coinsToRestartwcMatch = 100;
	public static int coinsToWinCup = 2000;
	public static int suddenDeathTournamentEntryFees = 300;
	public static int wcTournamentEntryFees = 500;
	public static int totalCoinEarnKOMatchWin = 50;
	public static int totalCoinEarnWCMatchWin = 150;
	public static int neededCoins;

	/// <summary>
	/// The purse reads 500 until something is first saved under "Coins".
	/// </summary>
	public static int getCoins () {
		return PlayerPrefs.GetInt ("Coins", 500);
	}

	// sets the purse to the given total
	public static void updateCoins (int coins) {
		// Each update calls Save, so the total is written out at once rather than at quit.
		PlayerPrefs.SetInt ("Coins", coins);
		PlayerPrefs.Save ();
	}
	#endregion

	#region players and unlocks

	// unlock price of players 1 to 20; the free ones (1, 2 and 11) cost nothing
	public static int[] PlayerPrice = new int[] {
		0, 0, 300, 400, 500, 600, 700, 800, 900, 1000,
		0, 300, 400, 500, 600, 700, 800, 900, 1000, 1200
	};
	public static int CurrentSelectedPlayer;
	public static int SubstitutedPlayer;
	public static int primEnemyNum;
	public static int hairsIndex;
	/// <summary>
	/// Opponent picks are held in memory only, two slots, so they read 0 on every launch.
	/// ResetNecessaryValues does not touch them.
	/// </summary>
	static int[] selectedEnemies = new int[2];

	public static int GetSelectedPlayer () {
		// The main wrestler defaults to 1, which costs 0 in PlayerPrice.
		return PlayerPrefs.GetInt ("SelectedPlayer", 1);
	}

	// slot 0 is the main wrestler, slot 1 the tag-team partner
	public static int GetSelectedPlayer (int slot) {
		// Any slot other than 0 reads the partner, so slot 2 or -1 behaves like slot 1;
		// SetSelectedPlayer(slot, player) splits the same way.
		return slot == 0 ? GetSelectedPlayer () : GetSecondaryPlayer ();
	}

	public static void SetSelectedPlayer (int player) {
		PlayerPrefs.SetInt ("SelectedPlayer", player);
		PlayerPrefs.Save ();
	}

	public static void SetSelectedPlayer (int slot, int player) {
		if (slot == 0) {
			SetSelectedPlayer (player);
		} else {
			SetSecondaryPlayer (player);
		}
	}

	public static int GetSecondaryPlayer () {
		// The partner defaults to 11, also priced 0, so a fresh install has two different
		// wrestlers selected.
		return PlayerPrefs.GetInt ("SecondaryPlayer", 11);
	}

	public static void SetSecondaryPlayer (int player) {
		PlayerPrefs.SetInt ("SecondaryPlayer", player);
		PlayerPrefs.Save ();
	}

	public static bool IsPlayerUnlocked (int player) {
		// Keys are per wrestler number, e.g. "PlayerUnlocked_3", and only a stored 1 counts as
		// unlocked.
		return PlayerPrefs.GetInt ("PlayerUnlocked_" + player, 0) == 1;
	}

	public static void UnlockPlayer (int player) {
		PlayerPrefs.SetInt ("PlayerUnlocked_" + player, 1);
		PlayerPrefs.Save ();
	}

	public static void UnlockAllPlayers () {
		// Wrestlers are numbered from 1, so with 20 prices the loop unlocks 1 to 20, calling Save
		// after each key.
		for (int i = 1; i <= PlayerPrice.Length; i++) {
			UnlockPlayer (i);
		}
	}

	public static bool AllPlayersUnlocked () {
		// Returns false at the first locked wrestler; true only when all 20 keys hold 1.
		for (int i = 1; i <= PlayerPrice.Length; i++) {
			if (!IsPlayerUnlocked (i)) {
				return false;
			}
		}
		return true;
	}

	// the key itself is the item: "Tutorial", "<episode>_Level_<n>", "Opponent_<n>"
	public static void unlockItem (string key) {
		// Uses the same store and the same 1-means-unlocked rule as the wrestler unlocks, with the
		// caller's key used as is.
		PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.Save ();
	}

	public static bool isItemUnlocked (string key) {
		return PlayerPrefs.GetInt (key, 0) == 1;
	}

	// 0-based wrestler index of the opponent in each slot
	public static int GetSelectedEnemy (int slot) {
		// A slot outside 0 and 1 throws IndexOutOfRangeException.
		return selectedEnemies [slot];
	}

	public static void SetSelectedEnemy (int slot, int wrestlerIndex) {
		selectedEnemies [slot] = wrestlerIndex;
	}

	public static string getHair () {
		return PlayerPrefs.GetString ("Hair", string.Empty);
	}

	public static string getBeard () {
		return PlayerPrefs.GetString ("Beard", string.Empty);
	}

	public static string getMoustache () {
		return PlayerPrefs.GetString ("Moustache", string.Empty);
	}

	public static int getSelectedGloves () {
		// Gloves and body both default to 1.
		return PlayerPrefs.GetInt ("Gloves", 1);
	}

	public static void setSelectedGloves (int gloves) {
		PlayerPrefs.SetInt ("Gloves", gloves);
		PlayerPrefs.Save ();
	}

	public static int getSelectedBody () {
		return PlayerPrefs.GetInt ("Body", 1);
	}

	public static void setSelectedBody (int body) {
		PlayerPrefs.SetInt ("Body", body);
		PlayerPrefs.Save ();
	}
	#endregion

	#region profile and team

	public static int mySelectedTeam = 1;

	public static void loadMySelectedTeam () {
		mySelectedTeam = PlayerPrefs.GetInt ("MySelectedTeam", 1);
	}

	// the team chosen in the menus is ControllerScript.team1
	public static void saveMySelectedTeam () {
		mySelectedTeam = ControllerScript.team1;
		// The static is assigned before the write, so the in-memory team and the saved one agree.
		PlayerPrefs.SetInt ("MySelectedTeam", mySelectedTeam);
		PlayerPrefs.Save ();
	}

	public static string getPlayerName () {
		return PlayerPrefs.GetString ("playerName", string.Empty);
	}

	public static int getPlayerAge () {
		return PlayerPrefs.GetInt ("playerAge", 0);
	}

	// 0 until the first run is over
	public static int isUserPlayingFirstTime () {
		return PlayerPrefs.GetInt ("UserPlayed", 0);
	}

	public static void UserPlayed () {
		PlayerPrefs.SetInt ("UserPlayed", 1);
		PlayerPrefs.Save ();
	}
	#endregion

	#region gym

	public static float PLAYER_STAMINA_VALUE;
	public static float PLAYER_DEFENCE_VALUE;
	public static float PLAYER_STRENGTH_VALUE;
	public static int ENEMY_DEFENCE_VALUE;
	public static int ENEMY_STAMINA_VALUE;
	public static int ENEMY_STRENGTH_VALUE;
	public static int ENEMY_QUICKNESS_VALUE;

	// the gym values of the selected wrestler
	public static void LoadAllGymValues () {
		// Gym keys are per wrestler number: with wrestler 3 selected, stamina is read from
		// "Stamina_3". Each of the three stats falls back to 30 until it is saved.
		int player = GetSelectedPlayer ();
		PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat ("Stamina_" + player, 30f);
		PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat ("Defence_" + player, 30f);
		PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat ("Strength_" + player, 30f);
	}

	public static void setStamina () {
		// The parameterless setters save under the currently selected wrestler. The value saved is
		// always the matching static, so it must be updated first.
		setStamina (GetSelectedPlayer ());
	}

	public static void setStamina (int player) {
		// Whatever wrestler number is passed, PLAYER_STAMINA_VALUE is what gets written, so saving
		// for another wrestler copies the current static into that wrestler's key.
		PlayerPrefs.SetFloat ("Stamina_" + player, PLAYER_STAMINA_VALUE);
		PlayerPrefs.Save ();
	}

	public static void setDefence () {
		setDefence (GetSelectedPlayer ());
	}

	public static void setDefence (int player) {
		PlayerPrefs.SetFloat ("Defence_" + player, PLAYER_DEFENCE_VALUE);
		PlayerPrefs.Save ();
	}

	public static void setStrength () {
		setStrength (GetSelectedPlayer ());
	}

	public static void setStrength (int player) {
		PlayerPrefs.SetFloat ("Strength_" + player, PLAYER_STRENGTH_VALUE);
		PlayerPrefs.Save ();
	}
	#endregion

	#region match state

	public static GameMode mode = GameMode.QUICK_MATCH;
	public static int winner = Winner.NONE;
	public static WinStatus winStatus = WinStatus.NONE;
	public static int TotalPlayers = 2;
	public static float playerLife = 100f;
	public static float enemyLife = 100f;
	public static float[] Players_Life = new float[] { 100f, 100f };
	public static float priEnemyLife = 100f;
	public static float subEnemyLife = 100f;
	/// <summary>
	/// Its parity picks the partner in AiScript. At 0 substitutions the partner's life is
	/// subEnemyLife; after one hand-over the count is 1 and the partner's life is priEnemyLife.
	/// </summary>
	public static int enemyTotalSubstitute;
	public static int CurrentActivePlayer = 1;
	public static int SelectedSubstitute = 2;
	/// <summary>
	/// Active and substitute ids are 1 and 2; AiScript.TagIn selects whichever of the two is not
	/// active.
	/// </summary>
	public static int Enemy_CurrentActive = 1;
	public static int Enemy_SelectedSubstitute = 2;
	public static bool isSubsituted;
	public static bool substitueInProgress;
	public static bool enemyInSubstitute;
	public static bool isEnemyGoingOut;
	public static bool enemyGoingBack;
	public static bool inTutotialSubstitute;
	public static bool inTutorialAttackWithWeapon;
	public static bool isPlayerIdle;
	public static bool isEnemyIdle;
	public static bool isGameStarted;
	public static bool isGameEnded;
	public static bool isRoundOver;
	public static bool canPlay = true;
	public static int currentRound = 1;
	public static int totRounds = 3;
	public static int totTime = 60;
	public static List<float> plRoundPoints = new List<float> ();
	public static List<float> aiRoundPoints = new List<float> ();
	public static float totalPlayerPoints;
	public static float totalAIPoints;
	public static List<GameObject> Enemies = new List<GameObject> ();
	public static GameObject priEnemy;
	public static GameObject subEnemy;
	public static GameObject subPlayer;
	public static bool shouldShowLoadTexture = true;

	// transient fight state, cleared each time the menus start and in the tutorial
	public static void ResetNecessaryValues () {
		// The combo and weapon flags of both sides are cleared together, so neither fighter starts
		// holding a weapon or mid-combo.
		ComboCheck = false;
		EnemyComboStatus = false;
		ComboButtonClicked = false;
		playerComboStamina = 0;
		enemyCalledTheAttack = false;
		weaponEnabled = false;
		attackingWithWeapon = false;
		canAttackWithWeapon = false;
		isWeaponTable = false;
		enemyWeaponEnabled = false;
		enemyAttackingWithWeapon = false;
		enemyCanAttackWithWeapon = false;
		enemyIsWeaponTable = false;
		isSubsituted = false;
		substitueInProgress = false;
		enemyInSubstitute = false;
		isEnemyGoingOut = false;
		enemyGoingBack = false;
		inTutotialSubstitute = false;
		inTutorialAttackWithWeapon = false;
		isPlayerIdle = false;
		isEnemyIdle = false;
		// Every entry is reset, whatever the length of Players_Life.
		for (int i = 0; i < Players_Life.Length; i++) {
			Players_Life [i] = 100f;
		}
		// Lives and active ids return to the field initialisers' values: 100 life each, wrestler 1
		// active, 2 waiting, no substitutions yet.
		playerLife = enemyLife = priEnemyLife = subEnemyLife = 100f;
		CurrentActivePlayer = Enemy_CurrentActive = 1;
		SelectedSubstitute = Enemy_SelectedSubstitute = 2;
		enemyTotalSubstitute = 0;
		// The mode, the winner, the round counter and the round points are left alone here;
		// clearAllValues resets the rounds and points.
		isGameStarted = isGameEnded = isRoundOver = false;
		canPlay = true;
		winStatus = WinStatus.NONE;
	}

	// the results of the last match; the winner and the mode stay for the menu that follows
	public static void clearAllValues () {
		// Clears the round points and totals and rewinds to round 1; winStatus is cleared here as
		// well as in ResetNecessaryValues.
		plRoundPoints.Clear ();
		aiRoundPoints.Clear ();
		totalPlayerPoints = totalAIPoints = 0;
		currentRound = 1;
		winStatus = WinStatus.NONE;
	}

	public static void recordAMatchComplete () {
		ControllerScript.recordAMatchComplete ();
	}

	public static int totalNumberOfMatchesPlayed () {
		return ControllerScript.totalNumberOfMatchesPlayed ();
	}

	public static void recordAMatchWon () {
		// Reads the current count (0 if never saved) and stores it plus one.
		PlayerPrefs.SetInt ("MatchesWon", totalNumberOfMatchesWon () + 1);
		PlayerPrefs.Save ();
	}

	public static int totalNumberOfMatchesWon () {
		return PlayerPrefs.GetInt ("MatchesWon", 0);
	}
	#endregion

	#region world cup

	public static ArrayList wcPlayingTeams = new ArrayList ();
	public static ArrayList wcKOTeams = new ArrayList ();
	public static ArrayList wcSFTeams = new ArrayList ();
	public static ArrayList wcFinalTeams = new ArrayList ();
	public static int wcMatchNumber;
	public static int wcknockoutMatch;
	public static string tournamentOppenentTeam = string.Empty;
	public static string OpponentTeamName = string.Empty;
	public static string OpponentPlayerName = string.Empty;

	public static void wcSavetournamentStaticVariablesValue () {
		// The "wcSave" flag is set to 1 on every save, including the save made when the tournament
		// is abandoned.
		PlayerPrefs.SetInt ("wcSave", 1);
		PlayerPrefs.SetInt ("wcMatchNumber", wcMatchNumber);
		PlayerPrefs.SetInt ("wcknockoutMatch", wcknockoutMatch);
		// The four team lists are handed to GameStorage. The single Save at the end flushes the
		// three PlayerPrefs keys written above.
		GameStorage.wcSave (wcPlayingTeams);
		GameStorage.wcS8Save (wcKOTeams);
		GameStorage.wcS4Save (wcSFTeams);
		GameStorage.wcFinalSave (wcFinalTeams);
		PlayerPrefs.Save ();
	}

	public static void wcLoadtournamentStaticVariablesValue () {
		// Both counters read 0 when never saved; the four GameStorage loaders run in the same
		// order as the savers.
		wcMatchNumber = PlayerPrefs.GetInt ("wcMatchNumber", 0);
		wcknockoutMatch = PlayerPrefs.GetInt ("wcknockoutMatch", 0);
		GameStorage.wcLoad ();
		GameStorage.wcS8Load ();
		GameStorage.wcSFLoad ();
		GameStorage.wcFinalLoad ();
	}

	// abandons the World Cup: a new draw at the next visit; the paid entry stays paid
	public static void wcQuitAndResetStaticVariables () {
		// The lists are cleared and the counters zeroed before saving, so the stored draw is
		// overwritten and the next load finds an empty tournament.
		wcPlayingTeams.Clear ();
		wcKOTeams.Clear ();
		wcSFTeams.Clear ();
		wcFinalTeams.Clear ();
		wcMatchNumber = 0;
		wcknockoutMatch = 0;
		ControllerScript.winningTeam = string.Empty;
		wcSaveWinningTeam ();
		wcSavetournamentStaticVariablesValue ();
	}

	public static void wcSaveWinningTeam () {
		// A null team is stored as an empty string.
		PlayerPrefs.SetString ("wcWinningTeam", ControllerScript.winningTeam ?? string.Empty);
		PlayerPrefs.Save ();
	}

	public static void wcLoadWinningTeam () {
		ControllerScript.winningTeam = PlayerPrefs.GetString ("wcWinningTeam", string.Empty);
	}

	public static void wcUnlock (int flag) {
		PlayerPrefs.SetInt ("WC_Unlocked", flag);
		PlayerPrefs.Save ();
	}

	public static int isWC_Unlocked () {
		return PlayerPrefs.GetInt ("WC_Unlocked", 0);
	}
	#endregion

	#region knockout tournament

	/// <summary>
	/// A knockout tournament starts at match 1 of 8.
	/// </summary>
	public static int suddenDeathMatchNumber = 1;
	public static int suddenDeathTotalMatches = 8;
	public static int isSuddenMatchWinner = 1;

	public static void saveSuddenDeathTournament () {
		// Only the match number is written here; isSuddenMatchWinner is written only when the
		// tournament is abandoned.
		PlayerPrefs.SetInt ("suddenDeathMatchNumber", suddenDeathMatchNumber);
		PlayerPrefs.Save ();
	}

	public static void LoadSuddenDeathTournament () {
		suddenDeathMatchNumber = PlayerPrefs.GetInt ("suddenDeathMatchNumber", 1);
	}

	public static void SuddenDeathQuitAndResetStaticVariables () {
		// Both values go back to 1. The winner key is written first, and the Save inside
		// saveSuddenDeathTournament then flushes it together with the match number.
		suddenDeathMatchNumber = 1;
		isSuddenMatchWinner = 1;
		PlayerPrefs.SetInt ("isSuddenMatchWinner", isSuddenMatchWinner);
		saveSuddenDeathTournament ();
	}

	public static void koUnlock (int flag) {
		PlayerPrefs.SetInt ("KO_Unlocked", flag);
		PlayerPrefs.Save ();
	}

	public static int isKO_Unlocked () {
		return PlayerPrefs.GetInt ("KO_Unlocked", 0);
	}
	#endregion

	#region career map

	public static int MapLevelNo = 1;
	public static int MapLevelStar = 1;
	public static int EpisodeNumber = 1;
	public static int SelectedEpisode = 1;
	// wrestlers a side, and the weapons in the ring, on each of the 12 levels of a map
	public static int[] LevelPlayers = new int[] { 1, 1, 1, 2, 1, 2, 1, 2, 2, 1, 2, 2 };
	/// <summary>
	/// Each map table has 12 entries. The last entry gives two wrestlers a side, a chair, a table
	/// and the only ladder; for example, the fourth has two a side and no weapon.
	/// </summary>
	public static bool[] levelChair = new bool[] { false, true, false, false, true, false, true, false, true, false, true, true };
	public static bool[] levelTable = new bool[] { false, false, true, false, false, true, false, true, false, true, false, true };
	public static bool[] levelLadder = new bool[] { false, false, false, false, false, false, false, false, false, false, false, true };
	#endregion

	#region entrance

	public static EntranceModes entranceMode = EntranceModes.Dance;
	#endregion

	#region combos, attacks and weapons

	public static string[] Combos = new string[] {
		"Suplex", "Slam", "Piledriver", "Clothesline", "Spear", "DDT", "Powerbomb", "Headbutt", "Dropkick", "Chokeslam"
	};
	public static int TotalAllowedCombos = 4;
	/// <summary>
	/// Indices into Combos: the four selected by default are Suplex, Slam, Piledriver and
	/// Clothesline, matching TotalAllowedCombos.
	/// </summary>
	public static int[] SelectedCombos = new int[] { 0, 1, 2, 3 };
	public static bool ComboCheck;
	public static bool ComboButtonClicked;
	public static bool EnemyComboStatus;
	public static float playerComboStamina;
	public static float playerAttackRatio = 0.5f;
	public static int totalPunchesDefendable = 3;

	// attack ids: simple attacks below 20, combos 20 to 29, get-up combos from 30
	public static int[] Attack_Simple = new int[] { 0, 1, 2, 3, 4, 5, 6 };
	/// <summary>
	/// Ten combo ids, as many as there are Combos names.
	/// </summary>
	public static int[] Attack_Combo = new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
	public static int[] Attack_GetUp = new int[] { 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44 };
	/// <summary>
	/// The chair's id 10 is in the simple range below 20 but not in Attack_Simple, and the table's
	/// 45 comes right after the get-up ids 30 to 44. AiScript switches to one of these two when the
	/// enemy holds a weapon.
	/// </summary>
	public static int Chair_Attack = 10;
	public static int Table_Attack = 45;

	// how near an attack of each id must start
	public static float[] Attacking_Distance_Simple = new float[] {
		1.3f, 1.2f, 1.2f, 1.2f, 1.3f, 1.3f, 1.25f, 1.3f, 1.3f, 1.3f,
		1.5f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f
	};
	public static float[] Attacking_Distance_Combo = new float[] {
		1.4f, 1.4f, 1.5f, 1.6f, 1.85f, 1.4f, 1.5f, 1.2f, 1.8f, 1.4f
	};
	public static float[] Attacking_Distance_ComboGetup = new float[] {
		1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f,
		1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f
	};

	public static bool enemyCalledTheAttack;
	public static bool weaponEnabled;
	public static bool attackingWithWeapon;
	public static bool canAttackWithWeapon;
	public static bool isWeaponTable;
	public static bool enemyWeaponEnabled;
	public static bool enemyAttackingWithWeapon;
	public static bool enemyCanAttackWithWeapon;
	public static bool enemyIsWeaponTable;
	#endregion

	#region ads and purchases

	/// <summary>
	/// Read from IAPGameConstants when GameConstants' static fields are first initialised.
	/// </summary>
	public static string INAPPKEY_REMOVEADS = IAPGameConstants.noAdsKey;
	public static AdRewardStates rewardCurrentState;
	public static int rewardedVideoCoins = 100;

	// a rewarded video watched to its end pays what the screen that asked for it offers
	public static void PayRewardedVideo () {
		// The requester is read before the state is reset. With MapLevel, WatchVideo handles the
		// reward and no coins are paid. Any other state pays 100, e.g. a fresh purse of 500
		// becomes 600.
		AdRewardStates requester = rewardCurrentState;
		// a later video that no screen asks for (main menu, header) pays coins
		rewardCurrentState = AdRewardStates.Insufficient;
		if (requester == AdRewardStates.MapLevel) {
			WatchVideo.instance.OnVideoComplete ();
			return;
		}
		updateCoins (getCoins () + rewardedVideoCoins);
		// The header is refreshed only if one is present in the scene; otherwise the new total
		// shows the next time the header reads it.
		GameObject header = GameObject.FindGameObjectWithTag ("Header");
		if (header != null) {
			header.GetComponent<HeaderMenuListener> ().updateCoins ();
		}
	}

	public static bool shouldDisplayAds () {
		return AdConstants.shouldDisplayAds ();
	}

	public static void disableAds () {
		AdConstants.disableAds ();
	}

	public static void turnOffAds () {
		// Does the same as disableAds.
		AdConstants.disableAds ();
	}
	#endregion

	#region replay recording

	public static void startRecording () {
		// These recording methods each forward to the matching ReplayRecorder call.
		ReplayRecorder.StartRecording ();
	}

	public static void pauseRecording () {
		ReplayRecorder.PauseRecording ();
	}

	public static void resumeRecording () {
		ReplayRecorder.ResumeRecording ();
	}

	public static void stopRecording () {
		ReplayRecorder.StopRecording ();
	}

	public static void showRecording () {
		ReplayRecorder.PlayLastRecording ();
	}
	#endregion

	#region language

	/// <summary>
	/// Eleven languages; saveMyLanguage stores an index into this list, and the default 0 is
	/// "English".
	/// </summary>
	public static string[] lang = new string[] {
		"English", "French", "Chinese", "Arabic", "Spanish", "German", "Japanese", "Russian", "Italian", "Portuguese", "Korean"
	};

	public static int loadMyLanguage () {
		return PlayerPrefs.GetInt ("Language", 0);
	}

	public static void saveMyLanguage (int index) {
		PlayerPrefs.SetInt ("Language", index);
		PlayerPrefs.Save ();
	}
	#endregion

	#region misc

	public static string shareFacebook = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + AdConstants.packageName;
	public static string ratepopubUrl = "https://play.google.com/store/apps/details?id=" + AdConstants.packageName;

	public static bool isSoundOn () {
		return ControllerScript.isSoundOn ();
	}
	#endregion
}
