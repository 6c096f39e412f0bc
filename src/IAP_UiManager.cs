/*
 * Button handlers that send coin and ad-removal purchases to Purchaser without a callback.
 */
using UnityEngine;

public class IAP_UiManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void buyIAP_Coins(GameObject buttonNumber)
	{
		// The button object's name must be an index from 0 to 3 into consumableIAPKeys; a
		// non-numeric name makes int.Parse throw.
		int passedNumber = int.Parse (buttonNumber.name);

		Purchaser.Instance.BuyProductID(IAPGameConstants.consumableIAPKeys[passedNumber], null);
	}

	public void buyIAP_NoAds()
	{
		Purchaser.Instance.BuyProductID (IAPGameConstants.noAdsKey, null);
	}


}
