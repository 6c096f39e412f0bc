/*
 * The wrestler editor's tabs (hair, beard, moustache, gloves, shorts, shoes, tattoo, skin). The tab
 * open now is static, so the cameras and the wrestler's dressing follow it.
 */
using UnityEngine;

public class editPlayerMenuListener : MonoBehaviour {

	public enum customPlayerMenuState {
		MAIN_CUSTOMMENU_STATE, HAIR_MENU, BEARD_MENU, MOUSTACHE_MENU, GLOVE_MENU, SHORTS_MENU, SHOES_MENU, TATTOO_MENU, SKIN_MENU
	}

	public static customPlayerMenuState customMenuState;
}
