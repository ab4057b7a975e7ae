// Stand-in for VoxelBusters Native Plugins: NPBinding (global namespace) and the bindings behind NPBinding.UI and
// NPBinding.Utility, RateMyApp and its delegate, and VoxelBusters.Utility.GetPrintableString. Not VoxelBusters' code.
using System;
using StandIns;
using UnityEngine;
using VoxelBusters.NativePlugins;

// Hands out one of each binding per run of the game (fresh ones after EngineHost.Reset).
public static class NPBinding
{
	static int world;
	static VoxelBusters.NativePlugins.CloudServices cloud;
	static GameServicesBinding gameServices;
	static UIBinding ui;
	static UtilityBinding utility;

	public static VoxelBusters.NativePlugins.CloudServices CloudServices { get { Sync(); return cloud; } }
	public static GameServicesBinding GameServices { get { Sync(); return gameServices; } }
	public static UIBinding UI { get { Sync(); return ui; } }
	public static UtilityBinding Utility { get { Sync(); return utility; } }

	static void Sync()
	{
		int w = ServiceLoop.World;
		if (w == world)
			return;
		world = w;
		cloud = new VoxelBusters.NativePlugins.CloudServices();
		gameServices = ServiceLoop.Host.AddComponent<GameServicesBinding>();
		ui = new UIBinding();
		utility = new UtilityBinding();
	}
}

namespace VoxelBusters.NativePlugins
{
	public class UIBinding
	{
		internal UIBinding() { }

		// Logs the dialog; a frame later the player "presses" its only button.
		public void ShowAlertDialogWithSingleButton(string title, string message, string buttonTitle, Action<string> completion)
		{
			ServiceLoop.Log("NativePlugins: alert dialog [" + title + "] " + message + " [" + buttonTitle + "]");
			if (completion != null)
				ServiceLoop.Post(() => completion(buttonTitle));
		}
	}

	public interface IRateMyAppDelegate
	{
		bool CanShowRateMyAppDialog();
		void OnBeforeShowingRateMyAppDialog();
	}

	// The review prompt. Once a run, a frame after the game hands it its delegate at launch, it asks the delegate whether
	// the dialog may show, tells it just before showing, and logs the dialog with NPSettings' message.
	public class RateMyApp
	{
		IRateMyAppDelegate rateDelegate;
		bool checkedThisRun;

		internal RateMyApp() { }

		public IRateMyAppDelegate Delegate
		{
			get { return rateDelegate; }
			set
			{
				rateDelegate = value;
				if (value != null && !checkedThisRun)
				{
					checkedThisRun = true;
					ServiceLoop.Post(AskForReviewNow);
				}
			}
		}

		public void AskForReviewNow()
		{
			IRateMyAppDelegate d = rateDelegate;
			if (d != null && !d.CanShowRateMyAppDialog())
			{
				ServiceLoop.Log("NativePlugins: RateMyApp dialog held back by its delegate");
				return;
			}
			if (d != null)
				d.OnBeforeShowingRateMyAppDialog();
			ServiceLoop.Log("NativePlugins: RateMyApp dialog: " + NPSettings.Utility.RateMyApp.Message);
		}
	}

	public class UtilityBinding
	{
		internal UtilityBinding() { RateMyApp = new RateMyApp(); }

		public RateMyApp RateMyApp { get; private set; }
	}
}

namespace VoxelBusters.Utility
{
	public static class StringExtensions
	{
		public static string GetPrintableString(this string s)
		{
			return s ?? "NULL";
		}
	}
}
