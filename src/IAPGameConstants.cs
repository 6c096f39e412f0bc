/*
 * Central table of store product IDs, plus static shortcuts that pass those IDs to Purchaser, so
 * no scene instance is needed.
 */
using UnityEngine;

public class IAPGameConstants : MonoBehaviour {

	/// <summary>
	/// The index order matches the numbers that buyIAP_Coins parses from button names.
	/// </summary>
	public static string[] consumableIAPKeys = new string[4] {
		"soccer2015.100coins", "soccer2015.200coins", "soccer2015.500coins","soccer2015.1000coins"
	};

	public static string noAdsKey = "inapp.removeads.wrestling";

	public static string unlockAllCharacters = "inapp.unlock.characters.wrestling";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void IAPCoins()
	{
		// Always buys the first coin pack, at index 0.
		Purchaser.Instance.BuyProductID (IAPGameConstants.consumableIAPKeys [0], null);
	}

	public static void IAP_NoAds(System.Action OnSuccess = null)
	{
		Purchaser.Instance.BuyProductID(noAdsKey, OnSuccess);
	}

	public static void IAP_UnlockCharacters(System.Action OnSuccess = null)
	{
		Purchaser.Instance.BuyProductID(unlockAllCharacters, OnSuccess);
	}


	public static void IAP_RestorePurchases()
	{
		Purchaser.Instance.RestorePurchases ();
	}



	/// <summary>
	/// Starts as true on every launch, because static fields are not saved between runs.
	/// </summary>
	public static bool shouldDisplayAds = true;


}
