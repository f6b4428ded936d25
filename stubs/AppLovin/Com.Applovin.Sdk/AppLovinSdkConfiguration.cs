// Stand-in for AppLovin's SDK configuration (Com.Applovin.Sdk.AppLovinSdkConfiguration): the consent
// geography, worked out from the device's region (a country code).
using System.Linq;

namespace Com.Applovin.Sdk
{
	public enum ConsentFlowUserGeography
	{
		Unknown,
		Gdpr,
		Other
	}

	public class AppLovinSdkConfiguration
	{
		// The EEA, the United Kingdom and Switzerland.
		static readonly string[] gdprRegions =
		{
			"AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE", "IT", "LV", "LT", "LU", "MT",
			"NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE", "IS", "LI", "NO", "GB", "CH"
		};

		public ConsentFlowUserGeography ConsentFlowUserGeography { get; }

		internal AppLovinSdkConfiguration(string region)
		{
			ConsentFlowUserGeography = gdprRegions.Contains(region.ToUpperInvariant()) ? ConsentFlowUserGeography.Gdpr : ConsentFlowUserGeography.Other;
		}
	}
}
