/*
 * Declares the managed forms of the SDK's ad-provider and bid-callback interfaces. Each Register
 * attribute ties a member to its Java name and JNI descriptor, and names the static handler
 * getter, type and assembly that the runtime uses to send Java calls to managed implementations.
 * The invoker named on each interface wraps Java objects seen through that interface. A
 * descriptor, a handler name and the invoker's method must change together.
 */
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Amazon.Device.Ads
{
    /// <summary>
    /// The third argument names the invoker type used when a Java object has to be presented as
    /// IAdProvider.
    /// </summary>
    [Register("com/amazon/device/ads/AdProvider", "", "Com.Amazon.Device.Ads.IAdProviderInvoker")]
    public interface IAdProvider : IJavaObject, IJavaPeerable
    {
        /// <summary>
        /// The registration is placed on the getter, because Java only sees a getFlavor method.
        /// </summary>
        public string? Flavor
        {
            [Register("getFlavor", "()Ljava/lang/String;", "GetGetFlavorHandler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
            get;
        }

        [Register("getProprietaryKeys", "()[Ljava/lang/String;", "GetGetProprietaryKeysHandler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
        public string[]? GetProprietaryKeys();

        [Register("onBidRequested", "(Ljava/util/Map;)V", "GetOnBidRequested_Ljava_util_Map_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
        public void OnBidRequested(IDictionary<string, Java.Lang.Object> bidParams);

        [Register("matches", "(Ljava/lang/String;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdResponse;)Z", "GetMatches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
        public bool Matches(String flavor, String proprietaryKey, DTBAdResponse? responseBuilder);

        [Register("onBidResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetOnBidResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
        public void OnBidResponse(DTBAdResponse? responseBuilder);

        /// <summary>
        /// The descriptor lists five parameters in the order of the C# parameters, and the
        /// invoker's handler unpacks them in that same order.
        /// </summary>
        [Register("takeOwnership", "(Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)V", "GetTakeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_Handler:Com.Amazon.Device.Ads.IAdProviderInvoker, Com.Amazon.Android.ApsSdk")]
        public void TakeOwnership(ViewGroup? containerView, DTBAdResponse responseBuilder,
                                  DTBRendererObserver? observer, DTBRenderer? renderer, IDictionary<string, Java.Lang.Object> bidParams);
    }

    /// <summary>
    /// Java objects returned as this callback are wrapped by IDTBAdCallbackInvoker.
    /// </summary>
    [Register("com/amazon/device/ads/DTBAdCallback", "", "Com.Amazon.Device.Ads.IDTBAdCallbackInvoker")]
    public interface IDTBAdCallback : IJavaObject, IJavaPeerable
    {
        [Register("onFailure", "(Lcom/amazon/device/ads/AdError;)V", "GetOnFailure_Lcom_amazon_device_ads_AdError_Handler:Com.Amazon.Device.Ads.IDTBAdCallbackInvoker, Com.Amazon.Android.ApsSdk")]
        public void OnFailure(AdError? adError);
        [Register("onSuccess", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetOnSuccess_Lcom_amazon_device_ads_DTBAdResponse_Handler:Com.Amazon.Device.Ads.IDTBAdCallbackInvoker, Com.Amazon.Android.ApsSdk")]
        public void OnSuccess(DTBAdResponse? apsAd);
    }
}
