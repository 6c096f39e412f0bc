/*
 * Shows the gym values (stamina, defence, strength) of the wrestler just selected.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {

	public static SetupMyPlayerValues share;

	public UISlider stamina, defence, strength;

	void Awake () {
		share = this;
	}

	public void LoadGymValues () {
		GameConstants.LoadAllGymValues ();
		stamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100;
		defence.value = GameConstants.PLAYER_DEFENCE_VALUE / 100;
		strength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100;
	}
}
