// Stand-in for the AppLovin SDK entry point (Com.Applovin.Sdk.AppLovinSdk): one SDK per app that
// initialises and then tells the app its configuration (the consent geography of the device's region);
// its initialisation line gives the "do not sell" choice it was handed.
using System;
using Android.App;
using Android.Content;

namespace Com.Applovin.Sdk
{
	public class AppLovinSdk
	{
		static AppLovinSdk instance;

		public string MediationProvider { get; set; }
		public AppLovinSdkConfiguration Configuration { get; private set; }
		public AppLovinCmpService CmpService { get; } = new AppLovinCmpService();
		internal bool IsInitialized { get; private set; }

		public static AppLovinSdk GetInstance(Context context)
		{
			if (instance == null)
				instance = new AppLovinSdk();
			return instance;
		}

		// The answer comes on the UI thread, as the SDK's does.
		public void InitializeSdk(Action<AppLovinSdkConfiguration> onInitialized)
		{
			Device.Post(() =>
			{
				Configuration = new AppLovinSdkConfiguration(Device.Region);
				IsInitialized = true;
				onInitialized(Configuration);
				Device.Print("[ad] SDK initialised, do not sell: " + (AppLovinPrivacySettings.DoNotSell ? "yes" : "no"));
			});
		}
	}
}
