/*
 * Stand-in for the Google Mobile Ads plug-in. No ad network here: an ad loads on the next frame
 * (OnAdLoaded), shows by printing to the game's log, and closes on the frame after it is shown; a
 * rewarded video also reports its reward (OnAdRewarded) before it closes.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds
{
	internal static class ImportedNamespace
	{
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}

	public class AdSize
	{
		public readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static AdSize Banner { get { return new AdSize(320, 50); } }
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// Extras are dropped here, while the SDK's builder adds them to the request.
			/// </summary>
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public static class MobileAds
	{
		public static void Initialize(string appId) { Debug.Log("[ads] admob initialized"); }
		public static void SetiOSAppPauseOnBackground(bool pause) { }
	}

	public class BannerView
	{
		readonly string unit;

		public event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>Whether the banner is on screen.</summary>
		public bool Shown { get; private set; }

		/// <summary>
		/// The size and position are ignored here; the SDK places a banner of that size at that
		/// position.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position) { unit = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Engine.NextFrame(() =>
			{
				Shown = true;
				Debug.Log("[ads] banner shown");
				if (OnAdLoaded != null)
				{
					OnAdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public void Show()
		{
			Shown = true;
			Debug.Log("[ads] banner shown");
		}

		public void Hide()
		{
			Shown = false;
			Debug.Log("[ads] banner hidden");
		}
	}

	public class InterstitialAd
	{
		readonly string unit;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		/// <summary>
		/// No load fails in this stub, so OnAdFailedToLoad is never raised, unlike the SDK.
		/// </summary>
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { unit = adUnitId; }

		public bool IsLoaded() { return loaded; }

		public void LoadAd(AdRequest request)
		{
			Engine.NextFrame(() =>
			{
				loaded = true;
				if (OnAdLoaded != null)
				{
					OnAdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Debug.Log("[ads] interstitial shown: " + unit);
			Engine.NextFrame(() =>
			{
				if (OnAdClosed != null)
				{
					OnAdClosed(this, EventArgs.Empty);
				}
			});
		}
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new RewardBasedVideoAd();
				}
				return instance;
			}
		}

		public bool IsLoaded() { return loaded; }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Engine.NextFrame(() =>
			{
				loaded = true;
				if (OnAdLoaded != null)
				{
					OnAdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Debug.Log("[ads] rewarded video shown");
			if (OnAdOpening != null)
			{
				OnAdOpening(this, EventArgs.Empty);
			}
			if (OnAdStarted != null)
			{
				OnAdStarted(this, EventArgs.Empty);
			}
			Engine.NextFrame(() =>
			{
				if (OnAdRewarded != null)
				{
					// The reward is fixed here; the SDK reports the type and amount set for the ad
					// unit.
					OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
				}
				if (OnAdClosed != null)
				{
					OnAdClosed(this, EventArgs.Empty);
				}
			});
		}
	}
}
