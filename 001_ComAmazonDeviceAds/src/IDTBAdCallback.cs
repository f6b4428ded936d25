using Android.Runtime;

namespace Com.Amazon.Device.Ads {

	[Register ("com/amazon/device/ads/DTBAdCallback", "", "Com.Amazon.Device.Ads.IDTBAdCallbackInvoker")]
	public interface IDTBAdCallback : IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[Register ("onFailure", "(Lcom/amazon/device/ads/AdError;)V", "GetOnFailure_Lcom_amazon_device_ads_AdError_Handler:Com.Amazon.Device.Ads.IDTBAdCallbackInvoker, Com.Amazon.Android.ApsSdk")]
		void OnFailure (global::Com.Amazon.Device.Ads.AdError p0);

		[Register ("onSuccess", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetOnSuccess_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IDTBAdCallbackInvoker, Com.Amazon.Android.ApsSdk")]
		void OnSuccess (global::Com.Amazon.Device.Ads.DTBAdResponse p0);
	}
}
