using System.Collections.Generic;
using Android.Runtime;

namespace Com.Amazon.Device.Ads {

	[Register ("com/amazon/device/ads/AdProvider", "", "Com.Amazon.Device.Ads.IAdProviderInvoker")]
	public interface IAdProvider : IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		string Flavor {
			[Register ("getFlavor", "()Ljava/lang/String;", "GetGetFlavorHandler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
			get;
		}

		[Register ("getProprietaryKeys", "()[Ljava/lang/String;", "GetGetProprietaryKeysHandler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
		string[] GetProprietaryKeys ();

		[Register ("matches", "(Ljava/lang/String;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdResponse;)Z", "GetMatches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
		bool Matches (string p0, string p1, global::Com.Amazon.Device.Ads.DTBAdResponse p2);

		[Register ("onBidRequested", "(Ljava/util/Map;)V", "GetOnBidRequested_Ljava_util_Map_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
		void OnBidRequested (IDictionary<string, global::Java.Lang.Object> p0);

		[Register ("onBidResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetOnBidResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
		void OnBidResponse (global::Com.Amazon.Device.Ads.DTBAdResponse p0);

		[Register ("takeOwnership", "(Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)V", "GetTakeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
		void TakeOwnership (global::Android.Views.ViewGroup p0, global::Com.Amazon.Device.Ads.DTBAdResponse p1, global::Com.Amazon.Device.Ads.DTBRendererObserver p2, global::Com.Amazon.Device.Ads.DTBRenderer p3, IDictionary<string, global::Java.Lang.Object> p4);
	}
}
