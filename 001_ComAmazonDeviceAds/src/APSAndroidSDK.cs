/*
 * Lets managed code call Java objects that implement the SDK's ad-provider and bid-callback
 * interfaces, and routes calls from Java into managed implementations of those interfaces. Each
 * invoker checks the incoming handle against the Java interface, then keeps a global reference to
 * the object's concrete class. Method IDs are looked up against that class on first use and cached
 * per instance. Outgoing calls convert managed arguments to JNI values, call the method on the
 * wrapped handle, and free any local references they created. Incoming calls go through cached
 * static delegates that find the managed peer for the Java receiver and pass it the unpacked
 * arguments.
 */
using Android.Runtime;
using Android.Views;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Amazon.Device.Ads
{
    /// <summary>
    /// DoNotGenerateAcw means no Java callable wrapper is emitted for this type, so it only wraps
    /// Java objects that already implement the interface.
    /// </summary>
    [Register("com/amazon/device/ads/AdProvider", DoNotGenerateAcw = true)]
    internal class IAdProviderInvoker : Java.Lang.Object, IAdProvider
    {
        /// <summary>
        /// Peer members are keyed by the interface's JNI name, so java_class_ref resolves to the
        /// interface class, not to the class of any one instance.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amazon/device/ads/AdProvider", typeof(IAdProviderInvoker));

        /// <summary>
        /// Validate uses this handle for its instance check; method lookups use class_ref instead.
        /// </summary>
        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Reports the per-instance concrete class held in class_ref, the same class used for every
        /// method ID lookup below.
        /// </summary>
        protected override IntPtr ThresholdClass => class_ref;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Global reference to the wrapped object's runtime class, created in the constructor and
        /// released in Dispose. Every GetMethodID call resolves against it, so member calls need it
        /// to be nonzero and will fail after disposal.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Hands the handle and its ownership mode to Java.Lang.Object.GetObject, which returns the
        /// managed peer for it as IAdProvider.
        /// </summary>
        public static IAdProvider? GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAdProvider>(handle, transfer);
        }

        /// <summary>
        /// Runs as the base constructor's argument, so a handle whose object does not implement the
        /// interface throws InvalidCastException, naming the actual Java class, before the base
        /// class adopts the handle.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'com.amazon.device.ads.AdProvider'.");
            return handle;
        }

        /// <summary>
        /// Deletes the global class reference and then zeroes the field, so a second Dispose finds
        /// zero and does not delete the reference twice; base disposal runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass returns a local reference that is valid only in the current JNI frame. It
        /// is promoted to a global reference so it outlives this call, and the local copy is
        /// deleted right away so local references do not pile up.
        /// </summary>
        public IAdProviderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Cached so that only one delegate is built per method and the runtime can keep calling
        /// through it; the interface's Register attribute names GetGetFlavorHandler as its getter.
        /// </summary>
        static Delegate? cb_getFlavor;

        /// <summary>
        /// Builds the delegate lazily on the first request, and later requests get the same
        /// instance.
        /// </summary>
        static Delegate GetGetFlavorHandler()
        {
            if (cb_getFlavor == null)
                cb_getFlavor = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetFlavor));
            return cb_getFlavor;
        }

        /// <summary>
        /// Entry point for Java calls: it finds the managed peer without taking ownership of the
        /// receiver handle, reads Flavor, and returns a new Java string local reference to the
        /// caller.
        /// </summary>
        static IntPtr n_GetFlavor(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString(__this.Flavor);
        }

        /// <summary>
        /// Zero until the first Flavor read; it then holds the getFlavor ID for this instance's
        /// class.
        /// </summary>
        IntPtr id_getFlavor;

        public string? Flavor
        {
            get
            {
                if (id_getFlavor == IntPtr.Zero)
                    id_getFlavor = JNIEnv.GetMethodID(class_ref, "getFlavor", "()Ljava/lang/String;");
                // TransferLocalRef lets GetString release the returned local reference once it has
                // been converted to a managed string.
                return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getFlavor), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getProprietaryKeys;

        static Delegate GetGetProprietaryKeysHandler()
        {
            if (cb_getProprietaryKeys == null)
                cb_getProprietaryKeys = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetProprietaryKeys));
            return cb_getProprietaryKeys;
        }

        /// <summary>
        /// Converts the managed string array returned by the implementation into a new Java array
        /// and returns it to the Java caller.
        /// </summary>
        static IntPtr n_GetProprietaryKeys(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray(__this.GetProprietaryKeys());
        }

        IntPtr id_getProprietaryKeys;

        public string[]? GetProprietaryKeys()
        {
            if (id_getProprietaryKeys == IntPtr.Zero)
                id_getProprietaryKeys = JNIEnv.GetMethodID(class_ref, "getProprietaryKeys", "()[Ljava/lang/String;");
            // The typeof(string) element type makes GetArray convert each element of the Java
            // String[]; TransferLocalRef frees the returned array reference afterwards.
            return (string[]?)JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getProprietaryKeys), JniHandleOwnership.TransferLocalRef, typeof(string));
        }

        static Delegate? cb_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_;

        static Delegate GetMatches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_Handler()
        {
            if (cb_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_ == null)
                cb_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_Z(n_Matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_));
            return cb_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_;
        }

        /// <summary>
        /// The argument handles stay owned by the Java caller (DoNotTransfer), so the strings are
        /// only read into managed copies and the response is only wrapped as a peer; nothing here
        /// deletes them.
        /// </summary>
        static bool n_Matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var flavor = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            var proprietaryKey = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            var responseBuilder = Java.Lang.Object.GetObject<DTBAdResponse>(native_p2, JniHandleOwnership.DoNotTransfer);
            return __this.Matches(flavor!, proprietaryKey!, responseBuilder);
        }

        IntPtr id_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_;

        /// <summary>
        /// Only the two strings get new local references; the response is passed by its existing
        /// peer handle, and a null response becomes a null Java reference.
        /// </summary>
        public unsafe bool Matches(string? flavor, string? proprietaryKey, DTBAdResponse? responseBuilder)
        {
            if (id_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_ == IntPtr.Zero)
                id_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_ = JNIEnv.GetMethodID(class_ref, "matches", "(Ljava/lang/String;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdResponse;)Z");
            IntPtr native_flavor = JNIEnv.NewString(flavor);
            IntPtr native_proprietaryKey = JNIEnv.NewString(proprietaryKey);
            // Argument slots must follow the order of the JNI descriptor: flavor, proprietary key,
            // then response.
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(native_flavor);
            __args[1] = new JValue(native_proprietaryKey);
            __args[2] = new JValue(responseBuilder == null ? IntPtr.Zero : responseBuilder.Handle);
            // The string locals are deleted only after the call returns, because Java reads them
            // during the call. The result is captured first so it can be returned after cleanup.
            bool result = JNIEnv.CallBooleanMethod(Handle, id_matches_Ljava_lang_String_Ljava_lang_String_Lcom_amazon_device_ads_DTBAdResponse_, __args);
            JNIEnv.DeleteLocalRef(native_flavor);
            JNIEnv.DeleteLocalRef(native_proprietaryKey);
            return result;
        }

        static Delegate? cb_onBidRequested_Ljava_util_Map_;

        static Delegate GetOnBidRequested_Ljava_util_Map_Handler()
        {
            if (cb_onBidRequested_Ljava_util_Map_ == null)
                cb_onBidRequested_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnBidRequested_Ljava_util_Map_));
            return cb_onBidRequested_Ljava_util_Map_;
        }

        /// <summary>
        /// FromJniHandle with DoNotTransfer turns the caller's Map handle into a managed dictionary
        /// and leaves the handle owned by Java.
        /// </summary>
        static void n_OnBidRequested_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var bidParams = JavaDictionary<string, Java.Lang.Object>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnBidRequested(bidParams!);
        }

        IntPtr id_onBidRequested_Ljava_util_Map_;

        /// <summary>
        /// ToLocalJniHandle produces a local reference to a Java map for the dictionary. It is
        /// deleted after the call, and the caller's dictionary is left as it was.
        /// </summary>
        public unsafe void OnBidRequested(IDictionary<string, Java.Lang.Object> bidParams)
        {
            if (id_onBidRequested_Ljava_util_Map_ == IntPtr.Zero)
                id_onBidRequested_Ljava_util_Map_ = JNIEnv.GetMethodID(class_ref, "onBidRequested", "(Ljava/util/Map;)V");
            IntPtr native_bidParams = JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle(bidParams);
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(native_bidParams);
            JNIEnv.CallVoidMethod(Handle, id_onBidRequested_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef(native_bidParams);
        }

        static Delegate? cb_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_;

        static Delegate GetOnBidResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler()
        {
            if (cb_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_ == null)
                cb_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnBidResponse_Lcom_amazon_device_ads_DTBAdResponse_));
            return cb_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_;
        }

        /// <summary>
        /// The response handle is borrowed for the duration of the call, so only a peer wrapper is
        /// obtained and ownership stays with Java.
        /// </summary>
        static void n_OnBidResponse_Lcom_amazon_device_ads_DTBAdResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var responseBuilder = Java.Lang.Object.GetObject<DTBAdResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnBidResponse(responseBuilder);
        }

        IntPtr id_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_;

        /// <summary>
        /// No new local reference is created here; the peer's own handle is passed, or a null
        /// reference when responseBuilder is null, so there is nothing to delete afterwards.
        /// </summary>
        public unsafe void OnBidResponse(DTBAdResponse? responseBuilder)
        {
            if (id_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_ == IntPtr.Zero)
                id_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_ = JNIEnv.GetMethodID(class_ref, "onBidResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(responseBuilder == null ? IntPtr.Zero : responseBuilder.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onBidResponse_Lcom_amazon_device_ads_DTBAdResponse_, __args);
        }

        static Delegate? cb_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_;

        static Delegate GetTakeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_Handler()
        {
            if (cb_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ == null)
                cb_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLLL_V(n_TakeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_));
            return cb_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_;
        }

        /// <summary>
        /// Unpacks the five Java arguments in descriptor order: container view, response, observer,
        /// renderer, then the parameter map. Each is wrapped without taking ownership, and the
        /// results are handed to the managed implementation.
        /// </summary>
        static void n_TakeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
        {
            var __this = Java.Lang.Object.GetObject<IAdProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var containerView = Java.Lang.Object.GetObject<ViewGroup>(native_p0, JniHandleOwnership.DoNotTransfer);
            var responseBuilder = Java.Lang.Object.GetObject<DTBAdResponse>(native_p1, JniHandleOwnership.DoNotTransfer);
            var observer = Java.Lang.Object.GetObject<DTBRendererObserver>(native_p2, JniHandleOwnership.DoNotTransfer);
            var renderer = Java.Lang.Object.GetObject<DTBRenderer>(native_p3, JniHandleOwnership.DoNotTransfer);
            var bidParams = JavaDictionary<string, Java.Lang.Object>.FromJniHandle(native_p4, JniHandleOwnership.DoNotTransfer);
            __this.TakeOwnership(containerView, responseBuilder!, observer, renderer, bidParams!);
        }

        IntPtr id_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_;

        /// <summary>
        /// Of the five arguments only the map gets a new local reference, deleted after the call.
        /// The four peer arguments are passed by their existing handles, and any null one becomes a
        /// null Java reference.
        /// </summary>
        public unsafe void TakeOwnership(ViewGroup? containerView, DTBAdResponse? responseBuilder, DTBRendererObserver? observer, DTBRenderer? renderer, IDictionary<string, Java.Lang.Object> bidParams)
        {
            if (id_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ == IntPtr.Zero)
                id_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ = JNIEnv.GetMethodID(class_ref, "takeOwnership", "(Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)V");
            IntPtr native_bidParams = JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle(bidParams);
            JValue* __args = stackalloc JValue[5];
            __args[0] = new JValue(containerView == null ? IntPtr.Zero : containerView.Handle);
            __args[1] = new JValue(responseBuilder == null ? IntPtr.Zero : responseBuilder.Handle);
            __args[2] = new JValue(observer == null ? IntPtr.Zero : observer.Handle);
            __args[3] = new JValue(renderer == null ? IntPtr.Zero : renderer.Handle);
            __args[4] = new JValue(native_bidParams);
            JNIEnv.CallVoidMethod(Handle, id_takeOwnership_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef(native_bidParams);
        }
    }

    /// <summary>
    /// Wraps Java objects implementing the bid-result callback in the same way as the provider
    /// invoker: validated handle, global class reference and lazily cached method IDs, for one
    /// failure and one success method.
    /// </summary>
    [Register("com/amazon/device/ads/DTBAdCallback", DoNotGenerateAcw = true)]
    internal class IDTBAdCallbackInvoker : Java.Lang.Object, IDTBAdCallback
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amazon/device/ads/DTBAdCallback", typeof(IDTBAdCallbackInvoker));

        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => class_ref;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Global reference to the callback object's concrete class, set in the constructor and
        /// cleared in Dispose; the onFailure and onSuccess lookups resolve against it.
        /// </summary>
        IntPtr class_ref;

        public static IDTBAdCallback? GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IDTBAdCallback>(handle, transfer);
        }

        /// <summary>
        /// Rejects handles whose object does not implement the callback interface before the base
        /// constructor adopts them.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'com.amazon.device.ads.DTBAdCallback'.");
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Promotes the local class reference to a global one, as the provider invoker does, so the
        /// cached method IDs stay valid.
        /// </summary>
        public IDTBAdCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate? cb_onFailure_Lcom_amazon_device_ads_AdError_;

        static Delegate GetOnFailure_Lcom_amazon_device_ads_AdError_Handler()
        {
            if (cb_onFailure_Lcom_amazon_device_ads_AdError_ == null)
                cb_onFailure_Lcom_amazon_device_ads_AdError_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnFailure_Lcom_amazon_device_ads_AdError_));
            return cb_onFailure_Lcom_amazon_device_ads_AdError_;
        }

        /// <summary>
        /// Called from Java on failure: it wraps the error without taking ownership and forwards
        /// it, possibly null, to the managed callback.
        /// </summary>
        static void n_OnFailure_Lcom_amazon_device_ads_AdError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IDTBAdCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var adError = Java.Lang.Object.GetObject<AdError>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnFailure(adError);
        }

        IntPtr id_onFailure_Lcom_amazon_device_ads_AdError_;

        /// <summary>
        /// Passes the error's existing handle, or a null reference, so no local reference needs
        /// cleanup.
        /// </summary>
        public unsafe void OnFailure(AdError? adError)
        {
            if (id_onFailure_Lcom_amazon_device_ads_AdError_ == IntPtr.Zero)
                id_onFailure_Lcom_amazon_device_ads_AdError_ = JNIEnv.GetMethodID(class_ref, "onFailure", "(Lcom/amazon/device/ads/AdError;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(adError == null ? IntPtr.Zero : adError.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onFailure_Lcom_amazon_device_ads_AdError_, __args);
        }

        static Delegate? cb_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_;

        static Delegate GetOnSuccess_Lcom_amazon_device_ads_DTBAdResponse_Handler()
        {
            if (cb_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_ == null)
                cb_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnSuccess_Lcom_amazon_device_ads_DTBAdResponse_));
            return cb_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_;
        }

        /// <summary>
        /// Called from Java on success: it wraps the response without taking ownership and forwards
        /// it to the managed callback.
        /// </summary>
        static void n_OnSuccess_Lcom_amazon_device_ads_DTBAdResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IDTBAdCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var apsAd = Java.Lang.Object.GetObject<DTBAdResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnSuccess(apsAd);
        }

        IntPtr id_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_;

        /// <summary>
        /// The response handle is passed through unchanged, and a null response arrives in Java as
        /// null.
        /// </summary>
        public unsafe void OnSuccess(DTBAdResponse? apsAd)
        {
            if (id_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_ == IntPtr.Zero)
                id_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_ = JNIEnv.GetMethodID(class_ref, "onSuccess", "(Lcom/amazon/device/ads/DTBAdResponse;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(apsAd == null ? IntPtr.Zero : apsAd.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onSuccess_Lcom_amazon_device_ads_DTBAdResponse_, __args);
        }
    }
}
