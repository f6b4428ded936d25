// Stand-in for the AppLovin MAX ad, error and reward descriptions (Com.Applovin.Mediation) that the
// SDK hands to the listeners. The game only passes them along, so the interfaces are empty.
namespace Com.Applovin.Mediation
{
	public interface IMaxAd
	{
	}

	public interface IMaxError
	{
	}

	public interface IMaxReward
	{
	}

	class MaxAd : Java.Lang.Object, IMaxAd
	{
		public readonly string AdUnitId;
		public readonly MaxAdFormat Format;

		public MaxAd(string adUnitId, MaxAdFormat format)
		{
			AdUnitId = adUnitId;
			Format = format;
		}
	}

	class MaxError : Java.Lang.Object, IMaxError
	{
		public readonly string Message;

		public MaxError(string message)
		{
			Message = message;
		}

		public override string ToString()
		{
			return Message;
		}
	}

	class MaxReward : Java.Lang.Object, IMaxReward
	{
	}
}
