// Stand-in for AppLovin's consent management (Com.Applovin.Sdk.AppLovinCmpService and
// AppLovinPrivacySettings): the consent form shows on the console, and its answer is kept in the
// app's preferences; the "do not sell" choice the app hands over at its start is kept for the run.
using System;
using Android.App;
using Android.Content;
using Android.Preferences;

namespace Com.Applovin.Sdk
{
	public class AppLovinCmpService
	{
		// The form takes "positive" (allow), "negative" (do not allow) or "back" (close, answer unchanged).
		public void ShowCmpForExistingUser(Activity activity, Action onCompleted)
		{
			Device.Print("[consent] Personalised ads");
			Device.Print("We and our partners use your data to show ads that suit you. Allow personalised ads?");
			Device.Print("(now: " + (AppLovinPrivacySettings.IsUserConsentSet(activity) ? (AppLovinPrivacySettings.HasUserConsent(activity) ? "allowed" : "not allowed") : "not asked") + ")");
			Device.Print("positive: Allow  negative: Do not allow");
			Device.PushScreen(new ConsentForm(activity, onCompleted));
		}

		class ConsentForm : IDeviceScreen
		{
			readonly Context context;
			readonly Action onCompleted;

			public ConsentForm(Context context, Action onCompleted)
			{
				this.context = context;
				this.onCompleted = onCompleted;
			}

			public bool OnCommand(string line)
			{
				if (line == "positive" || line == "negative")
					AppLovinPrivacySettings.SetHasUserConsent(line == "positive", context);
				else if (line != "back")
					return false;
				Device.PopScreen(this);
				if (onCompleted != null)
					onCompleted();
				return true;
			}
		}
	}

	public class AppLovinPrivacySettings
	{
		const string KEY = "applovin_has_user_consent";

		internal static bool DoNotSell { get; private set; }

		public static void SetDoNotSell(bool doNotSell, Context context)
		{
			DoNotSell = doNotSell;
		}

		public static void SetHasUserConsent(bool hasUserConsent, Context context)
		{
			var editor = PreferenceManager.GetDefaultSharedPreferences(context).Edit();
			editor.PutBoolean(KEY, hasUserConsent);
			editor.Apply();
		}

		public static bool HasUserConsent(Context context)
		{
			return PreferenceManager.GetDefaultSharedPreferences(context).GetBoolean(KEY, false);
		}

		public static bool IsUserConsentSet(Context context)
		{
			return PreferenceManager.GetDefaultSharedPreferences(context).Contains(KEY);
		}
	}
}
