/*
 * Runs the game on Android: one launcher activity creates the Game1 instance, shows its view, and
 * connects it to ads, in-app billing, Play Games achievements and leaderboards, theme, permissions
 * and preferences. Most state sits in static fields so game code can call static methods without
 * holding the activity, which is why `me` must be assigned in OnCreate before any of them run.
 * Each ad type loads in two steps: its DTB delegate's LoadAd comes first, then the matching
 * On…Response method attaches an optional tagged result and loads the mediated ad. Billing chains
 * connection, purchase query, product details and billing config, and each step runs only if the
 * one before returned Ok. Small classes at the end clear the dialog flag on dismiss and fill
 * puzzle list rows.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.BillingClient.Api;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Games;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.AppCompat.App;
using Com.Amazon.Device.Ads;
using Com.Applovin.Mediation;
using Com.Applovin.Sdk;
using Google.Ads.Identifier;
using Microsoft.Xna.Framework;

namespace CubeXNA
{
	/// <summary>
	/// Orientation, screen size and UI mode changes go to OnConfigurationChanged instead of
	/// recreating the activity, so the running game and its static state survive rotation and dark
	/// mode switches.
	/// </summary>
	[Activity(MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.UiMode)]
	public class Activity1 : AndroidGameActivity, IDialogInterfaceOnDismissListener, AdvertisingInfoListener
	{
		const int NOTIFICATIONS_PERMISSION_REQUEST = 1;

		/// <summary>
		/// The live activity instance; static helpers dereference it without null checks.
		/// </summary>
		public static Activity1 me;
		public static Game1 MyGame;
		/// <summary>
		/// True between OnResume and OnPause.
		/// </summary>
		public static bool activityVisible;
		public static bool bannerShown;
		/// <summary>
		/// Banner height in pixels, set when the ad SDK finishes initializing and passed to the
		/// game by AdLoaded; 0 until then.
		/// </summary>
		public static float bannerHeight;
		public static bool productsFetched;
		public static string countryCode;

		/// <summary>
		/// 0 follows the system theme, 2 forces night, and any other value forces day, as
		/// IsNightModeOn reads it.
		/// </summary>
		public int selectedTheme;

		static MaxAdView bannerView;
		static MaxInterstitialAd interstitialAd;
		static MaxRewardedAd rewardedAd;
		static bool sdkInitialized;
		/// <summary>
		/// Lets ReadyToShowAd start the banner load at most once per process.
		/// </summary>
		static bool bannerRequested;
		static DTBBannerDelegate dtbBanner = new DTBBannerDelegate();
		static DTBInterDelegate dtbInter = new DTBInterDelegate();
		static DTBRewardedDelegate dtbRewarded = new DTBRewardedDelegate();

		public static int sdkVersion
		{
			get { return (int)Build.VERSION.SdkInt; }
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			me = this;
			MyGame = new Game1();
			// The key defaults to true when absent and stays true until SetNotFirstLaunch stores
			// false.
			if (Helper.StorageGetBool("first_launch", true))
				AdManager.SetFirstLaunch();

			// The game's view must be the content view before Run starts drawing into it.
			SetContentView((View)MyGame.Services.GetService(typeof(View)));

			InitAds();
			InitBilling();
			achievementsClient = PlayGames.GetAchievementsClient(this);
			leaderboardsClient = PlayGames.GetLeaderboardsClient(this);
			OnBackPressedDispatcher.AddCallback(this, new CustomOnBackPressed(true));
			// The result arrives asynchronously in OnInfoReceived.
			new AdvertisingInfo(this).Execute(this);
			Helper.FetchUserState();

			// The stored theme has to be read before SetNightMode, because IsNightModeOn depends
			// on it.
			selectedTheme = Helper.StorageGetInt("selected_theme", 0);
			MyGame.SetNightMode(IsNightModeOn(), true);

			// Run comes last, after the view, ads, billing and game clients are set up.
			MyGame.Run();
		}

		protected override void OnResume()
		{
			base.OnResume();
			activityVisible = true;
			AdManager.GameResumed();
		}

		protected override void OnPause()
		{
			base.OnPause();
			activityVisible = false;
			AdManager.SetPauseTime();
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			MyGame.ConfigChanged();
			// A UI mode change alters night mode only while the theme follows the system; a fixed
			// day or night choice ignores it.
			if (selectedTheme == 0)
				MyGame.SetNightMode(IsNightModeOn());
		}

		public void OnInfoReceived(AdvertisingIdClient.Info info)
		{
			if (info != null)
				Console.WriteLine("Advertising id: " + info.Id);
		}

		public void OnDismiss(IDialogInterface dialog)
		{
			DialogDismiss();
		}

		public static void DialogDismiss()
		{
			Game1.dialogPresented = false;
		}

		public static AndroidX.AppCompat.App.AlertDialog.Builder NewAlertDialogBuilder()
		{
			// Setting the flag here pairs with DialogDismiss; a dialog built from this builder
			// needs a dismiss listener that calls DialogDismiss, or the flag stays true.
			Game1.dialogPresented = true;
			return new AndroidX.AppCompat.App.AlertDialog.Builder(me);
		}

		public static void Quit()
		{
			me.Finish();
			MyGame.Exit();
		}

		public static void SetNotFirstLaunch()
		{
			Helper.StorageSetBool("first_launch", false);
		}

		public static Android.Graphics.Rect GetSafeRect()
		{
			// RootWindowInsets can be null before the view is attached, and the cutout is null
			// when the display has none. Both cases return an all-zero rect.
			var cutout = me.Window.DecorView.RootWindowInsets?.DisplayCutout;
			if (cutout == null)
				return new Android.Graphics.Rect(0, 0, 0, 0);
			return new Android.Graphics.Rect(cutout.SafeInsetLeft, cutout.SafeInsetTop, cutout.SafeInsetRight, cutout.SafeInsetBottom);
		}

		//
		// Theme
		//
		public static bool IsSystemThemeAvailable()
		{
			return Build.VERSION.SdkInt >= BuildVersionCodes.Q;
		}

		bool IsNightModeOn()
		{
			if (selectedTheme == 0)
				return IsSystemThemeAvailable() && (Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes;
			return selectedTheme == 2;
		}

		public void OnThemeSelected(int theme)
		{
			selectedTheme = theme;
			Helper.StorageSetInt("selected_theme", theme);
			MyGame.SetNightMode(IsNightModeOn());
		}

		//
		// Device
		//
		public static bool IsSupportedString(string text)
		{
			// HasGlyph reports whether the default paint's font can draw the text.
			return new Android.Graphics.Paint().HasGlyph(text);
		}

		public static bool IsPackageInstalled(string packageName)
		{
			try
			{
				// A missing package throws NameNotFoundException, which is turned into false; flag
				// 0 asks for no extra package data.
				me.PackageManager.GetPackageInfo(packageName, 0);
				return true;
			}
			catch (PackageManager.NameNotFoundException)
			{
				return false;
			}
		}

		public static void IncrementAppAppearedCount(string appId)
		{
			// Stores one more than Helper.AppAppearedCount returns under the key appId + "_count".
			Helper.StorageSetInt(appId + "_count", Helper.AppAppearedCount(appId) + 1);
		}

		public static void ClearAppAppearedCount(string appId)
		{
			Helper.StorageDeleteKey(appId + "_count");
		}

		public static void ShowForcedUpdateDialog(string link)
		{
			var builder = NewAlertDialogBuilder();
			builder.SetMessage("A new version is available. Please update the game.");
			builder.SetCancelable(false);
			// The dialog is not cancelable, so the OK button is the only way out. It opens the
			// link with a view intent, and the dismiss listener clears dialogPresented.
			builder.SetPositiveButton("OK", (s, e) => me.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link))));
			var alert = builder.Create();
			alert.SetOnDismissListener(me);
			alert.Show();
		}

		public static void RequestNotificationsPermission()
		{
			// The request code lets OnRequestPermissionsResult match this request's answer.
			me.RequestPermissions(new string[] { "android.permission.POST_NOTIFICATIONS" }, NOTIFICATIONS_PERMISSION_REQUEST);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			// A denied or empty result, such as a cancelled prompt, schedules nothing.
			if (requestCode == NOTIFICATIONS_PERMISSION_REQUEST && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
				MyGame.ScheduleNotifications();
		}

		//
		// Games services
		//
		static IAchievementsClient achievementsClient;
		static ILeaderboardsClient leaderboardsClient;

		public static void ReportAchieve(Achieve achieve)
		{
			// Progress of 100 or more unlocks the achievement; anything lower, for example 40,
			// advances it by one step with Increment(id, 1).
			if (achieve.progress >= 100)
				achievementsClient.Unlock(achieve.id);
			else
				achievementsClient.Increment(achieve.id, 1);
			Game1.achieveManager.AchieveSubmited(achieve.id);
		}

		public static void PublishScore(long time, PuzzleType type, int size, int moves)
		{
			// The leaderboard id is a prefix plus the puzzle's name plus its size, so each puzzle
			// type and size has its own board. The time is the score and the move count goes as
			// the score tag.
			leaderboardsClient.SubmitScore("com.norvilix.cube.leaderboard." + Puzzle.puzzleNames[(int)type] + size, time, moves.ToString());
		}

		// Without Google Play services no activity shows the games screens: nothing opens.
		public static void showAchievements()
		{
			try
			{
				me.StartActivity(achievementsClient.GetAchievementsIntent());
			}
			catch (ActivityNotFoundException)
			{
			}
		}

		public static void showLeaderboard()
		{
			try
			{
				me.StartActivity(leaderboardsClient.GetAllLeaderboardsIntent());
			}
			catch (ActivityNotFoundException)
			{
			}
		}

		//
		// Billing and consent
		//
		const string REMOVE_ADS_PRODUCT = "com.norvilix.cube.removeads";

		static BillingClient billingClient;
		static ProductDetails removeAdsProduct;

		void InitBilling()
		{
			// The same handler receives the purchase query result and later purchase updates, so
			// past and new purchases take one path.
			billingClient = new BillingClient(this, OnPurchasesUpdated);
			// Each callback is nested in the previous one's Ok branch. Any failure stops the
			// chain, leaving productsFetched false and possibly removeAdsProduct null.
			billingClient.StartConnection(result =>
			{
				if (result != BillingResponseCode.Ok)
					return;
				billingClient.QueryPurchasesAsync(OnPurchasesUpdated);
				billingClient.QueryProductDetailsAsync(REMOVE_ADS_PRODUCT, (code, product) =>
				{
					if (code != BillingResponseCode.Ok)
						return;
					removeAdsProduct = product;
					billingClient.GetBillingConfigAsync((configCode, country) =>
					{
						if (configCode != BillingResponseCode.Ok)
							return;
						// Country code and the productsFetched flag are set together, right before
						// the game is notified.
						countryCode = country;
						productsFetched = true;
						Game1.CountryOrAppDataReceived();
					});
				});
			});
		}

		static void OnPurchasesUpdated(BillingResponseCode code, IList<Purchase> purchases)
		{
			if (code != BillingResponseCode.Ok)
				return;
			// When the remove-ads product is among the purchases, ads are turned off, the banner
			// is hidden and the game is told the ad area now has height 0.
			foreach (var purchase in purchases)
				if (purchase.ProductId == REMOVE_ADS_PRODUCT)
				{
					MyGame.setNoAds(true);
					bannerShown = false;
					if (bannerView != null)
						bannerView.Visibility = ViewStates.Gone;
					MyGame.onAdStateChanged(false, 0f);
				}
		}

		public static void ShowPurchaseDialog()
		{
			// Does nothing until the product details have been fetched.
			if (removeAdsProduct != null)
				billingClient.LaunchBillingFlow(me, removeAdsProduct);
		}

		public static bool IsControlAdsSettings()
		{
			var configuration = AppLovinSdk.GetInstance(me).Configuration;
			// Configuration is null before the SDK initializes, so this returns false until then.
			return configuration != null && configuration.ConsentFlowUserGeography == ConsentFlowUserGeography.Gdpr;
		}

		public static void ShowConsentForm()
		{
			AppLovinSdk.GetInstance(me).CmpService.ShowCmpForExistingUser(me, null);
		}

		//
		// Ads
		//
		void InitAds()
		{
			AdRegistration.GetInstance("YOUR_APS_APP_KEY", this);
			AdRegistration.SetAdNetworkInfo(new DTBAdNetworkInfo(DTBAdNetwork.Max));

			// The do-not-sell setting comes from the stored "ldu" flag and is applied before the
			// SDK initializes.
			AppLovinPrivacySettings.SetDoNotSell(Helper.StorageGetBool("ldu"), this);
			AppLovinSdk.GetInstance(this).MediationProvider = "max";
			AppLovinSdk.GetInstance(this).InitializeSdk(config =>
			{
				sdkInitialized = true;
				bannerView = new MaxAdView("YOUR_MAX_BANNER_AD_UNIT_ID", this);
				bannerView.SetListener(new MyBannerDelegate());
				// Tablets get the leaderboard format. Its height in dp is converted to pixels for
				// bannerHeight.
				var format = AppLovinSdkUtils.IsTablet(this) ? MaxAdFormat.Leader : MaxAdFormat.Banner;
				bannerHeight = AppLovinSdkUtils.DpToPx(this, format.Size.Height);

				interstitialAd = new MaxInterstitialAd("YOUR_MAX_INTERSTITIAL_AD_UNIT_ID", this);
				interstitialAd.SetListener(new MyInterDelegate());

				rewardedAd = MaxRewardedAd.GetInstance("YOUR_MAX_REWARDED_AD_UNIT_ID", this);
				rewardedAd.SetListener(new MyRewardedDelegate());

				// Covers the case where the game became ready before initialization finished. A
				// ReadyToShowAd call made before that point returns early without setting
				// bannerRequested, so this call can still start the load.
				if (MyGame.ready)
					ReadyToShowAd();
			});
		}

		public static void ReadyToShowAd()
		{
			if (bannerRequested || !IsBannerInitialized() || Game1.isNoAds())
				return;
			bannerRequested = true;
			dtbBanner.LoadAd();
		}

		public static void OnDTBBannerResponse(string tag, Java.Lang.Object result)
		{
			// An empty tag means there is nothing to attach; the banner loads either way.
			if (!string.IsNullOrEmpty(tag))
				bannerView.SetLocalExtraParameter(tag, result);
			bannerView.LoadAd();
		}

		public static void OnBannerLoaded()
		{
			// The visibility check repeats the no-ads test because a purchase can arrive while the
			// banner is loading.
			if (!Game1.isNoAds())
				bannerView.Visibility = ViewStates.Visible;
		}

		public static void AdLoaded()
		{
			MyGame.onAdStateChanged(true, bannerHeight);
		}

		public static bool IsBannerInitialized()
		{
			return sdkInitialized && bannerView != null;
		}

		public static bool IsInterstitialInitialized()
		{
			return sdkInitialized && interstitialAd != null;
		}

		public static bool IsRewardedVideoInitialized()
		{
			return sdkInitialized && rewardedAd != null;
		}

		public static void CacheInterstitial()
		{
			dtbInter.LoadAd();
		}

		public static void OnDTBInterResponse(string tag, Java.Lang.Object result)
		{
			if (!string.IsNullOrEmpty(tag))
				interstitialAd.SetLocalExtraParameter(tag, result);
			interstitialAd.LoadAd();
		}

		public static bool IsInterstitialCached()
		{
			// interstitialAd stays null until the SDK initializes, so callers check
			// IsInterstitialInitialized first.
			return interstitialAd.IsReady;
		}

		public static void showInterstitial(string placement)
		{
			if (interstitialAd.IsReady)
				interstitialAd.ShowAd(placement);
		}

		public static void CacheRewardedVideo()
		{
			dtbRewarded.LoadAd();
		}

		public static void OnDTBRewardedResponse(string tag, Java.Lang.Object result)
		{
			if (!string.IsNullOrEmpty(tag))
				rewardedAd.SetLocalExtraParameter(tag, result);
			rewardedAd.LoadAd();
		}

		public static bool IsRewardedVideoCached()
		{
			return rewardedAd.IsReady;
		}

		public static void showRewardedVideo()
		{
			if (rewardedAd.IsReady)
				rewardedAd.ShowAd();
			else
				FailedToShowRewardedVideo();
		}

		public static void FailedToShowRewardedVideo()
		{
			AdManager.rewardedVideoStarted = false;
			me.RunOnUiThread(() => MyGame.RewardedVideoFinished(false, true));
		}

		public static long GetUnlockTime(PuzzleType type)
		{
			// The key is "unlock_time_" plus the enum name, and the value is Unix seconds. 0 means
			// no unlock time has been stored.
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(me).GetLong("unlock_time_" + type, 0);
		}

		public static void SetUnlockTime(PuzzleType type)
		{
			var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(me).Edit();
			editor.PutLong("unlock_time_" + type, GetCurrentTime());
			editor.Apply();
		}

		public static long GetCurrentTime()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}

	/// <summary>
	/// Clears the dialog flag when the dialog it is attached to closes.
	/// </summary>
	internal class BackButtonListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
	{
		public void OnDismiss(IDialogInterface dialog)
		{
			Activity1.DialogDismiss();
		}
	}

	internal class PuzzleSelectFlowListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
	{
		private EventHandler handler;
		public PuzzleSelectFlowListener(EventHandler h)
		{
			handler = h;
		}

		public void OnDismiss(IDialogInterface dialog)
		{
			// The caller's handler runs before the dialog flag is cleared.
			if (handler != null)
				handler(this, null);
			Activity1.DialogDismiss();
		}
	}

	public class PuzzleAdapter : ArrayAdapter
	{
		int itemLayout, textId, imageId;
		System.Collections.IList puzzleList, pictureList;

		public PuzzleAdapter(Context context, int resource, int textViewResourceId, int imageViewResourceId,
					System.Collections.IList objects, System.Collections.IList subObjects)
			: base(context, resource, textViewResourceId, objects)
		{
			itemLayout = resource;
			textId = textViewResourceId;
			imageId = imageViewResourceId;
			puzzleList = objects;
			pictureList = subObjects;
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			// A recycled row is reused; a new one is inflated only when convertView is null.
			Android.Views.View puzzleRow = convertView;
			if (null == puzzleRow)
			{
				Android.Views.LayoutInflater inflater = (Android.Views.LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
				puzzleRow = inflater.Inflate(itemLayout, null);
			}

			TextView puzzleText = (TextView)puzzleRow.FindViewById(textId);
			puzzleText.Text = (string)puzzleList[position];
			ImageView puzzlePic = (ImageView)puzzleRow.FindViewById(imageId);
			// pictureList holds boxed drawable resource ids and is read at the same position as
			// puzzleList, so the two lists must stay the same length and order.
			puzzlePic.SetImageResource((int)pictureList[position]);

			return puzzleRow;
		}
	}
}
