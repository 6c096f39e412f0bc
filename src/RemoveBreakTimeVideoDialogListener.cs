/*
 * Break-time dialog that scales in, then after 0.6 s freezes time and notifies the ad controller;
 * destroying it restores timeScale to 1. Closing it or a successful purchase opens the round
 * scoring menu.
 */
using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {

	public GameObject alertBoxBody;

	void Awake(){
		// ignoretimescale lets the animation run even once time is frozen, and the pause is timed
		// to start as the animation ends.
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x",0,"y",0,"z",0, "Time", 0.6f, "ignoretimescale",true));
		Invoke ("pauseGame", 0.6f);
	}

	void Start () {
	}

	private void pauseGame(){
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!=null){
			AdConstants.currentState=AdConstants.States.OnHalfSummaryMenu;
			ui.GetComponent<AdController>().ChangeState();
		}
		Time.timeScale = 0;
	}

	public void closeDialogButtonClicked(){
		Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));	
		Destroy (transform.parent.gameObject);
	}
	public void confirmPurchaseButtonClicked(){
	}

	public void InappPurchaseSuccessfull(string itemKey){
		if(itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS)){
			GameConstants.turnOffAds();
		}
		Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));
		Destroy (transform.root.gameObject);
	}

	void OnDestroy () {
		Time.timeScale = 1f;
		}
	}
