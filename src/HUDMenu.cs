/*
 * The fight's HUD: the active wrestler's face, both fighters' life bars, the combo meter (it fills
 * as the player's strikes land, GameConstants.playerComboStamina out of 100) and the joystick,
 * hidden and shown again.
 */
using UnityEngine;

public class HUDMenu : MonoBehaviour {

	public static HUDMenu Share;

	public UISprite ownFace1;
	public UISprite playerComboCircle;
	public UISprite playerLifeBar, enemyLifeBar;
	public GameObject joystick;

	void Awake () {
		Share = this;
	}

	void Start () {
		ownFace1.spriteName = "w_" + GameConstants.GetSelectedPlayer (GameConstants.CurrentActivePlayer - 1);
	}

	void Update () {
		playerComboCircle.fillAmount = GameConstants.playerComboStamina / 100f;
		playerLifeBar.fillAmount = GameConstants.playerLife / 100f;
		enemyLifeBar.fillAmount = GameConstants.enemyLife / 100f;
	}

	public void ShowJoystick () {
		joystick.SetActive (true);
	}

	public void HideJoystick () {
		joystick.SetActive (false);
	}
}
