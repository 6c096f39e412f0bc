/*
 * Drives the ad and in-app purchase flows through the game's menus and checks coins, the ad flags
 * and unlocks. Interstitials are counted from the lines the engine logs, so each count takes the
 * log and covers only what was shown since it was last taken. Purchases go through
 * Purchaser.Instance. With the default store every payment is declined. A test that needs a paid
 * purchase hands the purchaser its own PaidStore through OnInitialized before it taps the purchase
 * button.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdsAndStoreTests : Game
{
	/// <summary>A store that takes the payment: for this test alone.</summary>
	class PaidStore : IStoreController, IExtensionProvider
	{
		readonly IStoreListener listener;

		public PaidStore(IStoreListener listener, params string[] ids)
		{
			this.listener = listener;
			products = new ProductCollection();
			// ProductCollection fills its list only internally, so the list is reached by
			// reflection on the non-public field "all". Each id becomes a non-consumable product.
			List<Product> all = (List<Product>)typeof(ProductCollection).GetField("all", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(products);
			foreach (string id in ids)
			{
				all.Add(new Product(new ProductDefinition(id, ProductType.NonConsumable)));
			}
		}

		public ProductCollection products { get; private set; }
		/// <summary>
		/// Calls ProcessPurchase at once and synchronously, with no failure path, so the purchase
		/// is granted before the tap script's next step. The PurchaseProcessingResult it returns is
		/// discarded.
		/// </summary>
		public void InitiatePurchase(Product product) { listener.ProcessPurchase(new PurchaseEventArgs(product)); }
		/// <summary>
		/// Any extension request throws, so a flow that asks for an extension, such as a restore,
		/// fails with this store.
		/// </summary>
		public T GetExtension<T>() where T : IStoreExtension { throw new NotSupportedException(); }
	}

	static int InterstitialsShown() { return Engine.TakeLog().FindAll(line => line.StartsWith("[ads] interstitial shown")).Count; }

	[Fact]
	public void InterstitialsFollowTheDelayAndTheCountsAndStopOnceAdsAreRemoved()
	{
		StartAsReturningPlayer();
		AdController ads = GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();
		// Takes the start-up lines out of the log, so the first count below sees only what the
		// game-over states show.
		Engine.TakeLog();

		// A 600-second delay must hold back the interstitial even on game over.
		AdConstants.timeToDelayAds = 600;
		AdConstants.currentState = AdConstants.States.OnGameOver;
		ads.ChangeState();
		Tap("wait 0.2");
		Assert.Equal(0, InterstitialsShown());

		AdConstants.timeToDelayAds = 0;
		// With no delay and gameovercount 2, four game overs must show exactly two interstitials.
		AdConstants.gameovercount = 2;
		for (int i = 0; i < 4; i++)
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			ads.ChangeState();
			Tap("wait 0.2");
		}
		Assert.Equal(2, InterstitialsShown());

		// Once ads are disabled, even two state changes on game over show none.
		AdConstants.disableAds();
		AdConstants.currentState = AdConstants.States.OnGameOver;
		ads.ChangeState();
		ads.ChangeState();
		Tap("wait 0.2");
		Assert.Equal(0, InterstitialsShown());
	}

	[Fact]
	public void ARewardedVideoFromTheInsufficientCoinsDialogPaysItsCoins()
	{
		StartAsReturningPlayer();
		// Rewarded video is offered only with network reach; the offline test leaves reachability
		// unset and gets the no-ads dialog instead.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameConstants.neededCoins = 50;
		UnityEngine.Object.Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		Tap("wait 0.5");

		Tap("click InsufficientAmoutDialog Watch_Video", "wait 0.5");

		// The reward is rewardedVideoCoins on top of the 500 starting coins, regardless of the
		// 50-coin shortfall set above.
		Assert.Equal(500 + GameConstants.rewardedVideoCoins, GameConstants.getCoins());
		// The header label must show the new total as well, not only the stored value.
		Assert.Equal("" + (500 + GameConstants.rewardedVideoCoins), GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
	}

	[Fact]
	public void AfterAMapLevelsVideoTheMainMenusVideoPaysCoins()
	{
		StartAsReturningPlayer();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		WatchVideo mapVideo = new GameObject("WatchVideo").AddComponent<WatchVideo>();
		// The map-level video hides its own button once watched; the main menu's video must still
		// pay after it.
		Tap("wait 0.5", "click WatchVideo OnMouseDown", "wait 0.5");
		Assert.False(mapVideo.gameObject.activeSelf);

		Tap("click MainMenu showRewardedVideo", "wait 0.5");

		Assert.Equal(500 + GameConstants.rewardedVideoCoins, GameConstants.getCoins());
	}

	[Fact]
	public void OfflineNoRewardedVideoIsOfferedAndNothingIsPaid()
	{
		StartAsReturningPlayer();
		UnityEngine.Object.Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);

		Tap("click InsufficientAmoutDialog Watch_Video", "wait 0.5");

		Assert.StartsWith("No ads available", Shown("NoAdsAvailable").GetComponent<NoAdsAvailableManager>().descriptionLabel.text);
		Assert.Equal(500, GameConstants.getCoins());
	}

	[Fact]
	public void AnUnpaidPurchaseLeavesTheAdsOnAndAPaidOneRemovesThem()
	{
		StartAsReturningPlayer();
		// With the default store the payment is declined, so the ads stay on and the coins are
		// untouched.
		Tap("click MainMenu settingsButtonClicked", "wait 1", "click SettingsMenu removeAdvertisements", "wait 0.5");
		Assert.True(AdConstants.shouldDisplayAds());
		Assert.Equal(500, GameConstants.getCoins());

		PaidStore store = new PaidStore(Purchaser.Instance, IAPGameConstants.noAdsKey, IAPGameConstants.unlockAllCharacters);
		// The same paid store serves as both controller and extension provider, and it offers the
		// no-ads key and the unlock-all key.
		Purchaser.Instance.OnInitialized(store, store);
		Tap("click SettingsMenu removeAdvertisements", "wait 0.5");
		Assert.False(AdConstants.shouldDisplayAds());
		// Both ad flags, the one in AdConstants and the one in GameConstants, must turn off.
		Assert.False(GameConstants.shouldDisplayAds());
	}

	[Fact]
	public void APaidUnlockOfAllWrestlersUnlocksEveryOne()
	{
		StartAsReturningPlayer();
		PaidStore store = new PaidStore(Purchaser.Instance, IAPGameConstants.unlockAllCharacters);
		Purchaser.Instance.OnInitialized(store, store);
		// Opening the profile and backing out of it leads to the customization menu, where the
		// unlock-all button is.
		Tap("click Header updateProfileButtonClicked", "wait 1", "click PlayerProfileMenu backButtonClicked", "wait 2");

		Tap("click PlayerCustomizationMenu IAP_Btn_UnlockAllCharacters", "wait 0.5");

		Assert.True(GameConstants.AllPlayersUnlocked());
	}
}
