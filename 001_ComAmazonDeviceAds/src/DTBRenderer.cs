/*
 * Wraps the Java DTBRenderer class. Managed code can read its size, show-on-load flag and event
 * distributor, reach two protected Java fields directly, and report a custom banner view as a
 * success or a failure. No public constructor is bound, so managed instances exist only around
 * existing Java objects or through subclasses that use the protected handle constructor.
 * Overridable members follow one pattern: a Get...Handler connector caches a delegate, an n_
 * callback finds the managed peer, and a virtual member calls into Java.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBRenderer", DoNotGenerateAcw=true)]
	public class DTBRenderer : global::Java.Lang.Object {
		static Delegate cb_getEventDistributer;
		static Delegate cb_isShowOnLoad;
		static Delegate cb_getSize;
		static Delegate cb_onCustomBannerFailure_Landroid_view_View_;
		static Delegate cb_onCustomBannerSuccess_Landroid_view_View_;
		/// <summary>
		/// DtbAdResponse reads and writes the Java field dtbAdResponse directly, so no Java getter
		/// or setter code runs on access.
		/// </summary>
		[Register ("dtbAdResponse")]
		protected unsafe global::Com.Amazon.Device.Ads.DTBAdResponse? DtbAdResponse {
			get {
				const string __id = "dtbAdResponse.Lcom/amazon/device/ads/DTBAdResponse;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "dtbAdResponse.Lcom/amazon/device/ads/DTBAdResponse;";
				// The setter makes a temporary local reference (zero for a null value), which the
				// finally block deletes once SetValue has stored the value in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// ShowOnLoad is the raw Java field showOnLoad. IsShowOnLoad instead calls the isShowOnLoad
		/// method, which a subclass may override, so the two can return different values.
		/// </summary>
		[Register ("showOnLoad")]
		protected bool ShowOnLoad {
			get {
				const string __id = "showOnLoad.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "showOnLoad.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only bound constructor; it wraps an existing Java reference rather than creating a
		/// Java object.
		/// </summary>
		protected DTBRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate GetGetEventDistributerHandler ()
		{
			if (cb_getEventDistributer == null)
				cb_getEventDistributer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventDistributer);
			return cb_getEventDistributer;
		}

		/// <summary>
		/// Returns the managed override's EventDistributer to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetEventDistributer (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBRenderer __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EventDistributer);
		}

		protected unsafe virtual global::Com.Amazon.Device.Ads.EventDistributor? EventDistributer {
			[global::Android.Runtime.Register ("getEventDistributer", "()Lcom/amazon/device/ads/EventDistributor;", "GetGetEventDistributerHandler")]
			get {
				const string __id = "getEventDistributer.()Lcom/amazon/device/ads/EventDistributor;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.EventDistributor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsShowOnLoadHandler ()
		{
			if (cb_isShowOnLoad == null)
				cb_isShowOnLoad = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowOnLoad);
			return cb_isShowOnLoad;
		}

		/// <summary>
		/// Java calls to isShowOnLoad land here and return the managed property, which may be
		/// overridden.
		/// </summary>
		static bool n_IsShowOnLoad (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBRenderer __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowOnLoad;
		}

		/// <summary>
		/// IsShowOnLoad calls the Java method virtually for an exact DTBRenderer and non-virtually
		/// from a subclass, so base.IsShowOnLoad in an override does not re-enter itself.
		/// </summary>
		public unsafe virtual bool IsShowOnLoad {
			[global::Android.Runtime.Register ("isShowOnLoad", "()Z", "GetIsShowOnLoadHandler")]
			get {
				const string __id = "isShowOnLoad.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSize);
			return cb_getSize;
		}

		static IntPtr n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			Com.Amazon.Device.Ads.DTBRenderer __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Size);
		}

		/// <summary>
		/// Size wraps whatever DTBAdSize object Java getSize returns.
		/// </summary>
		public unsafe virtual global::Com.Amazon.Device.Ads.DTBAdSize? Size {
			[global::Android.Runtime.Register ("getSize", "()Lcom/amazon/device/ads/DTBAdSize;", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()Lcom/amazon/device/ads/DTBAdSize;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetOnCustomBannerFailure_Landroid_view_View_Handler ()
		{
			if (cb_onCustomBannerFailure_Landroid_view_View_ == null)
				cb_onCustomBannerFailure_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCustomBannerFailure_Landroid_view_View_);
			return cb_onCustomBannerFailure_Landroid_view_View_;
		}

		/// <summary>
		/// Java calls to onCustomBannerFailure reach managed overrides here. The view reference
		/// stays owned by the caller, so it is wrapped with DoNotTransfer.
		/// </summary>
		static void n_OnCustomBannerFailure_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			Com.Amazon.Device.Ads.DTBRenderer __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCustomBannerFailure (view);
		}

		/// <summary>
		/// OnCustomBannerFailure and OnCustomBannerSuccess pass the view's handle, or a null Java
		/// reference for a null view, to the Java method of the same name.
		/// </summary>
		[global::Android.Runtime.Register ("onCustomBannerFailure", "(Landroid/view/View;)V", "GetOnCustomBannerFailure_Landroid_view_View_Handler")]
		public unsafe virtual void OnCustomBannerFailure (global::Android.Views.View? view)
		{
			const string __id = "onCustomBannerFailure.(Landroid/view/View;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps view reachable so its handle stays valid for the whole Java call.
				GC.KeepAlive (view);
			}
		}

		static Delegate GetOnCustomBannerSuccess_Landroid_view_View_Handler ()
		{
			if (cb_onCustomBannerSuccess_Landroid_view_View_ == null)
				cb_onCustomBannerSuccess_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCustomBannerSuccess_Landroid_view_View_);
			return cb_onCustomBannerSuccess_Landroid_view_View_;
		}

		static void n_OnCustomBannerSuccess_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			Com.Amazon.Device.Ads.DTBRenderer __this = global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCustomBannerSuccess (view);
		}

		[global::Android.Runtime.Register ("onCustomBannerSuccess", "(Landroid/view/View;)V", "GetOnCustomBannerSuccess_Landroid_view_View_Handler")]
		public unsafe virtual void OnCustomBannerSuccess (global::Android.Views.View? view)
		{
			const string __id = "onCustomBannerSuccess.(Landroid/view/View;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Same keep-alive as in OnCustomBannerFailure, for the success path.
				GC.KeepAlive (view);
			}
		}

		/// <summary>
		/// Peer member table that binds the Java class name to this type; both the field accessors
		/// and the methods above look up their ids through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBRenderer", typeof (DTBRenderer));
	}
}
