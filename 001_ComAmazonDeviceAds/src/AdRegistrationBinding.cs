/*
 * Exposes a Java ad-registration class and its nested SlotGroup, CMPFlavor and ConsentStatus types
 * to .NET through JNI. Each member packs its arguments into a stack-allocated JniArgumentValue
 * buffer, finds the Java member through the class's shared _members table using a "name.signature"
 * key, invokes it, and turns the returned local reference into a managed string, wrapper or
 * collection. Local references created for arguments are deleted in finally blocks, and managed
 * wrappers passed in are kept reachable with GC.KeepAlive until Java returns. SlotGroup also
 * routes Java calls back into managed overrides through lazily cached native callback delegates.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']"
	[global::Android.Runtime.Register ("com/amazon/device/ads/AdRegistration", DoNotGenerateAcw=true)]
	public class AdRegistration : global::Java.Lang.Object
	{
		/// <summary>
		/// Per-class cache of the Java class reference and resolved member IDs. Every static call
		/// in AdRegistration looks its member up here by a "name.signature" key, so each key string
		/// must match the Java member's name and JNI signature exactly, or the lookup fails when
		/// that member is first called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdRegistration", typeof (AdRegistration));

		/// <summary>
		/// Raw JNI handle of the Java class, borrowed from the reference that _members holds.
		/// Reading it creates no new reference, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the same _members instance, so runtime lookups for this
		/// type resolve against the same cached class reference as the static calls below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type this binding
		/// stands for. The runtime compares an object's actual type against them when it dispatches
		/// calls on the object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java AdRegistration reference, with transfer stating whether the
		/// wrapper takes ownership of the handle. The runtime uses this path when Java hands back
		/// an instance, such as the result of GetInstance.
		/// </summary>
		protected AdRegistration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getAdMobCacheData' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Amazon.Device.Ads.DTBCacheData?>? AdMobCacheData {
			[Register ("getAdMobCacheData", "()Ljava/util/Map;", "")]
			get {
				// Calls the static Java getter with a null argument buffer and wraps the returned
				// map. TransferLocalRef gives the wrapper ownership of the local reference, so no
				// DeleteLocalRef is needed here. The nullable result type allows for a Java null.
				return global::Android.Runtime.JavaDictionary<string, global::Com.Amazon.Device.Ads.DTBCacheData?>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod ("getAdMobCacheData.()Ljava/util/Map;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getAdProviders' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.ICollection<global::Com.Amazon.Device.Ads.IAdProvider?>? AdProviders {
			// The Register attribute binds this getter to the Java getAdProviders method, whose
			// ()Ljava/util/Set; signature the key below repeats.
			[Register ("getAdProviders", "()Ljava/util/Set;", "")]
			get {
				// A java.util.Set result is surfaced as ICollection<IAdProvider?>. Each read makes
				// a fresh JNI call, so the managed side caches nothing between reads.
				return global::Android.Runtime.JavaSet<global::Com.Amazon.Device.Ads.IAdProvider?>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod ("getAdProviders.()Ljava/util/Set;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getAppKey' and count(parameter)=0]"
		public static unsafe string? AppKey {
			[Register ("getAppKey", "()Ljava/lang/String;", "")]
			get {
				// JNIEnv.GetString converts the returned java.lang.String into a .NET string. With
				// TransferLocalRef it also releases the local reference, so the getter leaves no
				// JNI reference behind.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getAppKey.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setAppKey", "(Ljava/lang/String;)V", "")]
			set {
				// The setter builds a local Java string for value before entering try. If
				// NewString throws, there is nothing to delete. Once it succeeds, the finally
				// block releases the reference whether or not the Java call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// One-slot argument buffer on the stack. It lives only for the duration of
					// this accessor, so the pointer must not be stored anywhere.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// The key "setAppKey.(Ljava/lang/String;)V" selects the static void setter
					// that takes one String. The value travels as the local reference created
					// above.
					_members.StaticMethods.InvokeVoidMethod ("setAppKey.(Ljava/lang/String;)V", __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getContext' and count(parameter)=0]"
		public static unsafe global::Android.Content.Context? Context {
			[Register ("getContext", "()Landroid/content/Context;", "")]
			get {
				// Wraps the returned reference as a managed Context and takes ownership of the
				// local reference. There is no caching, so every read crosses into Java again.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.StaticMethods.InvokeObjectMethod ("getContext.()Landroid/content/Context;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setContext", "(Landroid/content/Context;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Context is sent as a zero handle, which Java receives as null.
					// Otherwise the wrapper's own handle is passed directly, so no new local
					// reference is created and the finally block only has to keep value alive.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.StaticMethods.InvokeVoidMethod ("setContext.(Landroid/content/Context;)V", __args);
				} finally {
					// Keeps the managed wrapper reachable until the Java call has returned.
					// Without it, the wrapper could be collected and its handle released while
					// Java is still using the object.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getCurrentActivity' and count(parameter)=0]"
		public static unsafe global::Android.App.Activity? CurrentActivity {
			[Register ("getCurrentActivity", "()Landroid/app/Activity;", "")]
			get {
				// CurrentActivity has only a getter. Each read asks Java for the current value and
				// wraps it as an Activity.
				return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (_members.StaticMethods.InvokeObjectMethod ("getCurrentActivity.()Landroid/app/Activity;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getCustomDictionary' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.IDictionary<string, string?>? CustomDictionary {
			[Register ("getCustomDictionary", "()Ljava/util/Map;", "")]
			get {
				// Keys are non-nullable strings while values may be null, as the declared
				// IDictionary<string, string?> states. The result wraps the local reference
				// returned by Java.
				return global::Android.Runtime.JavaDictionary<string, string?>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod ("getCustomDictionary.()Ljava/util/Map;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getEventDistributer' and count(parameter)=0]"
		public static unsafe global::Com.Amazon.Device.Ads.EventDistributor? EventDistributer {
			[Register ("getEventDistributer", "()Lcom/amazon/device/ads/EventDistributor;", "")]
			get {
				// The Java method name keeps the spelling getEventDistributer while its return
				// type is EventDistributor. Both spellings must stay exactly as written in the key
				// string, or the method lookup fails.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.EventDistributor> (_members.StaticMethods.InvokeObjectMethod ("getEventDistributer.()Lcom/amazon/device/ads/EventDistributor;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='isConsentStatusUnknown' and count(parameter)=0]"
		public static unsafe bool IsConsentStatusUnknown {
			[Register ("isConsentStatusUnknown", "()Z", "")]
			get {
				// Boolean getters need no wrapping. InvokeBooleanMethod returns the Java boolean
				// directly and creates no local references, so there is no try/finally.
				return _members.StaticMethods.InvokeBooleanMethod ("isConsentStatusUnknown.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='isInitialized' and count(parameter)=0]"
		public static unsafe bool IsInitialized {
			[Register ("isInitialized", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isInitialized.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='isLocationEnabled' and count(parameter)=0]"
		public static unsafe bool IsLocationEnabled {
			[Register ("isLocationEnabled", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isLocationEnabled.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='isTestMode' and count(parameter)=0]"
		public static unsafe bool IsTestMode {
			[Register ("isTestMode", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isTestMode.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getMRAIDPolicy' and count(parameter)=0]"
		public static unsafe global::Com.Amazon.Device.Ads.MRAIDPolicy? MRAIDPolicy {
			[Register ("getMRAIDPolicy", "()Lcom/amazon/device/ads/MRAIDPolicy;", "")]
			get {
				// Wraps the Java MRAIDPolicy object returned by the static getter, owning its
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (_members.StaticMethods.InvokeObjectMethod ("getMRAIDPolicy.()Lcom/amazon/device/ads/MRAIDPolicy;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMRAIDPolicy", "(Lcom/amazon/device/ads/MRAIDPolicy;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same null-to-zero-handle pattern as the Context setter. The policy wrapper's
					// handle is borrowed for the call and kept alive in finally.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.StaticMethods.InvokeVoidMethod ("setMRAIDPolicy.(Lcom/amazon/device/ads/MRAIDPolicy;)V", __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getProprietaryProviderKeys' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.IList<string?>? ProprietaryProviderKeys {
			[Register ("getProprietaryProviderKeys", "()Ljava/util/List;", "")]
			get {
				// A java.util.List result is wrapped as IList<string?>, so its elements may be
				// null while the list itself may also be null.
				return global::Android.Runtime.JavaList<string?>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod ("getProprietaryProviderKeys.()Ljava/util/List;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getVersion' and count(parameter)=0]"
		public static unsafe string? Version {
			[Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				// Version is read-only here. The string is converted and its local reference
				// released in one step by GetString.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='addAdMobCache' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.amazon.device.ads.DTBCacheData']]"
		[Register ("addAdMobCache", "(Ljava/lang/String;Lcom/amazon/device/ads/DTBCacheData;)V", "")]
		public static unsafe void AddAdMobCache (string key, global::Com.Amazon.Device.Ads.DTBCacheData cacheData)
		{
			// Two arguments: a new local string for key and a borrowed handle for cacheData. The
			// finally block deletes only what this method created, native_key, and keeps cacheData
			// alive because its handle belongs to the wrapper.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// cacheData is declared non-nullable, yet a null still passes through this check
				// as a zero handle, so Java receives null rather than .NET throwing before the
				// call.
				__args [1] = new JniArgumentValue ((cacheData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cacheData).Handle);
				_members.StaticMethods.InvokeVoidMethod ("addAdMobCache.(Ljava/lang/String;Lcom/amazon/device/ads/DTBCacheData;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (cacheData);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='addCustomAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addCustomAttribute", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void AddCustomAttribute (string key, string? value)
		{
			// Both key and value become local Java strings before the try. value may be null as
			// declared, and both references are deleted after the call in the order they were
			// made.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				_members.StaticMethods.InvokeVoidMethod ("addCustomAttribute.(Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='addProvider' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.AdProvider']]"
		[Register ("addProvider", "(Lcom/amazon/device/ads/AdProvider;)V", "")]
		public static unsafe void AddProvider (global::Com.Amazon.Device.Ads.IAdProvider? provider)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object is how an interface-typed argument yields a handle.
				// An IAdProvider implementation that does not derive from Java.Lang.Object makes
				// this cast throw InvalidCastException before any Java call is made.
				__args [0] = new JniArgumentValue ((provider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) provider).Handle);
				_members.StaticMethods.InvokeVoidMethod ("addProvider.(Lcom/amazon/device/ads/AdProvider;)V", __args);
			} finally {
				GC.KeepAlive (provider);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='addSlotGroup' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.AdRegistration.SlotGroup']]"
		[Register ("addSlotGroup", "(Lcom/amazon/device/ads/AdRegistration$SlotGroup;)V", "")]
		public static unsafe void AddSlotGroup (global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup? group)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// SlotGroup is a class deriving from Java.Lang.Object, so its Handle is read
				// directly without a cast. A null group becomes a Java null.
				__args [0] = new JniArgumentValue ((group == null) ? IntPtr.Zero : group.Handle);
				_members.StaticMethods.InvokeVoidMethod ("addSlotGroup.(Lcom/amazon/device/ads/AdRegistration$SlotGroup;)V", __args);
			} finally {
				GC.KeepAlive (group);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='enableLogging' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableLogging", "(Z)V", "")]
		public static unsafe void EnableLogging (bool enable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only a primitive is sent, so there is nothing to release or keep alive and no
			// try/finally. The bool is marshalled as a JNI boolean to match the (Z)V signature.
			__args [0] = new JniArgumentValue (enable);
			_members.StaticMethods.InvokeVoidMethod ("enableLogging.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='enableLogging' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.amazon.device.ads.DTBLogLevel']]"
		[Register ("enableLogging", "(ZLcom/amazon/device/ads/DTBLogLevel;)V", "")]
		public static unsafe void EnableLogging (bool enable, global::Com.Amazon.Device.Ads.DTBLogLevel logLevel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (enable);
				// This overload differs from the one above only by its JNI signature key,
				// (ZLcom/amazon/device/ads/DTBLogLevel;)V. That key string is what selects the
				// two-argument Java method.
				__args [1] = new JniArgumentValue ((logLevel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logLevel).Handle);
				_members.StaticMethods.InvokeVoidMethod ("enableLogging.(ZLcom/amazon/device/ads/DTBLogLevel;)V", __args);
			} finally {
				GC.KeepAlive (logLevel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='enableTesting' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableTesting", "(Z)V", "")]
		public static unsafe void EnableTesting (bool enable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enable);
			// Primitive-only call with the same shape as the one-argument EnableLogging, sending
			// the flag under its own (Z)V key.
			_members.StaticMethods.InvokeVoidMethod ("enableTesting.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getAdMobCache' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAdMobCache", "(Ljava/lang/String;)Lcom/amazon/device/ads/DTBCacheData;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.DTBCacheData? GetAdMobCache (string key)
		{
			// Looks up an entry by key. The key is marshalled as a local string, the Java result
			// is wrapped, and the key reference is deleted in finally even when the lookup throws.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getAdMobCache.(Ljava/lang/String;)Lcom/amazon/device/ads/DTBCacheData;", __args);
				// Returns from inside try, but the finally block still runs after the wrapper is
				// built. native_key stays valid for the whole Java call and is released before the
				// caller sees the result.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBCacheData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getInstance' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("getInstance", "(Ljava/lang/String;Landroid/content/Context;)Lcom/amazon/device/ads/AdRegistration;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.AdRegistration? GetInstance (string appKey, global::Android.Content.Context? context)
		{
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_appKey);
				// appKey is required by the signature while context may be null. A null context
				// reaches Java as a null reference, and a non-null one lends its handle for the
				// call.
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.(Ljava/lang/String;Landroid/content/Context;)Lcom/amazon/device/ads/AdRegistration;", __args);
				// The returned Java instance is wrapped as an AdRegistration peer. Its methods are
				// all static, so the instance mainly serves as a handle to the Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_appKey);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='getSlotGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSlotGroup", "(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$SlotGroup;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup? GetSlotGroup (string name)
		{
			// Marshals name as a local string and returns the Java object registered under it as a
			// SlotGroup wrapper. Calls on that wrapper then go through SlotGroup's instance
			// methods.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getSlotGroup.(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$SlotGroup;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='removeAdMobCache' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeAdMobCache", "(Ljava/lang/String;)V", "")]
		public static unsafe void RemoveAdMobCache (string key)
		{
			// Removal mirrors AddAdMobCache: only the key is sent, and its local string is
			// released in finally whatever the outcome.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.StaticMethods.InvokeVoidMethod ("removeAdMobCache.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='removeCustomAttribute' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeCustomAttribute", "(Ljava/lang/String;)V", "")]
		public static unsafe void RemoveCustomAttribute (string key)
		{
			// Same shape as RemoveAdMobCache, but aimed at the Java removeCustomAttribute method.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.StaticMethods.InvokeVoidMethod ("removeCustomAttribute.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='resetNonIAB' and count(parameter)=0]"
		[Register ("resetNonIAB", "()V", "")]
		public static unsafe void ResetNonIAB ()
		{
			// No arguments, so a null argument pointer is passed and nothing needs cleanup
			// afterwards.
			_members.StaticMethods.InvokeVoidMethod ("resetNonIAB.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setAdNetworkInfo' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBAdNetworkInfo']]"
		[Register ("setAdNetworkInfo", "(Lcom/amazon/device/ads/DTBAdNetworkInfo;)V", "")]
		public static unsafe void SetAdNetworkInfo (global::Com.Amazon.Device.Ads.DTBAdNetworkInfo networkInfo)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// DTBAdNetworkInfo is a class binding, so its Handle is read without casting. A
				// null networkInfo becomes a Java null.
				__args [0] = new JniArgumentValue ((networkInfo == null) ? IntPtr.Zero : networkInfo.Handle);
				_members.StaticMethods.InvokeVoidMethod ("setAdNetworkInfo.(Lcom/amazon/device/ads/DTBAdNetworkInfo;)V", __args);
			} finally {
				GC.KeepAlive (networkInfo);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setCMPFlavor' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.AdRegistration.CMPFlavor']]"
		[Register ("setCMPFlavor", "(Lcom/amazon/device/ads/AdRegistration$CMPFlavor;)V", "")]
		public static unsafe void SetCMPFlavor (global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor flavor)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// CMPFlavor values are Java enum constants. Pass one of the CMPFlavor static
				// properties, or a result of CMPFlavor.ValueOf, so the handle refers to a real
				// Java constant.
				__args [0] = new JniArgumentValue ((flavor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) flavor).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setCMPFlavor.(Lcom/amazon/device/ads/AdRegistration$CMPFlavor;)V", __args);
			} finally {
				GC.KeepAlive (flavor);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setConsentStatus' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.AdRegistration.ConsentStatus']]"
		[Register ("setConsentStatus", "(Lcom/amazon/device/ads/AdRegistration$ConsentStatus;)V", "")]
		public static unsafe void SetConsentStatus (global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus status)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				// Same as SetCMPFlavor, but the argument is one of the ConsentStatus constants
				// defined further down.
				_members.StaticMethods.InvokeVoidMethod ("setConsentStatus.(Lcom/amazon/device/ads/AdRegistration$ConsentStatus;)V", __args);
			} finally {
				GC.KeepAlive (status);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setMRAIDSupportedVersions' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("setMRAIDSupportedVersions", "([Ljava/lang/String;)V", "")]
		public static unsafe void SetMRAIDSupportedVersions (string[]? versions)
		{
			// NewArray builds a local Java String[] holding the same elements as versions. The
			// finally block releases that array only when versions is non-null.
			IntPtr native_versions = JNIEnv.NewArray (versions);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_versions);
				_members.StaticMethods.InvokeVoidMethod ("setMRAIDSupportedVersions.([Ljava/lang/String;)V", __args);
			} finally {
				// The null check guards both steps below. With no managed array there is nothing
				// to copy into, and the cleanup is skipped.
				if (versions != null) {
					// Copies the Java array's contents back into versions before the local
					// reference is deleted, so any element Java replaced during the call appears
					// in the caller's array. For example, if Java overwrote element 0 of a
					// two-element array, versions[0] holds the new string after return.
					JNIEnv.CopyArray (native_versions, versions);
					JNIEnv.DeleteLocalRef (native_versions);
				}
				// Keeps the managed array reachable through the whole call, including the
				// copy-back above.
				GC.KeepAlive (versions);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setServerlessMarkers' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("setServerlessMarkers", "([Ljava/lang/String;)V", "")]
		public static unsafe void SetServerlessMarkers (string[]? markers)
		{
			// Same array round trip as SetMRAIDSupportedVersions: build a local String[], call
			// Java, copy the contents back into markers, then delete the reference.
			IntPtr native_markers = JNIEnv.NewArray (markers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_markers);
				_members.StaticMethods.InvokeVoidMethod ("setServerlessMarkers.([Ljava/lang/String;)V", __args);
			} finally {
				if (markers != null) {
					JNIEnv.CopyArray (native_markers, markers);
					JNIEnv.DeleteLocalRef (native_markers);
				}
				GC.KeepAlive (markers);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='setVendorList' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;? extends java.lang.Number&gt;']]"
		[Register ("setVendorList", "(Ljava/util/List;)V", "")]
		public static unsafe void SetVendorList (global::System.Collections.Generic.IList<global::Java.Lang.Integer?>? vendors)
		{
			// ToLocalJniHandle builds a Java list reference from the managed IList of Integer
			// wrappers. The JNI signature only says Ljava/util/List;, so element types are not
			// checked at the JNI boundary.
			IntPtr native_vendors = global::Android.Runtime.JavaList<global::Java.Lang.Integer?>.ToLocalJniHandle (vendors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_vendors);
				_members.StaticMethods.InvokeVoidMethod ("setVendorList.(Ljava/util/List;)V", __args);
			} finally {
				// The list reference is released on every path, and vendors stays reachable until
				// that release has happened.
				JNIEnv.DeleteLocalRef (native_vendors);
				GC.KeepAlive (vendors);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration']/method[@name='useGeoLocation' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("useGeoLocation", "(Z)V", "")]
		public static unsafe void UseGeoLocation (bool enable)
		{
			// Primitive-only call like EnableTesting, sending the boolean under this method's (Z)V
			// key.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enable);
			_members.StaticMethods.InvokeVoidMethod ("useGeoLocation.(Z)V", __args);
		}


		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']"
		[global::Android.Runtime.Register ("com/amazon/device/ads/AdRegistration$SlotGroup", DoNotGenerateAcw=true)]
		public class SlotGroup : global::Java.Lang.Object
		{
			/// <summary>
			/// SlotGroup has its own _members table, keyed on the nested Java class name with the $
			/// separator. Its constructor and instance calls resolve against this table, not the
			/// outer class's one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdRegistration$SlotGroup", typeof (SlotGroup));

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The virtual Invoke calls below use this pair. When the instance's managed type is
			/// exactly SlotGroup, Java is called virtually. For a managed subclass, the Java
			/// implementation is reached non-virtually, so an override that calls base does not
			/// loop back into itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java SlotGroup. This is also the path by which a Java-held
			/// instance gets its managed peer, so subclasses that Java may hand back need a
			/// matching constructor.
			/// </summary>
			protected SlotGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/constructor[@name='AdRegistration.SlotGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe SlotGroup (string? name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call passes a zero handle, so normally no Java object exists yet. If
				// Handle is already set here, the object is being activated from the Java side
				// with its Java instance already in place, and creating a second one must be
				// skipped.
				if (Handle != IntPtr.Zero)
					return;

				// name may be null. The local Java string is released in finally, after both
				// construction steps have finished or failed.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// StartCreateInstance allocates the Java object for this.GetType(). A managed
					// subclass therefore gets an instance of its own Java counterpart rather than
					// a plain SlotGroup.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
					// The handle must be attached before FinishCreateInstance runs the Java
					// constructor. Any Java callback into overridden methods during construction
					// can then already find this managed object.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the (Ljava/lang/String;)V Java constructor on the allocated object,
					// reusing the same argument buffer.
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Cached delegate for Java-to-managed calls of addSlot. It is created on first request
			/// and then reused for every later registration.
			/// </summary>
			static Delegate? cb_addSlot_Lcom_amazon_device_ads_DTBAdSize_;
#pragma warning disable 0169
			/// <summary>
			/// Named in AddSlot's Register attribute. The runtime asks for it when a managed
			/// subclass overrides AddSlot and the native method has to be bound.
			/// JNINativeWrapper.CreateDelegate wraps n_AddSlot so that managed exceptions are
			/// handled at the JNI boundary.
			/// </summary>
			static Delegate GetAddSlot_Lcom_amazon_device_ads_DTBAdSize_Handler ()
			{
				if (cb_addSlot_Lcom_amazon_device_ads_DTBAdSize_ == null)
					cb_addSlot_Lcom_amazon_device_ads_DTBAdSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddSlot_Lcom_amazon_device_ads_DTBAdSize_);
				return cb_addSlot_Lcom_amazon_device_ads_DTBAdSize_;
			}

			/// <summary>
			/// Entry point Java calls for addSlot on an overriding instance. The JNI environment
			/// and the Java this come first, then the DTBAdSize argument as a raw reference.
			/// </summary>
			static void n_AddSlot_Lcom_amazon_device_ads_DTBAdSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_size)
			{
				// Finds the managed peer for the Java this. DoNotTransfer is used because the
				// reference belongs to the current JNI frame and must not be deleted here, and the
				// ! asserts that a peer is found.
				global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The size argument is borrowed the same way, without taking ownership of Java's
				// reference.
				global::Com.Amazon.Device.Ads.DTBAdSize? size = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (native_size, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch reaches the subclass override. If that override calls
				// base.AddSlot, the non-virtual path in AddSlot sends the call to the Java
				// implementation.
				__this.AddSlot (size);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/method[@name='addSlot' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBAdSize']]"
			[Register ("addSlot", "(Lcom/amazon/device/ads/DTBAdSize;)V", "GetAddSlot_Lcom_amazon_device_ads_DTBAdSize_Handler")]
			public virtual unsafe void AddSlot (global::Com.Amazon.Device.Ads.DTBAdSize? size)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((size == null) ? IntPtr.Zero : size.Handle);
					// Passes this so _members can choose between a virtual and a non-virtual Java
					// call, based on the instance's runtime type.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("addSlot.(Lcom/amazon/device/ads/DTBAdSize;)V", this, __args);
				} finally {
					// Keeps the size wrapper alive until Java has taken what it needs from the
					// handle.
					GC.KeepAlive (size);
				}
			}

			/// <summary>
			/// Cached callback delegate for getSizeByBannerType overrides, built lazily by the
			/// handler below.
			/// </summary>
			static Delegate? cb_getSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_;
#pragma warning disable 0169
			static Delegate GetGetSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_Handler ()
			{
				if (cb_getSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_ == null)
					cb_getSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_);
				return cb_getSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_;
			}

			/// <summary>
			/// Java-side entry for getSizeByBannerType. Unlike addSlot, it must hand a reference
			/// back to Java as its result.
			/// </summary>
			static IntPtr n_GetSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
			{
				global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amazon.Device.Ads.DTBBannerType? type = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBBannerType> (native_type, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle turns the managed DTBAdSize result into a new local reference,
				// which Java receives as the method's return value.
				return JNIEnv.ToLocalJniHandle (__this.GetSizeByBannerType (type));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/method[@name='getSizeByBannerType' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBBannerType']]"
			[Register ("getSizeByBannerType", "(Lcom/amazon/device/ads/DTBBannerType;)Lcom/amazon/device/ads/DTBAdSize;", "GetGetSizeByBannerType_Lcom_amazon_device_ads_DTBBannerType_Handler")]
			public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdSize? GetSizeByBannerType (global::Com.Amazon.Device.Ads.DTBBannerType? type)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSizeByBannerType.(Lcom/amazon/device/ads/DTBBannerType;)Lcom/amazon/device/ads/DTBAdSize;", this, __args);
					// The DTBAdSize returned by Java is wrapped with TransferLocalRef, so the
					// wrapper owns that reference and nothing is left to delete here.
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (type);
				}
			}

			/// <summary>
			/// Cached callback delegate for getSizeBySlotType overrides, created once by the
			/// handler below.
			/// </summary>
			static Delegate? cb_getSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_;
#pragma warning disable 0169
			static Delegate GetGetSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_Handler ()
			{
				if (cb_getSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_ == null)
					cb_getSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_);
				return cb_getSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_;
			}

			static IntPtr n_GetSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
			{
				global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amazon.Device.Ads.DTBSlotType? type = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBSlotType> (native_type, JniHandleOwnership.DoNotTransfer);
				// Same round trip as the banner-type entry: borrow this and the argument, call the
				// possibly overridden method, and return a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.GetSizeBySlotType (type));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/method[@name='getSizeBySlotType' and count(parameter)=1 and parameter[1][@type='com.amazon.device.ads.DTBSlotType']]"
			[Register ("getSizeBySlotType", "(Lcom/amazon/device/ads/DTBSlotType;)Lcom/amazon/device/ads/DTBAdSize;", "GetGetSizeBySlotType_Lcom_amazon_device_ads_DTBSlotType_Handler")]
			public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdSize? GetSizeBySlotType (global::Com.Amazon.Device.Ads.DTBSlotType? type)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSizeBySlotType.(Lcom/amazon/device/ads/DTBSlotType;)Lcom/amazon/device/ads/DTBAdSize;", this, __args);
					// Wraps the Java DTBAdSize result, owning its local reference. The type
					// wrapper is kept alive in finally until the call has returned.
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (type);
				}
			}

			/// <summary>
			/// Cached callback delegate for getSizeByWidthAndHeight overrides.
			/// </summary>
			static Delegate? cb_getSizeByWidthAndHeight_II;
#pragma warning disable 0169
			static Delegate GetGetSizeByWidthAndHeight_IIHandler ()
			{
				if (cb_getSizeByWidthAndHeight_II == null)
					cb_getSizeByWidthAndHeight_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_GetSizeByWidthAndHeight_II);
				return cb_getSizeByWidthAndHeight_II;
			}

			/// <summary>
			/// The two ints arrive as plain values, so only this needs a peer lookup before the
			/// call.
			/// </summary>
			static IntPtr n_GetSizeByWidthAndHeight_II (IntPtr jnienv, IntPtr native__this, int width, int height)
			{
				global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Converts the managed result into a local reference for Java's return value.
				return JNIEnv.ToLocalJniHandle (__this.GetSizeByWidthAndHeight (width, height));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/method[@name='getSizeByWidthAndHeight' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("getSizeByWidthAndHeight", "(II)Lcom/amazon/device/ads/DTBAdSize;", "GetGetSizeByWidthAndHeight_IIHandler")]
			public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdSize? GetSizeByWidthAndHeight (int width, int height)
			{
				// The member key is a local constant. width and height go into the buffer in that
				// order to match (II); for example, GetSizeByWidthAndHeight(320, 50) puts 320 in
				// slot 0 and 50 in slot 1.
				const string __id = "getSizeByWidthAndHeight.(II)Lcom/amazon/device/ads/DTBAdSize;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// No try/finally here, because only primitives were passed: there is no local
				// reference to delete and no wrapper to keep alive.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached callback delegate for getSizeByWidthHeightType overrides.
			/// </summary>
			static Delegate? cb_getSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_;
#pragma warning disable 0169
			static Delegate GetGetSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_Handler ()
			{
				if (cb_getSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_ == null)
					cb_getSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_L) n_GetSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_);
				return cb_getSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_;
			}

			/// <summary>
			/// Mixed arguments: two ints by value and an AdType reference that is borrowed without
			/// transfer.
			/// </summary>
			static IntPtr n_GetSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_ (IntPtr jnienv, IntPtr native__this, int width, int height, IntPtr native_type)
			{
				global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.SlotGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amazon.Device.Ads.AdType? type = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdType> (native_type, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetSizeByWidthHeightType (width, height, type));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.SlotGroup']/method[@name='getSizeByWidthHeightType' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.amazon.device.ads.AdType']]"
			[Register ("getSizeByWidthHeightType", "(IILcom/amazon/device/ads/AdType;)Lcom/amazon/device/ads/DTBAdSize;", "GetGetSizeByWidthHeightType_IILcom_amazon_device_ads_AdType_Handler")]
			public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdSize? GetSizeByWidthHeightType (int width, int height, global::Com.Amazon.Device.Ads.AdType? type)
			{
				const string __id = "getSizeByWidthHeightType.(IILcom/amazon/device/ads/AdType;)Lcom/amazon/device/ads/DTBAdSize;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (width);
					__args [1] = new JniArgumentValue (height);
					// Slot 2 carries the AdType reference after the two ints. The cast to
					// Java.Lang.Object yields its handle, and a null type is sent as a zero
					// handle.
					__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only type is kept alive, because width and height are values that need no
					// such care.
					GC.KeepAlive (type);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']"
		[Register ("com/amazon/device/ads/AdRegistration$CMPFlavor", DoNotGenerateAcw=true)]
		public sealed class CMPFlavor : global::Java.Lang.Enum
		{
			/// <summary>
			/// CMPFlavor wraps a Java enum. It is sealed and has no public constructor, so
			/// instances come only from the static properties, ValueOf or Values.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdRegistration$CMPFlavor", typeof (CMPFlavor));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/field[@name='ADMOB_CMP']"
			[Register ("ADMOB_CMP")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor AdmobCmp {
				get {
					// Each constant property reads the Java static field by name and type
					// signature on every access, with no caching on the managed side.
					const string __id = "ADMOB_CMP.Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// The field value is wrapped with TransferLocalRef. The ! asserts that the
					// constant is present, since a Java enum constant field is set once its class
					// is initialized.
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/field[@name='CMP_NOT_DEFINED']"
			[Register ("CMP_NOT_DEFINED")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor CmpNotDefined {
				get {
					const string __id = "CMP_NOT_DEFINED.Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/field[@name='GOOGLE_CMP']"
			[Register ("GOOGLE_CMP")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor GoogleCmp {
				get {
					const string __id = "GOOGLE_CMP.Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/field[@name='MOPUB_CMP']"
			[Register ("MOPUB_CMP")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor MopubCmp {
				get {
					const string __id = "MOPUB_CMP.Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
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
			/// Internal wrapping constructor the runtime uses when a CMPFlavor reference comes from
			/// Java. Code outside the assembly cannot build one.
			/// </summary>
			internal CMPFlavor (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$CMPFlavor;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor ValueOf (string name)
			{
				// Names must match a Java constant exactly; for example,
				// ValueOf("CMP_NOT_DEFINED") gives the same constant as CmpNotDefined. Java's
				// valueOf throws for any other name, and that exception surfaces from this call.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The name reference is still live while the result is wrapped, and the
					// finally block releases it afterwards.
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.CMPFlavor']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/amazon/device/ads/AdRegistration$CMPFlavor;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor [] Values ()
			{
				const string __id = "values.()[Lcom/amazon/device/ads/AdRegistration$CMPFlavor;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Java's values() returns a new array on each call. GetArray converts it into a
				// managed CMPFlavor[] of wrapped constants in declaration order and takes
				// ownership of the local reference.
				return (global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.AdRegistration.CMPFlavor))!;
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']"
		[Register ("com/amazon/device/ads/AdRegistration$ConsentStatus", DoNotGenerateAcw=true)]
		public sealed class ConsentStatus : global::Java.Lang.Enum
		{
			/// <summary>
			/// ConsentStatus follows the same enum pattern as CMPFlavor, with its own _members
			/// table. Its constants are the values SetConsentStatus accepts.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdRegistration$ConsentStatus", typeof (ConsentStatus));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/field[@name='CONSENT_NOT_DEFINED']"
			[Register ("CONSENT_NOT_DEFINED")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus ConsentNotDefined {
				get {
					const string __id = "CONSENT_NOT_DEFINED.Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
					// Read through the static field key like every constant here, so it is
					// resolved from Java on each access.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/field[@name='EXPLICIT_NO']"
			[Register ("EXPLICIT_NO")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus ExplicitNo {
				get {
					const string __id = "EXPLICIT_NO.Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/field[@name='EXPLICIT_YES']"
			[Register ("EXPLICIT_YES")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus ExplicitYes {
				get {
					const string __id = "EXPLICIT_YES.Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus Unknown {
				get {
					const string __id = "UNKNOWN.Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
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
			/// Internal wrapping constructor used only when a ConsentStatus reference comes back
			/// from Java.
			/// </summary>
			internal ConsentStatus (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$ConsentStatus;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Same lookup as CMPFlavor.ValueOf; for example, ValueOf("UNKNOWN") yields the
					// same constant as the Unknown property, while an unmatched name raises Java's
					// exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='AdRegistration.ConsentStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/amazon/device/ads/AdRegistration$ConsentStatus;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus [] Values ()
			{
				const string __id = "values.()[Lcom/amazon/device/ads/AdRegistration$ConsentStatus;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns every constant in Java declaration order as a managed array. Each call
				// produces a new array from a new Java values() result.
				return (global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.AdRegistration.ConsentStatus))!;
			}

		}
	}
}
