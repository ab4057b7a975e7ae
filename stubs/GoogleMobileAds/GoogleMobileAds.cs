// Stand-in for the Google Mobile Ads (AdMob) Unity plugin, GoogleMobileAds.Api: BannerView, InterstitialAd,
// RewardBasedVideoAd, AdRequest, AdSize, MobileAds. Nothing is drawn; each call is logged and events fire on the
// player loop a frame later. GAME_ADS_NO_FILL=1 makes every load fail with "No fill". Not Google's code.
using System;
using StandIns;

namespace GoogleMobileAds.Common
{
	internal static class NamespaceMarker { }
}

namespace GoogleMobileAds.Placement
{
	internal static class NamespaceMarker { }
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdSize
	{
		public static AdSize Banner { get { return new AdSize(50); } }
		public static AdSize SmartBanner { get { return new AdSize(50); } }
		public int Height { get; private set; }

		AdSize(int height) { Height = height; }
	}

	public class AdRequest
	{
		public static string TestDeviceSimulator { get { return "SIMULATOR"; } }

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			/// <summary>
			/// The builder methods ignore their arguments and Build returns an empty request,
			/// unlike the plugin's builder, which records them on the request.
			/// </summary>
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; private set; }

		internal AdFailedToLoadEventArgs(string message) { Message = message; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; private set; }
		public double Amount { get; private set; }

		internal Reward(string type, double amount) { Type = type; Amount = amount; }
	}

	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			ServiceLoop.Log("AdMob: MobileAds.Initialize " + appId);
		}
	}

	// What the three ad kinds share: the loaded state, a load, a show (its events one a frame), being destroyed.
	internal class AdCore
	{
		readonly string kind;
		public bool Loaded;
		bool destroyed;
		int loadTicket;

		public AdCore(string kind) { this.kind = kind; }

		public void Load(string adUnitId, Action loaded, Action<AdFailedToLoadEventArgs> failed)
		{
			ServiceLoop.Log("AdMob: " + kind + ".LoadAd " + adUnitId);
			Loaded = false;
			int ticket = ++loadTicket;
			ServiceLoop.Post(() =>
			{
				if (destroyed || ticket != loadTicket)
					return;
				if (ServiceLoop.NoFill)
				{
					ServiceLoop.Log("AdMob: " + kind + " failed to load: No fill");
					failed(new AdFailedToLoadEventArgs("No fill"));
					return;
				}
				Loaded = true;
				loaded();
			});
		}

		// Returns false (and logs) when nothing is loaded; otherwise raises the steps, one a frame.
		public bool Show(params Action[] steps)
		{
			if (destroyed || !Loaded)
			{
				ServiceLoop.Log("AdMob: " + kind + ".Show, nothing loaded");
				return false;
			}
			ServiceLoop.Log("AdMob: " + kind + ".Show");
			Loaded = false;
			Step(steps, 0);
			return true;
		}

		void Step(Action[] steps, int i)
		{
			if (i >= steps.Length)
				return;
			ServiceLoop.Post(() =>
			{
				if (destroyed)
					return;
				steps[i]();
				Step(steps, i + 1);
			});
		}

		public void Destroy()
		{
			ServiceLoop.Log("AdMob: " + kind + ".Destroy");
			destroyed = true;
			Loaded = false;
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		readonly AdCore core = new AdCore("BannerView");
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			ServiceLoop.Log("AdMob: new BannerView " + adUnitId + " " + position);
		}

		public void LoadAd(AdRequest request)
		{
			core.Load(adUnitId, () => OnAdLoaded?.Invoke(this, EventArgs.Empty), e => OnAdFailedToLoad?.Invoke(this, e));
		}

		public void Destroy() { core.Destroy(); }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		readonly AdCore core = new AdCore("InterstitialAd");
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			core.Load(adUnitId, () => OnAdLoaded?.Invoke(this, EventArgs.Empty), e => OnAdFailedToLoad?.Invoke(this, e));
		}

		public bool IsLoaded() { return core.Loaded; }

		public void Show()
		{
			core.Show(
				() => OnAdOpening?.Invoke(this, EventArgs.Empty),
				() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}

		public void Destroy() { core.Destroy(); }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		static int instanceWorld;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		readonly AdCore core = new AdCore("RewardBasedVideoAd");

		RewardBasedVideoAd() { }

		// One shared object per run of the game (a fresh one after EngineHost.Reset).
		public static RewardBasedVideoAd Instance
		{
			get
			{
				int w = ServiceLoop.World;
				if (instance == null || instanceWorld != w)
				{
					instance = new RewardBasedVideoAd();
					instanceWorld = w;
				}
				return instance;
			}
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			core.Load(adUnitId, () => OnAdLoaded?.Invoke(this, EventArgs.Empty), e => OnAdFailedToLoad?.Invoke(this, e));
		}

		public bool IsLoaded() { return core.Loaded; }

		public void Show()
		{
			// Each rewarded show here pays a fixed reward of 1 "coins", whereas the plugin reports
			// the reward set up for the ad unit.
			core.Show(
				() => OnAdOpening?.Invoke(this, EventArgs.Empty),
				() => OnAdStarted?.Invoke(this, EventArgs.Empty),
				() => OnAdRewarded?.Invoke(this, new Reward("coins", 1)),
				() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}
}
