/*
 * Exposes three Java types of an ads SDK to .NET through JNI: two Java enums and one ordinary
 * class. The enum wrappers read their constants from Java static fields and forward valueOf and
 * values to the Java enum. The DTBAdNetworkInfo wrapper works in two directions. Its virtual
 * members call into Java, and its n_ callbacks let Java call managed overrides. Each class keeps
 * one static _members table that all of its lookups go through, keyed by "name.signature" strings
 * that must match the Java side exactly.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Amazon.Device.Ads
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']"
	[global::Android.Runtime.Register ("com/amazon/device/ads/AdType", DoNotGenerateAcw = true)]
	public sealed class AdType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']/field[@name='DISPLAY']"
		[Register ("DISPLAY")]
		public static global::Com.Amazon.Device.Ads.AdType Display {
			get {
				// Each get reads the Java static field again rather than caching a managed value.
				// TransferLocalRef hands the returned local reference to GetObject, so this code
				// never deletes it.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdType> (_members.StaticFields.GetObjectValue ("DISPLAY.Lcom/amazon/device/ads/AdType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']/field[@name='INTERSTITIAL']"
		[Register ("INTERSTITIAL")]
		public static global::Com.Amazon.Device.Ads.AdType Interstitial {
			get {
				// Same pattern as Display; only the "name.descriptor" key differs. A key that does
				// not match a real Java field makes the lookup fail at run time rather than at
				// build time.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdType> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/amazon/device/ads/AdType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']/field[@name='VIDEO']"
		[Register ("VIDEO")]
		public static global::Com.Amazon.Device.Ads.AdType Video {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdType> (_members.StaticFields.GetObjectValue ("VIDEO.Lcom/amazon/device/ads/AdType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Gives internal callers the same JNI class handle that ThresholdClass returns.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Routes the base class's JNI calls through this type's own cached member table.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Java.Lang.Object compares an instance against ThresholdClass and ThresholdType to
			// tell whether its runtime type is exactly this binding or a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes ownership of
		/// it. GetObject goes through this path when it materialises a constant.
		/// </summary>
		internal AdType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/AdType;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.AdType ValueOf (string p0)
		{
			// The Java string for p0 is a local reference owned here, and the finally block frees
			// it whether the call returns or throws. A name that matches no constant makes Java's
			// valueOf throw, and that throw surfaces here as an exception.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-slot argument array on the stack is enough, because the JNI call finishes
				// before this frame returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/AdType;", __args);
				// Ownership of the returned local reference passes to the wrapper, so no
				// DeleteLocalRef is needed for it.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/amazon/device/ads/AdType;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.AdType[] Values ()
		{
			// GetArray builds a managed array from the Java array that values() returns and takes
			// ownership of that array's local reference. Null arguments are passed because the
			// Java method takes no parameters.
			return (global::Com.Amazon.Device.Ads.AdType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/amazon/device/ads/AdType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.AdType));
		}

		/// <summary>
		/// Shared by every member of AdType. It resolves the Java class from this JNI name and
		/// caches field and method lookups by their key strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdType", typeof (AdType));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']"
	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBAdNetwork", DoNotGenerateAcw = true)]
	public sealed class DTBAdNetwork : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='ADMOB']"
		[Register ("ADMOB")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork Admob {
			get {
				// Follows the same static-field pattern as AdType. Each constant is a distinct
				// Java field, so adding one means adding a property with a matching key.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("ADMOB.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='AD_GENERATION']"
		[Register ("AD_GENERATION")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork AdGeneration {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("AD_GENERATION.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='GOOGLE_AD_MANAGER']"
		[Register ("GOOGLE_AD_MANAGER")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork GoogleAdManager {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("GOOGLE_AD_MANAGER.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='IRON_SOURCE']"
		[Register ("IRON_SOURCE")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork IronSource {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("IRON_SOURCE.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='MAX']"
		[Register ("MAX")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork Max {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("MAX.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='NIMBUS']"
		[Register ("NIMBUS")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork Nimbus {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("NIMBUS.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/field[@name='OTHER']"
		[Register ("OTHER")]
		public static global::Com.Amazon.Device.Ads.DTBAdNetwork Other {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (_members.StaticFields.GetObjectValue ("OTHER.Lcom/amazon/device/ads/DTBAdNetwork;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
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
		/// Called by GetObject when it wraps a Java DTBAdNetwork reference; no public constructor
		/// exists because Java enum instances cannot be created from outside.
		/// </summary>
		internal DTBAdNetwork (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		private unsafe bool IsMediation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/method[@name='isMediation' and count(parameter)=0]"
			[Register ("isMediation", "()Z", "")]
			get {
				// Calls the Java isMediation method on this instance and returns its boolean
				// result directly. No arguments are passed.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isMediation.()Z", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/DTBAdNetwork;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.DTBAdNetwork ValueOf (string p0)
		{
			// Same shape as AdType.ValueOf: the argument string is freed in finally, and an
			// unknown name throws from Java.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/DTBAdNetwork;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetwork> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetwork']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/amazon/device/ads/DTBAdNetwork;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.DTBAdNetwork[] Values ()
		{
			// Returns a managed array built from the Java array; the key must use this enum's own
			// array descriptor.
			return (global::Com.Amazon.Device.Ads.DTBAdNetwork[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/amazon/device/ads/DTBAdNetwork;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.DTBAdNetwork));
		}

		/// <summary>
		/// This member table is separate from AdType's, so lookups cached for one enum never serve
		/// the other.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdNetwork", typeof (DTBAdNetwork));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetworkInfo']"
	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBAdNetworkInfo", DoNotGenerateAcw = true)]
	public class DTBAdNetworkInfo : global::Java.Lang.Object {
		internal static IntPtr class_ref {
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
		/// Used when wrapping an existing Java object and by managed subclasses; it performs no
		/// Java construction itself.
		/// </summary>
		protected DTBAdNetworkInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate given to the runtime, so it is created at most once per process once
		/// the handler is first needed.
		/// </summary>
		static Delegate? cb_getAdNetworkName;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AdNetworkName names this method. The runtime calls it when it
		/// binds the Java method to a managed subclass that overrides the property.
		/// </summary>
		static Delegate GetGetAdNetworkNameHandler ()
		{
			if (cb_getAdNetworkName is null)
				cb_getAdNetworkName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdNetworkName);
			return cb_getAdNetworkName;
		}

		static IntPtr n_GetAdNetworkName (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls into managed code here. The peer is looked up with DoNotTransfer because
			// the Java caller still owns native__this.
			global::Com.Amazon.Device.Ads.DTBAdNetworkInfo? __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetworkInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reading the virtual property lets a managed override supply the value. NewString
			// turns the result into a new local reference that is returned to Java, and a null
			// result becomes a Java null.
			return JNIEnv.NewString (__this.AdNetworkName);
		}
#pragma warning restore 0169

		public virtual unsafe string? AdNetworkName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetworkInfo']/method[@name='getAdNetworkName' and count(parameter)=0]"
			[Register ("getAdNetworkName", "()Ljava/lang/String;", "GetGetAdNetworkNameHandler")]
			get {
				const string __id = "getAdNetworkName.()Ljava/lang/String;";
				// InvokeVirtualObjectMethod uses the threshold to pick between a virtual and a
				// non-virtual call. That way, an override calling base reaches the Java
				// implementation instead of recursing into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java string to a managed string and takes ownership of its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getAdNetworkProperties_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate named in GetAdNetworkProperties' Register attribute, for
		/// subclasses that override that method.
		/// </summary>
		static Delegate GetGetAdNetworkProperties_Ljava_lang_String_Handler ()
		{
			if (cb_getAdNetworkProperties_Ljava_lang_String_ is null)
				cb_getAdNetworkProperties_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetAdNetworkProperties_Ljava_lang_String_);
			return cb_getAdNetworkProperties_Ljava_lang_String_;
		}

		static IntPtr n_GetAdNetworkProperties_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_adNetworkPropeties)
		{
			global::Com.Amazon.Device.Ads.DTBAdNetworkInfo? __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetworkInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument reference belongs to the Java caller, so it is read without taking
			// ownership.
			string? adNetworkPropeties = JNIEnv.GetString (native_adNetworkPropeties, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual managed method, so an override runs, then hands a new Java string
			// back to the caller.
			return JNIEnv.NewString (__this.GetAdNetworkProperties (adNetworkPropeties));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetworkInfo']/method[@name='getAdNetworkProperties' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAdNetworkProperties", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetAdNetworkProperties_Ljava_lang_String_Handler")]
		public virtual unsafe string? GetAdNetworkProperties (string? adNetworkPropeties)
		{
			const string __id = "getAdNetworkProperties.(Ljava/lang/String;)Ljava/lang/String;";
			// A null argument yields a zero handle, which Java receives as null.
			IntPtr native_adNetworkPropeties = JNIEnv.NewString (adNetworkPropeties);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_adNetworkPropeties);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// A null Java result comes back as a null managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_adNetworkPropeties);
			}
		}

		static Delegate? cb_setAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Same lazy caching as the other handlers, keyed to setAdNetworkProperties'
			// descriptor.
			if (cb_setAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_setAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_);
			return cb_setAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_SetAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_adNetworkProperties, IntPtr native_adNetworkValue)
		{
			global::Com.Amazon.Device.Ads.DTBAdNetworkInfo? __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetworkInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? adNetworkProperties = JNIEnv.GetString (native_adNetworkProperties, JniHandleOwnership.DoNotTransfer)!;
			string? adNetworkValue = JNIEnv.GetString (native_adNetworkValue, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the returned wrapper's object,
			// or zero when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.SetAdNetworkProperties (adNetworkProperties, adNetworkValue));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetworkInfo']/method[@name='setAdNetworkProperties' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setAdNetworkProperties", "(Ljava/lang/String;Ljava/lang/String;)Lcom/amazon/device/ads/DTBAdNetworkInfo;", "GetSetAdNetworkProperties_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdNetworkInfo? SetAdNetworkProperties (string? adNetworkProperties, string? adNetworkValue)
		{
			const string __id = "setAdNetworkProperties.(Ljava/lang/String;Ljava/lang/String;)Lcom/amazon/device/ads/DTBAdNetworkInfo;";
			// Both Java strings are created before the try, and both are deleted in finally
			// whether the call returns or throws.
			IntPtr native_adNetworkProperties = JNIEnv.NewString (adNetworkProperties);
			IntPtr native_adNetworkValue = JNIEnv.NewString (adNetworkValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_adNetworkProperties);
				__args [1] = new JniArgumentValue (native_adNetworkValue);
				// Uses the same threshold-driven choice of virtual or non-virtual call as the
				// other members, passing the two string arguments in declared order.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps whatever DTBAdNetworkInfo the Java method returns, taking ownership of its
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdNetworkInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_adNetworkProperties);
				JNIEnv.DeleteLocalRef (native_adNetworkValue);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='DTBAdNetworkInfo']/constructor[@name='DTBAdNetworkInfo' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBAdNetwork']]"
		[Register (".ctor", "(Lcom/amazon/device/ads/DTBAdNetwork;)V", "")]
		public unsafe DTBAdNetworkInfo (global::Com.Amazon.Device.Ads.DTBAdNetwork? dtbAdNetwork0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java object already exists for this peer, and creating
			// a second one would leave the first unattached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null network is passed to the Java constructor as a Java null.
				__args [0] = new JniArgumentValue (dtbAdNetwork0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) dtbAdNetwork0).Handle);
				// GetType() lets a managed subclass create an instance of its own Java class
				// instead of the base class. The handle is set between Start and Finish so this
				// peer is attached before the Java constructor body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amazon/device/ads/DTBAdNetwork;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amazon/device/ads/DTBAdNetwork;)V", this, __args);
			} finally {
				// Keeps the argument wrapper reachable until the JNI calls finish, so its handle
				// stays valid while Java reads it.
				GC.KeepAlive (dtbAdNetwork0);
			}
		}

		/// <summary>
		/// Member table for DTBAdNetworkInfo. The InvokeVirtual calls above and the subclass
		/// handlers both use its key strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdNetworkInfo", typeof (DTBAdNetworkInfo));
	}
}
