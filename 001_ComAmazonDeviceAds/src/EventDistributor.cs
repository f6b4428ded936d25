/*
 * Exposes a Java class to .NET as a managed peer, so .NET code can create it and call its boolean
 * `distribute` method, and Java code can reach `Distribute` overrides written in managed
 * subclasses. Outbound calls go through `Distribute`, which turns arguments into JNI handles,
 * invokes the Java method through `_members` and then frees the handles it created. Inbound calls
 * come from Java through the delegate returned by the handler named in the `Register` attribute.
 * That delegate runs `n_Distribute`, which wraps the raw handles as managed objects and calls the
 * virtual `Distribute`. Every JNI lookup relies on the one static `_members` instance.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='EventDistributor']"
	[global::Android.Runtime.Register ("com/amazon/device/ads/EventDistributor", DoNotGenerateAcw=true)]
	public class EventDistributor : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='EventDistributor']/constructor[@name='EventDistributor' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe EventDistributor ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when the object is built as a wrapper around an existing
			// Java object, so creating a second Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is created for the runtime type from `GetType()`, so a managed
				// subclass is constructed as its own Java type, not as this base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// `TransferLocalRef` hands the local reference to this wrapper, which converts and
				// owns it from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches the marshalling delegate so it is created on first request and reused after that.
		/// </summary>
		static Delegate? cb_distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name from the `Register` attribute on `Distribute` when the runtime hooks up
		/// managed overrides for Java to call.
		/// </summary>
		static Delegate GetDistribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_Handler ()
		{
			if (cb_distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ == null)
				cb_distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLLL_Z) n_Distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_);
			return cb_distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_;
		}

		/// <summary>
		/// Runs when Java calls `distribute` on an object whose managed type overrides it. Each
		/// handle is wrapped with `DoNotTransfer` because the Java caller still owns those
		/// references.
		/// </summary>
		static bool n_Distribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, IntPtr native_container, IntPtr native_bidResponse, IntPtr native_observer, IntPtr native_renderer, IntPtr native_extras)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.EventDistributor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			var container = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_container, JniHandleOwnership.DoNotTransfer)!;
			var bidResponse = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (native_bidResponse, JniHandleOwnership.DoNotTransfer)!;
			var observer = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBRendererObserver> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			var renderer = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBRenderer> (native_renderer, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a dictionary view instead of copying its entries into
			// a managed collection.
			var extras = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_extras, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Distribute (key, value, container, bidResponse, observer, renderer, extras);
			return __ret;
		}

#pragma warning restore 0169

		/// <summary>
		/// Used when an existing Java object needs a managed wrapper. `transfer` decides whether
		/// this wrapper takes ownership of `javaReference`.
		/// </summary>
		protected EventDistributor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{ }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='EventDistributor']/method[@name='distribute' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.view.ViewGroup'] and parameter[4][@type='com.amazon.device.ads.DTBAdResponse'] and parameter[5][@type='com.amazon.device.ads.DTBRendererObserver'] and parameter[6][@type='com.amazon.device.ads.DTBRenderer'] and parameter[7][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("distribute", "(Ljava/lang/String;Ljava/lang/String;Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)Z", "GetDistribute_Ljava_lang_String_Ljava_lang_String_Landroid_view_ViewGroup_Lcom_amazon_device_ads_DTBAdResponse_Lcom_amazon_device_ads_DTBRendererObserver_Lcom_amazon_device_ads_DTBRenderer_Ljava_util_Map_Handler")]
		public virtual unsafe bool Distribute (string? key, string? value, global::Android.Views.ViewGroup? container, global::Com.Amazon.Device.Ads.DTBAdResponse? bidResponse, global::Com.Amazon.Device.Ads.DTBRendererObserver? observer, global::Com.Amazon.Device.Ads.DTBRenderer? renderer, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? extras)
		{
			// The two strings and the map each become a new JNI local reference owned by this
			// method, which is why the `finally` block deletes them.
			var native_key = JNIEnv.NewString (key);
			var native_value = JNIEnv.NewString (value);
			var native_extras = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (extras);
			try {
				// Seven slots in the same order as the parameters in the JNI signature. Putting a
				// handle in the wrong slot would pass it to the wrong Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				// A null managed object is sent as `IntPtr.Zero`, which Java sees as null.
				__args [2] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				__args [3] = new JniArgumentValue ((bidResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bidResponse).Handle);
				__args [4] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				__args [5] = new JniArgumentValue ((renderer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) renderer).Handle);
				__args [6] = new JniArgumentValue (native_extras);
				// The method is looked up by the `name.signature` string, which has to match the
				// Java declaration exactly or the lookup fails.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("distribute.(Ljava/lang/String;Ljava/lang/String;Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)Z", this, __args);
				return __rm;
			} finally {
				// Frees the local references created above, so repeated calls do not fill the JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
				JNIEnv.DeleteLocalRef (native_extras);
				// Keeps the managed wrappers reachable until the Java call has returned, so their
				// Java objects are not released while the call is still using them.
				global::System.GC.KeepAlive (container);
				global::System.GC.KeepAlive (bidResponse);
				global::System.GC.KeepAlive (observer);
				global::System.GC.KeepAlive (renderer);
				global::System.GC.KeepAlive (extras);
			}
		}

		/// <summary>
		/// Shared by all instances. It holds the Java class reference and the method lookups used
		/// by the constructor and by `Distribute`.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/EventDistributor", typeof (EventDistributor));

		/// <summary>
		/// Returns the JNI handle of the Java class this type binds.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class, which lets the base `Java.Lang.Object` tell this type
		/// apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of `ThresholdClass`, returning the type that `_members` was built
		/// for.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
