/*
 * Lets managed code use a Java ad response object over JNI. Each managed property or method looks
 * up its Java member by a "name.signature" key in the shared _members table, calls it, and turns
 * the result into a managed value: Java strings, lists, maps, bundles and boxed integers. Calls
 * also run the other way through the static n_ callbacks, which Java reaches through the handler
 * named in each Register attribute, so a managed subclass that overrides a virtual member answers
 * calls made from Java. Constructors create the Java peer only when no handle exists yet. Three
 * protected properties read and write Java instance fields directly. Local JNI references made for
 * arguments are freed in finally blocks once each call returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']"
	[Register ("com/amazon/device/ads/DTBAdResponse", DoNotGenerateAcw=true)]
	public partial class DTBAdResponse : global::Java.Lang.Object {


		/// <summary>
		/// Reads and writes the Java field directly, not through a getter. The key joins the field
		/// name and its JNI type descriptor, so both parts must match the Java declaration or the
		/// field lookup cannot find it.
		/// </summary>
		[Register ("extrasAsString")]
		protected string ExtrasAsString {
			get {
				// GetObjectValue returns a local reference. With TransferLocalRef, GetString
				// deletes that reference after copying the characters, so repeated reads do not
				// pile up local references. A null Java field comes back as a null string.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("extrasAsString.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter builds a temporary Java string as a local reference and stores it in
				// the field. The finally block deletes that local reference even if SetValue
				// throws. The field itself keeps the string reachable on the Java side.
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("extrasAsString.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}


		/// <summary>
		/// Follows the same direct field pattern as ExtrasAsString, but typed as DTBAdRequest. The
		/// getter wraps the stored Java object and reuses a managed peer if one is already
		/// registered for it.
		/// </summary>
		[Register ("refreshLoader")]
		protected DTBAdRequest RefreshLoader {
			get {
				return global::Java.Lang.Object.GetObject<DTBAdRequest> (_members.InstanceFields.GetObjectValue ("refreshLoader.Lcom/amazon/device/ads/DTBAdRequest;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle gives a fresh local reference to the value's Java object, or
				// zero for null. That is why the finally block must delete it once the field store
				// is done.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("refreshLoader.Lcom/amazon/device/ads/DTBAdRequest;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}


		/// <summary>
		/// A string field handled like ExtrasAsString: reading copies the Java string out, and
		/// writing creates and then frees a temporary local reference.
		/// </summary>
		[Register ("videoInventoryType")]
		protected string VideoInventoryType {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("videoInventoryType.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("videoInventoryType.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Handle of the Java class this type binds, read from the peer type held in the shared
		/// _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the same member table this type uses, so lookups made by
		/// the base class share its cached class and member IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds. The base Java.Lang.Object runtime uses them when deciding how to dispatch calls
		/// on an instance whose real type may be a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// One member table per type, shared by every instance. It pairs the JNI class name with
		/// the managed type and caches the field and method IDs looked up by the name.signature
		/// keys below, so every key string must match the Java class exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/amazon/device/ads/DTBAdResponse", typeof (DTBAdResponse));

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from a Java call. The
		/// transfer argument says whether this wrapper takes over the given reference or leaves it
		/// with the caller.
		/// </summary>
		protected DTBAdResponse (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/constructor[@name='DTBAdResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DTBAdResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created the object first and is now
			// activating this managed peer. Returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Construction takes three ordered steps: create the Java object for the runtime type,
			// bind its handle to this instance, then run the Java constructor. Binding comes
			// before the constructor runs, so any call the Java constructor makes into an
			// overridden member already finds this managed instance.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/constructor[@name='DTBAdResponse' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public unsafe DTBAdResponse (global::Android.OS.Bundle savedBundle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the parameterless constructor: skip creation when the Java side
			// already made the object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bundle is passed as a zero handle, which Java receives as null. Only the
				// raw handle crosses into Java, so the managed Bundle has to stay reachable until
				// the call ends.
				__args [0] = new JniArgumentValue (savedBundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) savedBundle).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Bundle;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// KeepAlive stops the collector from finalizing savedBundle, and so releasing its
				// Java reference, while the Java constructor may still be using the handle.
				global::System.GC.KeepAlive (savedBundle);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/constructor[@name='DTBAdResponse' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBAdResponse']]"
		[Register (".ctor", "(Lcom/amazon/device/ads/DTBAdResponse;)V", "")]
		public unsafe DTBAdResponse (global::Com.Amazon.Device.Ads.DTBAdResponse savedBundle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Here savedBundle is a DTBAdResponse, not a Bundle. Its Java object goes to the
				// Java constructor with signature (Lcom/amazon/device/ads/DTBAdResponse;)V, and
				// null is passed as a zero handle.
				__args [0] = new JniArgumentValue (savedBundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) savedBundle).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amazon/device/ads/DTBAdResponse;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amazon/device/ads/DTBAdResponse;)V", this, __args);
			} finally {
				// Keeps the source response alive until the Java constructor has returned, for the
				// same reason as in the Bundle overload.
				global::System.GC.KeepAlive (savedBundle);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/constructor[@name='DTBAdResponse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe DTBAdResponse (string savedJson) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The managed JSON text is copied into a new Java string before the try block. The
			// finally block then frees exactly that local reference, whether the Java constructor
			// returns or throws.
			IntPtr native_savedJson = JNIEnv.NewString (savedJson);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_savedJson);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_savedJson);
			}
		}


		/// <summary>
		/// Cached delegate for calls from Java to managed code for getAdCount. It is built on first
		/// request and reused afterwards.
		/// </summary>
		static Delegate cb_getAdCount;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AdCount names this method as its handler. The runtime calls it
		/// when registering native methods for a managed subclass, and the null check makes later
		/// calls reuse the cached delegate.
		/// </summary>
		static Delegate GetGetAdCountHandler ()
		{
			// _JniMarshal_PP_I spells out the native shape: two pointer parameters (the JNI
			// environment and the Java this) and an int result, matching n_GetAdCount.
			// JNINativeWrapper wraps the method so a managed exception is handled at the JNI
			// boundary and does not unwind into Java.
			if (cb_getAdCount == null)
				cb_getAdCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAdCount);
			return cb_getAdCount;
		}

		/// <summary>
		/// Runs when Java calls getAdCount on an object whose managed peer overrides AdCount. It
		/// finds the managed instance for the Java this and returns that instance's property, so
		/// the override supplies the count.
		/// </summary>
		static int n_GetAdCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the calling Java frame and this
			// wrapper must not delete it.
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AdCount;
		}
#pragma warning restore 0169

		public virtual unsafe int AdCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getAdCount' and count(parameter)=0]"
			[Register ("getAdCount", "()I", "GetGetAdCountHandler")]
			get {
				const string __id = "getAdCount.()I";
				try {
					// Calls Java getAdCount through the cached method ID. The int result comes
					// back as a plain value, so there is no reference to free and the finally
					// block is empty.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}


		static Delegate cb_getAdLoader;
#pragma warning disable 0169
		static Delegate GetGetAdLoaderHandler ()
		{
			if (cb_getAdLoader == null)
				cb_getAdLoader = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdLoader);
			return cb_getAdLoader;
		}

		/// <summary>
		/// Same callback shape as n_GetAdCount, but it returns an object reference, so the delegate
		/// type ends in L instead of I.
		/// </summary>
		static IntPtr n_GetAdLoader (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference to the managed result's Java object,
			// or zero for null. JNI hands that reference to the Java caller when the native method
			// returns.
			return JNIEnv.ToLocalJniHandle (__this.AdLoader);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdRequest AdLoader {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getAdLoader' and count(parameter)=0]"
			[Register ("getAdLoader", "()Lcom/amazon/device/ads/DTBAdRequest;", "GetGetAdLoaderHandler")]
			get {
				const string __id = "getAdLoader.()Lcom/amazon/device/ads/DTBAdRequest;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef passes ownership of the returned local reference to
					// GetObject. GetObject reuses or creates a DTBAdRequest wrapper, and a Java
					// null yields null.
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getBidId;
#pragma warning disable 0169
		static Delegate GetGetBidIdHandler ()
		{
			if (cb_getBidId == null)
				cb_getBidId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidId);
			return cb_getBidId;
		}

		static IntPtr n_GetBidId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString copies the managed string into a Java string local reference, which
			// becomes the value Java receives from getBidId.
			return JNIEnv.NewString (__this.BidId);
		}
#pragma warning restore 0169

		public virtual unsafe string BidId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getBidId' and count(parameter)=0]"
			[Register ("getBidId", "()Ljava/lang/String;", "GetGetBidIdHandler")]
			get {
				const string __id = "getBidId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed one and, under
					// TransferLocalRef, deletes the local reference afterwards.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getCrid;
#pragma warning disable 0169
		static Delegate GetGetCridHandler ()
		{
			if (cb_getCrid == null)
				cb_getCrid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCrid);
			return cb_getCrid;
		}

		static IntPtr n_GetCrid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Crid);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string-getter pattern as BidId, backed by Java getCrid.
		/// </summary>
		public virtual unsafe string Crid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getCrid' and count(parameter)=0]"
			[Register ("getCrid", "()Ljava/lang/String;", "GetGetCridHandler")]
			get {
				const string __id = "getCrid.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getDTBAds;
#pragma warning disable 0169
		static Delegate GetGetDTBAdsHandler ()
		{
			if (cb_getDTBAds == null)
				cb_getDTBAds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDTBAds);
			return cb_getDTBAds;
		}

		static IntPtr n_GetDTBAds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle converts the managed list into a Java list reference, so
			// the callback can return it where Java expects java.util.List.
			return global::Android.Runtime.JavaList<global::Com.Amazon.Device.Ads.DTBAdSize>.ToLocalJniHandle (__this.DTBAds);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Amazon.Device.Ads.DTBAdSize> DTBAds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getDTBAds' and count(parameter)=0]"
			[Register ("getDTBAds", "()Ljava/util/List;", "GetGetDTBAdsHandler")]
			get {
				const string __id = "getDTBAds.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Java list as an IList of DTBAdSize. A null Java list
					// comes back as null, not as an empty list.
					return global::Android.Runtime.JavaList<global::Com.Amazon.Device.Ads.DTBAdSize>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getDefaultDisplayAdsRequestCustomParams;
#pragma warning disable 0169
		static Delegate GetGetDefaultDisplayAdsRequestCustomParamsHandler ()
		{
			if (cb_getDefaultDisplayAdsRequestCustomParams == null)
				cb_getDefaultDisplayAdsRequestCustomParams = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultDisplayAdsRequestCustomParams);
			return cb_getDefaultDisplayAdsRequestCustomParams;
		}

		static IntPtr n_GetDefaultDisplayAdsRequestCustomParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary, whose values are string lists, back into a Java map
			// reference for the Java caller.
			return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (__this.DefaultDisplayAdsRequestCustomParams);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> DefaultDisplayAdsRequestCustomParams {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getDefaultDisplayAdsRequestCustomParams' and count(parameter)=0]"
			[Register ("getDefaultDisplayAdsRequestCustomParams", "()Ljava/util/Map;", "GetGetDefaultDisplayAdsRequestCustomParamsHandler")]
			get {
				const string __id = "getDefaultDisplayAdsRequestCustomParams.()Ljava/util/Map;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Map values are Java lists of strings, exposed as IList<string>. The returned
					// dictionary wraps the java.util.Map that Java gave back.
					return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getDefaultPricePoints;
#pragma warning disable 0169
		static Delegate GetGetDefaultPricePointsHandler ()
		{
			if (cb_getDefaultPricePoints == null)
				cb_getDefaultPricePoints = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultPricePoints);
			return cb_getDefaultPricePoints;
		}

		static IntPtr n_GetDefaultPricePoints (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DefaultPricePoints);
		}
#pragma warning restore 0169

		public virtual unsafe string DefaultPricePoints {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getDefaultPricePoints' and count(parameter)=0]"
			[Register ("getDefaultPricePoints", "()Ljava/lang/String;", "GetGetDefaultPricePointsHandler")]
			get {
				const string __id = "getDefaultPricePoints.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Same string-getter pattern as BidId, backed by Java getDefaultPricePoints.
					// Compare it with GetPricePoints below, which takes an ad size.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getDefaultVideoAdsRequestCustomParams;
#pragma warning disable 0169
		static Delegate GetGetDefaultVideoAdsRequestCustomParamsHandler ()
		{
			if (cb_getDefaultVideoAdsRequestCustomParams == null)
				cb_getDefaultVideoAdsRequestCustomParams = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultVideoAdsRequestCustomParams);
			return cb_getDefaultVideoAdsRequestCustomParams;
		}

		static IntPtr n_GetDefaultVideoAdsRequestCustomParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.DefaultVideoAdsRequestCustomParams);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> DefaultVideoAdsRequestCustomParams {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getDefaultVideoAdsRequestCustomParams' and count(parameter)=0]"
			[Register ("getDefaultVideoAdsRequestCustomParams", "()Ljava/util/Map;", "GetGetDefaultVideoAdsRequestCustomParamsHandler")]
			get {
				const string __id = "getDefaultVideoAdsRequestCustomParams.()Ljava/util/Map;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Unlike DefaultDisplayAdsRequestCustomParams, each value here is a single
					// string, so the map type is JavaDictionary<string, string>.
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getHost;
#pragma warning disable 0169
		static Delegate GetGetHostHandler ()
		{
			if (cb_getHost == null)
				cb_getHost = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHost);
			return cb_getHost;
		}

		static IntPtr n_GetHost (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Host);
		}
#pragma warning restore 0169

		public virtual unsafe string Host {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getHost' and count(parameter)=0]"
			[Register ("getHost", "()Ljava/lang/String;", "GetGetHostHandler")]
			get {
				const string __id = "getHost.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// String getter backed by Java getHost, converted and freed as in BidId.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getImpressionUrl;
#pragma warning disable 0169
		static Delegate GetGetImpressionUrlHandler ()
		{
			if (cb_getImpressionUrl == null)
				cb_getImpressionUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetImpressionUrl);
			return cb_getImpressionUrl;
		}

		static IntPtr n_GetImpressionUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ImpressionUrl);
		}
#pragma warning restore 0169

		public virtual unsafe string ImpressionUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getImpressionUrl' and count(parameter)=0]"
			[Register ("getImpressionUrl", "()Ljava/lang/String;", "GetGetImpressionUrlHandler")]
			get {
				const string __id = "getImpressionUrl.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// String getter backed by Java getImpressionUrl, converted and freed as in
					// BidId.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getMoPubKeywords;
#pragma warning disable 0169
		static Delegate GetGetMoPubKeywordsHandler ()
		{
			if (cb_getMoPubKeywords == null)
				cb_getMoPubKeywords = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMoPubKeywords);
			return cb_getMoPubKeywords;
		}

		static IntPtr n_GetMoPubKeywords (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MoPubKeywords);
		}
#pragma warning restore 0169

		public virtual unsafe string MoPubKeywords {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getMoPubKeywords' and count(parameter)=0]"
			[Register ("getMoPubKeywords", "()Ljava/lang/String;", "GetGetMoPubKeywordsHandler")]
			get {
				const string __id = "getMoPubKeywords.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// String getter whose local reference is freed by GetString under
					// TransferLocalRef.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getMoPubServerlessKeywords;
#pragma warning disable 0169
		static Delegate GetGetMoPubServerlessKeywordsHandler ()
		{
			if (cb_getMoPubServerlessKeywords == null)
				cb_getMoPubServerlessKeywords = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMoPubServerlessKeywords);
			return cb_getMoPubServerlessKeywords;
		}

		static IntPtr n_GetMoPubServerlessKeywords (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MoPubServerlessKeywords);
		}
#pragma warning restore 0169

		public virtual unsafe string MoPubServerlessKeywords {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getMoPubServerlessKeywords' and count(parameter)=0]"
			[Register ("getMoPubServerlessKeywords", "()Ljava/lang/String;", "GetGetMoPubServerlessKeywordsHandler")]
			get {
				const string __id = "getMoPubServerlessKeywords.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Second keyword string getter. It is backed by its own Java method and its
					// own callback, separate from the previous property.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getRenderingBundle;
#pragma warning disable 0169
		static Delegate GetGetRenderingBundleHandler ()
		{
			if (cb_getRenderingBundle == null)
				cb_getRenderingBundle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRenderingBundle);
			return cb_getRenderingBundle;
		}

		static IntPtr n_GetRenderingBundle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RenderingBundle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Parameterless overload of Java getRenderingBundle. The overloads below take a
		/// smart-banner flag, a label, or both, and each has its own signature key and cached
		/// callback.
		/// </summary>
		public virtual unsafe global::Android.OS.Bundle RenderingBundle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getRenderingBundle' and count(parameter)=0]"
			[Register ("getRenderingBundle", "()Landroid/os/Bundle;", "GetGetRenderingBundleHandler")]
			get {
				const string __id = "getRenderingBundle.()Landroid/os/Bundle;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Java Bundle, reusing a managed peer if one exists. A Java
					// null gives null.
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_getRenderingMap;
#pragma warning disable 0169
		static Delegate GetGetRenderingMapHandler ()
		{
			if (cb_getRenderingMap == null)
				cb_getRenderingMap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRenderingMap);
			return cb_getRenderingMap;
		}

		static IntPtr n_GetRenderingMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed override's dictionary into a Java map reference so the callback
			// can return it to Java.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.RenderingMap);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> RenderingMap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getRenderingMap' and count(parameter)=0]"
			[Register ("getRenderingMap", "()Ljava/util/HashMap;", "GetGetRenderingMapHandler")]
			get {
				// The signature key names java.util.HashMap, not java.util.Map, so it must keep
				// matching the concrete return type in the Java declaration. The values stay as
				// untyped Java.Lang.Object wrappers.
				const string __id = "getRenderingMap.()Ljava/util/HashMap;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_isVideo;
#pragma warning disable 0169
		static Delegate GetIsVideoHandler ()
		{
			if (cb_isVideo == null)
				cb_isVideo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVideo);
			return cb_isVideo;
		}

		static bool n_IsVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's value for isVideo. A bool needs no reference
			// conversion.
			return __this.Video;
		}
#pragma warning restore 0169

		/// <summary>
		/// The _Z suffix marks setVideo's boolean parameter, which keeps this cached delegate apart
		/// from the isVideo one.
		/// </summary>
		static Delegate cb_setVideo_Z;
#pragma warning disable 0169
		static Delegate GetSetVideo_ZHandler ()
		{
			if (cb_setVideo_Z == null)
				cb_setVideo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVideo_Z);
			return cb_setVideo_Z;
		}

		/// <summary>
		/// Java calling setVideo on an overriding subclass lands here. It assigns through the
		/// managed setter, so the override sees the new value.
		/// </summary>
		static void n_SetVideo_Z (IntPtr jnienv, IntPtr native__this, bool video)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Video = video;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter map to two separate Java methods, isVideo and setVideo. Each has
		/// its own Register attribute and callback.
		/// </summary>
		protected virtual unsafe bool Video {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='isVideo' and count(parameter)=0]"
			[Register ("isVideo", "()Z", "GetIsVideoHandler")]
			get {
				const string __id = "isVideo.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setVideo", "(Z)V", "GetSetVideo_ZHandler")]
			set {
				const string __id = "setVideo.(Z)V";
				try {
					// The bool travels as a JNI boolean in a one-slot argument array on the stack.
					// No reference is created, so nothing needs freeing in finally.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}


		static Delegate cb_getVideoSkipAfterDurationInSeconds;
#pragma warning disable 0169
		static Delegate GetGetVideoSkipAfterDurationInSecondsHandler ()
		{
			if (cb_getVideoSkipAfterDurationInSeconds == null)
				cb_getVideoSkipAfterDurationInSeconds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVideoSkipAfterDurationInSeconds);
			return cb_getVideoSkipAfterDurationInSeconds;
		}

		static IntPtr n_GetVideoSkipAfterDurationInSeconds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a local reference to the overridden Integer's Java object, or zero when the
			// override returns null.
			return JNIEnv.ToLocalJniHandle (__this.VideoSkipAfterDurationInSeconds);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Lang.Integer VideoSkipAfterDurationInSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getVideoSkipAfterDurationInSeconds' and count(parameter)=0]"
			[Register ("getVideoSkipAfterDurationInSeconds", "()Ljava/lang/Integer;", "GetGetVideoSkipAfterDurationInSecondsHandler")]
			get {
				const string __id = "getVideoSkipAfterDurationInSeconds.()Ljava/lang/Integer;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The result is a boxed Java Integer, so a missing value comes back as null,
					// not zero. Check it before reading its value.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		/// <summary>
		/// The field name includes the JNI parameter type, so each overload of a Java method gets
		/// its own cached delegate.
		/// </summary>
		static Delegate cb_getPricePoints_Lcom_amazon_device_ads_DTBAdSize_;
#pragma warning disable 0169
		static Delegate GetGetPricePoints_Lcom_amazon_device_ads_DTBAdSize_Handler ()
		{
			if (cb_getPricePoints_Lcom_amazon_device_ads_DTBAdSize_ == null)
				cb_getPricePoints_Lcom_amazon_device_ads_DTBAdSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetPricePoints_Lcom_amazon_device_ads_DTBAdSize_);
			return cb_getPricePoints_Lcom_amazon_device_ads_DTBAdSize_;
		}

		/// <summary>
		/// Both references come from Java. The this object and the DTBAdSize argument are wrapped
		/// with DoNotTransfer, then the override's string is turned back into a Java string for the
		/// caller.
		/// </summary>
		static IntPtr n_GetPricePoints_Lcom_amazon_device_ads_DTBAdSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_adSize)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amazon.Device.Ads.DTBAdSize adSize = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (native_adSize, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetPricePoints (adSize));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getPricePoints' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBAdSize']]"
		[Register ("getPricePoints", "(Lcom/amazon/device/ads/DTBAdSize;)Ljava/lang/String;", "GetGetPricePoints_Lcom_amazon_device_ads_DTBAdSize_Handler")]
		public virtual unsafe string GetPricePoints (global::Com.Amazon.Device.Ads.DTBAdSize adSize)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null adSize becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (adSize == null ? IntPtr.Zero : ((global::Java.Lang.Object) adSize).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPricePoints.(Lcom/amazon/device/ads/DTBAdSize;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps adSize reachable until the Java call has returned, so its Java reference
				// stays valid while getPricePoints runs.
				global::System.GC.KeepAlive (adSize);
			}
		}


		/// <summary>
		/// Cached delegate for the (Z) overload, kept separate from the parameterless
		/// getRenderingBundle handler.
		/// </summary>
		static Delegate cb_getRenderingBundle_Z;
#pragma warning disable 0169
		static Delegate GetGetRenderingBundle_ZHandler ()
		{
			if (cb_getRenderingBundle_Z == null)
				cb_getRenderingBundle_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_GetRenderingBundle_Z);
			return cb_getRenderingBundle_Z;
		}

		static IntPtr n_GetRenderingBundle_Z (IntPtr jnienv, IntPtr native__this, bool isSmartBanner)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the flag to the managed overload and returns its Bundle as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.GetRenderingBundle (isSmartBanner));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getRenderingBundle' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getRenderingBundle", "(Z)Landroid/os/Bundle;", "GetGetRenderingBundle_ZHandler")]
		public virtual unsafe global::Android.OS.Bundle GetRenderingBundle (bool isSmartBanner)
		{
			// Only a bool is passed, so there is no local reference to free and no try/finally is
			// used.
			const string __id = "getRenderingBundle.(Z)Landroid/os/Bundle;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isSmartBanner);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}


		static Delegate cb_getRenderingBundle_ZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetRenderingBundle_ZLjava_lang_String_Handler ()
		{
			if (cb_getRenderingBundle_ZLjava_lang_String_ == null)
				cb_getRenderingBundle_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_L) n_GetRenderingBundle_ZLjava_lang_String_);
			return cb_getRenderingBundle_ZLjava_lang_String_;
		}

		static IntPtr n_GetRenderingBundle_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isSmartBanner, IntPtr native_fetchManagerLabel)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The label arrives as a Java string reference owned by the caller. GetString copies
			// it without deleting the reference.
			string fetchManagerLabel = JNIEnv.GetString (native_fetchManagerLabel, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetRenderingBundle (isSmartBanner, fetchManagerLabel));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getRenderingBundle' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRenderingBundle", "(ZLjava/lang/String;)Landroid/os/Bundle;", "GetGetRenderingBundle_ZLjava_lang_String_Handler")]
		public virtual unsafe global::Android.OS.Bundle GetRenderingBundle (bool isSmartBanner, string fetchManagerLabel)
		{
			const string __id = "getRenderingBundle.(ZLjava/lang/String;)Landroid/os/Bundle;";
			// The label is converted before the try block, so the finally block frees only a
			// reference that was actually created.
			IntPtr native_fetchManagerLabel = JNIEnv.NewString (fetchManagerLabel);
			try {
				// Two argument slots in Java parameter order: the smart-banner flag first, then
				// the label.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (isSmartBanner);
				__args [1] = new JniArgumentValue (native_fetchManagerLabel);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary label string whether the Java call returns or throws. The
				// Bundle wrapper was already built from its own local reference.
				JNIEnv.DeleteLocalRef (native_fetchManagerLabel);
			}
		}


		static Delegate cb_getRenderingBundle_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetRenderingBundle_Ljava_lang_String_Handler ()
		{
			if (cb_getRenderingBundle_Ljava_lang_String_ == null)
				cb_getRenderingBundle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetRenderingBundle_Ljava_lang_String_);
			return cb_getRenderingBundle_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for the label-only overload. It has the same shape as the pricing callback:
		/// this, one object argument, and an object result.
		/// </summary>
		static IntPtr n_GetRenderingBundle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fetchManagerLabel)
		{
			global::Com.Amazon.Device.Ads.DTBAdResponse __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string fetchManagerLabel = JNIEnv.GetString (native_fetchManagerLabel, JniHandleOwnership.DoNotTransfer);
			// Passes the copied label to the managed overload and returns its Bundle as a local
			// reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.GetRenderingBundle (fetchManagerLabel));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdResponse']/method[@name='getRenderingBundle' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getRenderingBundle", "(Ljava/lang/String;)Landroid/os/Bundle;", "GetGetRenderingBundle_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.OS.Bundle GetRenderingBundle (string fetchManagerLabel)
		{
			const string __id = "getRenderingBundle.(Ljava/lang/String;)Landroid/os/Bundle;";
			// Uses the same conversion and cleanup as the two-argument overload, with the label as
			// the only argument.
			IntPtr native_fetchManagerLabel = JNIEnv.NewString (fetchManagerLabel);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_fetchManagerLabel);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_fetchManagerLabel);
			}
		}

	}
}
