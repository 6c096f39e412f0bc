/*
 * The wrestler editor (Menus/PostCustomizationMenu): a tab for each part (hair, beard, moustache,
 * gloves, shorts, shoes, tattoo, skin), whose arrows page through the part's items; select wears the
 * item shown, paying its price from itemsPriceMenu the first time, and reloads the main menu, whose
 * menu wrestler (SetupMyPlayerScript) wears it. The tab open now is static, so the cameras and the
 * wrestler's dressing follow it.
 */
using UnityEngine;

public class editPlayerMenuListener : MonoBehaviour {

	public enum customPlayerMenuState {
		MAIN_CUSTOMMENU_STATE, HAIR_MENU, BEARD_MENU, MOUSTACHE_MENU, GLOVE_MENU, SHORTS_MENU, SHOES_MENU, TATTOO_MENU, SKIN_MENU
	}

	public static customPlayerMenuState customMenuState;

	public UILabel itemLabel;
	public UILabel priceLabel;
	int item;

	void Start () {
		MenuManager.state = MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU;
	}

	// a tab's button is named after its state (HAIR_MENU, ...)
	public void tabClicked (GameObject tab) {
		customMenuState = (customPlayerMenuState)System.Enum.Parse (typeof (customPlayerMenuState), tab.name);
		item = 0;
		showItem ();
	}

	public void nextButtonClicked () {
		item = (item + 1) % Prices ().Length;
		showItem ();
	}

	public void previousButtonClicked () {
		item = (item + Prices ().Length - 1) % Prices ().Length;
		showItem ();
	}

	// the item shown is worn; one not yet owned is bought first
	public void selectButtonClicked () {
		int price = Prices () [item];
		if (!Owned ()) {
			if (GameConstants.getCoins () < price) {
				GameConstants.neededCoins = price - GameConstants.getCoins ();
				Instantiate (PrefabsContainer.instance.InsufficientAmountDialogue);
				return;
			}
			GameConstants.updateCoins (GameConstants.getCoins () - price);
			GameConstants.unlockItem (customMenuState + "_" + item);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}
		Wear ();
	}

	public void backButtonClicked () {
		customMenuState = customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
		Destroy (transform.root.gameObject);
	}

	bool Owned () {
		return Prices () [item] == 0 || GameConstants.isItemUnlocked (customMenuState + "_" + item);
	}

	int[] Prices () {
		switch (customMenuState) {
		case customPlayerMenuState.HAIR_MENU: return itemsPriceMenu.hairPrice;
		case customPlayerMenuState.BEARD_MENU: return itemsPriceMenu.beardPrice;
		case customPlayerMenuState.MOUSTACHE_MENU: return itemsPriceMenu.moustachePrice;
		case customPlayerMenuState.GLOVE_MENU: return itemsPriceMenu.glovePrice;
		case customPlayerMenuState.SHORTS_MENU: return itemsPriceMenu.shortsPrice;
		case customPlayerMenuState.SHOES_MENU: return itemsPriceMenu.shoesPrice;
		case customPlayerMenuState.TATTOO_MENU: return itemsPriceMenu.tattoosPrice;
		case customPlayerMenuState.SKIN_MENU: return itemsPriceMenu.skinPrice;
		default: return new int[] { 0 };
		}
	}

	// hair, beard and moustache are kept by name (Prefabs/Hair/Hair_N), the gloves by number
	void Wear () {
		switch (customMenuState) {
		case customPlayerMenuState.HAIR_MENU: SetupMyPlayerScript.hairNo = item; PlayerPrefs.SetString ("Hair", item == 0 ? string.Empty : "Hair_" + item); break;
		case customPlayerMenuState.BEARD_MENU: SetupMyPlayerScript.beardNo = item; PlayerPrefs.SetString ("Beard", item == 0 ? string.Empty : "Beard_" + item); break;
		case customPlayerMenuState.MOUSTACHE_MENU: SetupMyPlayerScript.moustacheNo = item; PlayerPrefs.SetString ("Moustache", item == 0 ? string.Empty : "Moustache_" + item); break;
		case customPlayerMenuState.GLOVE_MENU: SetupMyPlayerScript.gloveNo = item; GameConstants.setSelectedGloves (item); break;
		case customPlayerMenuState.SHORTS_MENU: SetupMyPlayerScript.shortNo = item; break;
		case customPlayerMenuState.SHOES_MENU: SetupMyPlayerScript.shoesNo = item; break;
		case customPlayerMenuState.TATTOO_MENU: SetupMyPlayerScript.tattooNo = item; break;
		case customPlayerMenuState.SKIN_MENU: SetupMyPlayerScript.skinNo = item; break;
		}
		PlayerPrefs.Save ();
		// the main menu comes back with the editor open on this tab, and the menu wrestler dressed for it
		ControllerScript.LoadMainMenuScene ();
	}

	void showItem () {
		itemLabel.text = customMenuState.ToString ().Replace ("_MENU", "").ToLower () + " " + item;
		priceLabel.text = Owned () ? "owned" : Prices () [item].ToString ();
	}
}
