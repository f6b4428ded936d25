/*
 * Wraps the Java class DTBCacheData so managed code can create one from a request id and an ad
 * request, read its request id, response timestamp, ad response and bid-failure flag, and hand it
 * ad responses to add or update. Each managed member forwards to the Java method named in its
 * Register attribute through the shared _members table. When a managed subclass overrides a
 * member, Java calls come back through the matching n_ static callback, which finds the managed
 * peer and calls the virtual member. The Get...Handler connectors create those callback delegates
 * lazily and cache them in the cb_ fields.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBCacheData", DoNotGenerateAcw=true)]
	public class DTBCacheData : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegates, one per overridable Java method; each stays null until its
		/// Get...Handler connector first runs, and is then reused for every later registration.
		/// </summary>
		static Delegate cb_getAdResponse;
		static Delegate cb_isBidRequestFailed;
		static Delegate cb_setBidRequestFailed_Z;
		static Delegate cb_getRequestId;
		static Delegate cb_getResponseTimeStamp;
		static Delegate cb_addResponse_Lcom_amazon_device_ads_DTBAdResponse_;
		static Delegate cb_updateResponse_Lcom_amazon_device_ads_DTBAdResponse_;
		/// <summary>
		/// JNI class handle for the bound Java type, taken from the peer members so every wrapper
		/// of this type shares one class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the bound Java class and managed type to the
		/// base wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor, used when an existing Java object reference is wrapped; transfer
		/// says whether this wrapper takes over the passed reference.
		/// </summary>
		protected DTBCacheData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", "")]
		public unsafe DTBCacheData (string requestId, Com.Amazon.Device.Ads.DTBAdRequest? adRequest)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this object is already bound to a Java instance, so creating
			// a second Java object here would leave one of them unbound.
			if (Handle != IntPtr.Zero)
				return;
			// The request id becomes a Java string local reference, which the finally block
			// deletes whether or not the constructor call succeeds.
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_requestId);
				// A null adRequest is passed to Java as a null reference.
				__args [1] = new JniArgumentValue ((adRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adRequest).Handle);
				// StartCreateInstance either builds the Java object outright or, for a managed
				// subclass, only allocates it. SetHandle then registers this peer before
				// FinishCreateInstance runs any pending Java constructor, so callbacks made during
				// Java construction find this instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", ((object) this).GetType (), __args);
				// TransferLocalRef hands the new local reference to this wrapper, which keeps its
				// own lasting reference in its place.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestId);
				// Keeps adRequest reachable until the Java call has returned, so the handle read
				// from it above stays valid throughout the call.
				GC.KeepAlive (adRequest);
			}
		}

		/// <summary>
		/// Connector named in the getAdResponse Register attribute; it is used when a managed
		/// subclass's Java peer registers its native methods.
		/// </summary>
		static Delegate GetGetAdResponseHandler ()
		{
			if (cb_getAdResponse == null)
				cb_getAdResponse = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdResponse);
			return cb_getAdResponse;
		}

		/// <summary>
		/// Java-to-managed entry for getAdResponse. DoNotTransfer is used because the JNI caller
		/// still owns native__this, and the result goes back as a new local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_GetAdResponse (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AdResponse);
		}

		public unsafe virtual global::Com.Amazon.Device.Ads.DTBAdResponse? AdResponse {
			[global::Android.Runtime.Register ("getAdResponse", "()Lcom/amazon/device/ads/DTBAdResponse;", "GetGetAdResponseHandler")]
			get {
				const string __id = "getAdResponse.()Lcom/amazon/device/ads/DTBAdResponse;";
				// InvokeVirtualObjectMethod makes a virtual Java call when this object is exactly
				// DTBCacheData and a non-virtual one for a subclass. Because of this,
				// base.AdResponse inside an override reaches Java's getAdResponse instead of
				// looping back through n_GetAdResponse into the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes over the returned local reference and gives back the managed
				// wrapper for it.
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsBidRequestFailedHandler ()
		{
			if (cb_isBidRequestFailed == null)
				cb_isBidRequestFailed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBidRequestFailed);
			return cb_isBidRequestFailed;
		}

		static bool n_IsBidRequestFailed (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.BidRequestFailed;
		}

		static Delegate GetSetBidRequestFailed_ZHandler ()
		{
			if (cb_setBidRequestFailed_Z == null)
				cb_setBidRequestFailed_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetBidRequestFailed_Z);
			return cb_setBidRequestFailed_Z;
		}

		/// <summary>
		/// Java calls to setBidRequestFailed reach the managed property setter, so an override of
		/// BidRequestFailed also sees writes made from Java.
		/// </summary>
		static void n_SetBidRequestFailed_Z (IntPtr jnienv, IntPtr native__this, bool bidRequestFailed)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BidRequestFailed = bidRequestFailed;
		}

		/// <summary>
		/// BidRequestFailed maps Java isBidRequestFailed and setBidRequestFailed; the setter passes
		/// the bool to Java as its single JNI argument.
		/// </summary>
		public unsafe virtual bool BidRequestFailed {
			[global::Android.Runtime.Register ("isBidRequestFailed", "()Z", "GetIsBidRequestFailedHandler")]
			get {
				const string __id = "isBidRequestFailed.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			
			[global::Android.Runtime.Register ("setBidRequestFailed", "(Z)V", "GetSetBidRequestFailed_ZHandler")]
			set {
				const string __id = "setBidRequestFailed.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate GetGetRequestIdHandler ()
		{
			if (cb_getRequestId == null)
				cb_getRequestId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestId);
			return cb_getRequestId;
		}

		static IntPtr n_GetRequestId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString builds a fresh Java string local reference from the managed value for the
			// Java caller.
			return JNIEnv.NewString (__this.RequestId);
		}

		public unsafe virtual string RequestId {
			[global::Android.Runtime.Register ("getRequestId", "()Ljava/lang/String;", "GetGetRequestIdHandler")]
			get {
				const string __id = "getRequestId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Java string's contents are read into a managed string, and TransferLocalRef
				// releases the Java reference afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetResponseTimeStampHandler ()
		{
			if (cb_getResponseTimeStamp == null)
				cb_getResponseTimeStamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetResponseTimeStamp);
			return cb_getResponseTimeStamp;
		}

		static long n_GetResponseTimeStamp (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ResponseTimeStamp;
		}

		/// <summary>
		/// Read-only; returns the long from Java getResponseTimeStamp unchanged.
		/// </summary>
		public unsafe virtual long ResponseTimeStamp {
			[global::Android.Runtime.Register ("getResponseTimeStamp", "()J", "GetGetResponseTimeStampHandler")]
			get {
				const string __id = "getResponseTimeStamp.()J";
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetAddResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler ()
		{
			if (cb_addResponse_Lcom_amazon_device_ads_DTBAdResponse_ == null)
				cb_addResponse_Lcom_amazon_device_ads_DTBAdResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddResponse_Lcom_amazon_device_ads_DTBAdResponse_);
			return cb_addResponse_Lcom_amazon_device_ads_DTBAdResponse_;
		}

		static void n_AddResponse_Lcom_amazon_device_ads_DTBAdResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dtbAdResponse)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument reference belongs to the JNI caller, so it is wrapped with
			// DoNotTransfer rather than taken over.
			Com.Amazon.Device.Ads.DTBAdResponse? dtbAdResponse = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdResponse> (native_dtbAdResponse, JniHandleOwnership.DoNotTransfer)!;
			__this.AddResponse (dtbAdResponse);
		}

		/// <summary>
		/// AddResponse and UpdateResponse marshal in the same way and differ only in which Java
		/// method they invoke, so any difference in effect lies in the Java implementation.
		/// </summary>
		[global::Android.Runtime.Register ("addResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetAddResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler")]
		public unsafe virtual void AddResponse (Com.Amazon.Device.Ads.DTBAdResponse? dtbAdResponse)
		{
			const string __id = "addResponse.(Lcom/amazon/device/ads/DTBAdResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((dtbAdResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dtbAdResponse).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps dtbAdResponse reachable until Java has finished with the handle passed
				// above.
				GC.KeepAlive (dtbAdResponse);
			}
		}

		static Delegate GetUpdateResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler ()
		{
			if (cb_updateResponse_Lcom_amazon_device_ads_DTBAdResponse_ == null)
				cb_updateResponse_Lcom_amazon_device_ads_DTBAdResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateResponse_Lcom_amazon_device_ads_DTBAdResponse_);
			return cb_updateResponse_Lcom_amazon_device_ads_DTBAdResponse_;
		}

		static void n_UpdateResponse_Lcom_amazon_device_ads_DTBAdResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dtbAdResponse)
		{
			Com.Amazon.Device.Ads.DTBCacheData __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBCacheData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			Com.Amazon.Device.Ads.DTBAdResponse? dtbAdResponse = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdResponse> (native_dtbAdResponse, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateResponse (dtbAdResponse);
		}

		[global::Android.Runtime.Register ("updateResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "GetUpdateResponse_Lcom_amazon_device_ads_DTBAdResponse_Handler")]
		public unsafe virtual void UpdateResponse (Com.Amazon.Device.Ads.DTBAdResponse? dtbAdResponse)
		{
			const string __id = "updateResponse.(Lcom/amazon/device/ads/DTBAdResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((dtbAdResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dtbAdResponse).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps dtbAdResponse reachable until the updateResponse call has returned.
				GC.KeepAlive (dtbAdResponse);
			}
		}

		/// <summary>
		/// Peer member table binding the Java class name to this managed type; every member above
		/// looks up its Java method through it by the "name.signature" id strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBCacheData", typeof (DTBCacheData));
	}
}
