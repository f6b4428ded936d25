// Stand-in for Google Play Billing (Android.BillingClient.Api), in a small form: connect, look up a
// product and the store country, buy, list owned purchases. The device's account does not pay: a
// purchase flow ends user-cancelled and nothing is owned. Only tests set Paid, and then purchases go
// through and are owned for the rest of the run. Answers come on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.BillingClient.Api
{
	public enum BillingResponseCode
	{
		Ok = 0,
		UserCancelled = 1,
		ServiceDisconnected = -1
	}

	public class ProductDetails
	{
		public string ProductId { get; }

		internal ProductDetails(string productId)
		{
			ProductId = productId;
		}
	}

	public class Purchase
	{
		public string ProductId { get; }

		internal Purchase(string productId)
		{
			ProductId = productId;
		}
	}

	public class BillingClient
	{
		public static bool Paid;
		static readonly List<Purchase> owned = new List<Purchase>();

		readonly Action<BillingResponseCode, IList<Purchase>> purchasesUpdated;
		bool connected;

		public BillingClient(Context context, Action<BillingResponseCode, IList<Purchase>> purchasesUpdated)
		{
			this.purchasesUpdated = purchasesUpdated;
		}

		public void StartConnection(Action<BillingResponseCode> setupFinished)
		{
			Device.Post(() =>
			{
				connected = true;
				setupFinished(BillingResponseCode.Ok);
			});
		}

		public void QueryProductDetailsAsync(string productId, Action<BillingResponseCode, ProductDetails> response)
		{
			Answer(() => response(BillingResponseCode.Ok, new ProductDetails(productId)), () => response(BillingResponseCode.ServiceDisconnected, null));
		}

		// The store country: the device's region.
		public void GetBillingConfigAsync(Action<BillingResponseCode, string> response)
		{
			Answer(() => response(BillingResponseCode.Ok, Device.Region.ToUpperInvariant()), () => response(BillingResponseCode.ServiceDisconnected, null));
		}

		public void QueryPurchasesAsync(Action<BillingResponseCode, IList<Purchase>> response)
		{
			Answer(() => response(BillingResponseCode.Ok, owned.ToList()), () => response(BillingResponseCode.ServiceDisconnected, null));
		}

		// The purchase sheet shows on the console; its outcome goes to the purchases-updated callback.
		public void LaunchBillingFlow(Activity activity, ProductDetails productDetails)
		{
			Device.Print("[billing] buy " + productDetails.ProductId);
			Answer(() =>
			{
				if (!Paid)
				{
					Device.Print("[billing] the purchase was cancelled");
					purchasesUpdated(BillingResponseCode.UserCancelled, null);
					return;
				}
				var purchase = new Purchase(productDetails.ProductId);
				owned.Add(purchase);
				Device.Print("[billing] " + productDetails.ProductId + " was bought");
				purchasesUpdated(BillingResponseCode.Ok, new List<Purchase> { purchase });
			}, () => purchasesUpdated(BillingResponseCode.ServiceDisconnected, null));
		}

		void Answer(Action whenConnected, Action otherwise)
		{
			Device.Post(() => (connected ? whenConnected : otherwise)());
		}
	}
}
