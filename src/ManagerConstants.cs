/*
 * The team manager's shared state: the player list of the line-up (saved by PlayerListStorage) and
 * the manager's advice. Coins, prices and unlocks are GameConstants' own, handed on, so there is
 * one purse.
 */
using UnityEngine;
using System.Collections;

public class ManagerConstants {

	public enum Winner {
		PLAYER, AI
	}

	public static Winner winner;
	public static ArrayList teamPlayerList = new ArrayList ();
	public static string managerAdvice = string.Empty;
	public static int[] PlayerPrice = GameConstants.PlayerPrice;

	public static int neededCoins {
		get { return GameConstants.neededCoins; }
		set { GameConstants.neededCoins = value; }
	}

	public static int getCoins () {
		return GameConstants.getCoins ();
	}

	public static void updateCoins (int coins) {
		GameConstants.updateCoins (coins);
	}

	public static void unlockItem (string key) {
		GameConstants.unlockItem (key);
	}

	// the line-up menu, where the menus return to after a match of the manager
	public static void lineUpMenuCalled () {
		Object.Instantiate (PrefabsContainer.instance.PlayerLineUpMenu);
	}
}
