/*
 * Wraps a Java ad-library error object so .NET code on Android can create one, read its error
 * code, message and related ad request, and use its nested enumeration of error kinds. Every
 * member works through JNI: the static _members table looks up Java fields and methods by
 * name-and-signature strings, and returned JNI handles are turned into managed peers with
 * GetObject, GetString or GetArray. The cb_ fields and Get...Handler methods supply cached native
 * callbacks, named in the Register attributes on the getters, so a Java caller reaches managed
 * overrides of AdLoader, Code and Message. Constructors create the Java object, bind its handle to
 * this peer, then finish construction, releasing temporary references in finally blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads
{
	/// <summary>
	/// <para>Represents an error that occurred while loading an ad.</para>
	/// </summary>
	/// <java-name>
	/// com/amazon/device/ads/AdError
	/// </java-name>
	[global::Android.Runtime.Register ("com/amazon/device/ads/AdError", DoNotGenerateAcw = true)]
	public class AdError : global::Java.Lang.Object {
	
		/// <summary>
		/// Cached callback delegate shared by all instances; null until GetGetAdLoaderHandler first
		/// runs.
		/// </summary>
		static global::System.Delegate? cb_getAdLoader;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the AdLoader getter; wraps n_GetAdLoader in a
		/// marshalling delegate on first use and returns the same delegate afterwards.
		/// </summary>
		static Delegate GetGetAdLoaderHandler ()
		{
			if (cb_getAdLoader == null)
				cb_getAdLoader = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdLoader);
			return cb_getAdLoader;
		}

		/// <summary>
		/// Java-to-managed entry point: finds the managed peer for native__this with DoNotTransfer,
		/// because the caller still owns that reference, reads AdLoader (possibly a managed
		/// override) and returns a new local reference for the JNI caller to own.
		/// </summary>
		static nint n_GetAdLoader (nint jnienv, nint native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle ( global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.AdLoader);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and writes the Java instance field refreshLoader directly rather than through a
		/// Java method; the id is the field name followed by its JNI type descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("refreshLoader")]
		protected global::Com.Amazon.Device.Ads.DTBAdRequest RefreshLoader {
			get {
				const string __id = "refreshLoader.Lcom/amazon/device/ads/DTBAdRequest;";
			
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef gives the local reference to the wrapper, so this getter
				// deletes nothing itself.
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "refreshLoader.Lcom/amazon/device/ads/DTBAdRequest;";
			
				// The temporary local reference is deleted in finally, so it is released even when
				// SetValue throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Code callback, filled in by GetGetCodeHandler on first use.
		/// </summary>
		static global::System.Delegate? cb_getCode;
#pragma warning disable 0169
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCode);
			return cb_getCode;
		}

		/// <summary>
		/// Same path as n_GetAdLoader, but hands back the handle of the managed Code value.
		/// </summary>
		static nint n_GetCode (nint jnienv, nint native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle ( global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.Code);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Message callback, filled in by GetGetMessageHandler on first
		/// use.
		/// </summary>
		static global::System.Delegate? cb_getMessage;
#pragma warning disable 0169
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		/// <summary>
		/// Builds a new Java string from the managed Message; the resulting local reference is what
		/// the JNI caller receives.
		/// </summary>
		static nint n_GetMessage (nint jnienv, nint native__this)
		{
			return global::Android.Runtime.JNIEnv.NewString ( global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.Message);
		}
#pragma warning restore 0169

		/// <summary>
		/// One table per binding type, keyed by the Java class name; class_ref, JniPeerMembers and
		/// both threshold members all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdError", typeof (AdError));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// binding belongs to, so it can tell a managed subclass apart from this class when
		/// dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected AdError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// <para>Create an <c>AdError</c> object for the specified error and message.</para>
		/// </summary>
		/// <java-name>
		/// com/amazon/device/ads/AdError.<init> (Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;)V
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;)V", "")]
		public unsafe AdError (global::Com.Amazon.Device.Ads.AdError.ErrorCode? code, string? message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this peer, so creating a
			// second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::System.IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null code is passed to Java as a null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) code) == null ? IntPtr.Zero : ((global::Java.Lang.Object) code).Handle);
				__args [1] = new JniArgumentValue (native_message);
				// The runtime type is passed so a managed subclass of AdError is built with its
				// own Java class; SetHandle must bind the new object before FinishCreateInstance
				// runs the Java constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;)V", this, __args);
			} finally {
				// Deletes the temporary string reference whether or not construction succeeded;
				// KeepAlive stops code's wrapper from being collected while its raw handle is
				// still in __args.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				GC.KeepAlive (code);
			}
		}

		/// <summary>
		/// <para>Create an <c>AdError</c> object for the specified error, message and ad request.</para>
		/// </summary>
		/// <java-name>
		/// com/amazon/device/ads/AdError.<init> (Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", "")]
		public unsafe AdError (global::Com.Amazon.Device.Ads.AdError.ErrorCode? code, string? message, global::Com.Amazon.Device.Ads.DTBAdRequest? adRequest) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same already-bound check as the two-argument constructor.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::System.IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) code) == null ? IntPtr.Zero : ((global::Java.Lang.Object) code).Handle);
				__args [1] = new JniArgumentValue (native_message);
				// adRequest may be null and is then passed as a null Java reference.
				__args [2] = new JniArgumentValue (((global::Java.Lang.Object?) adRequest) == null ? IntPtr.Zero : ((global::Java.Lang.Object) adRequest).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amazon/device/ads/AdError$ErrorCode;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdRequest;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				GC.KeepAlive (code);
				// adRequest is kept alive for the same reason as code, since only its raw handle
				// sits in __args.
				GC.KeepAlive (adRequest);
			}
		}


		/// <summary>
		/// Virtual so a managed subclass can override it; the Register attribute ties the Java
		/// getAdLoader method to GetGetAdLoaderHandler, so Java calls reach such an override.
		/// </summary>
		public virtual unsafe global::Com.Amazon.Device.Ads.DTBAdRequest AdLoader {
			[global::Android.Runtime.Register ("getAdLoader", "()Lcom/amazon/device/ads/DTBAdRequest;", "GetGetAdLoaderHandler")]
			get {
				const string __id = "getAdLoader.()Lcom/amazon/device/ads/DTBAdRequest;";

				// InvokeVirtualObjectMethod takes null arguments because getAdLoader has no
				// parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBAdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe global::Com.Amazon.Device.Ads.AdError.ErrorCode? Code {
			[global::Android.Runtime.Register ("getCode", "()Lcom/amazon/device/ads/AdError$ErrorCode;", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()Lcom/amazon/device/ads/AdError$ErrorCode;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Unlike AdLoader there is no null-forgiving operator here, so a null Java result
				// becomes null.
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string? Message {
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts the Java string and releases the local reference; a null Java
				// string gives null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Provides a list of AdError types.</para>
		/// </summary>
		/// <java-name>
		/// com/amazon/device/ads/AdError$ErrorCode
		/// </java-name>
		[global::Android.Runtime.Register ("com/amazon/device/ads/AdError$ErrorCode", DoNotGenerateAcw = true)]
		public sealed class ErrorCode : global::Java.Lang.Enum {


			/// <summary>
			/// <para>An internal error occurred, preventing the ad from loading.</para>
			/// </summary>
			/// <java-name>
			/// INTERNAL_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("INTERNAL_ERROR")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode InternalError {
				// Each constant getter reads the Java static field again on every access and wraps
				// the returned reference; none of them caches a value.
				get {
					const string __id = "INTERNAL_ERROR.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// <para>An error occurred processing the request.</para>
			/// </summary>
			/// <java-name>
			/// REQUEST_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("REQUEST_ERROR")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode RequestError {
				get {
					const string __id = "REQUEST_ERROR.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// <para>A network error has occurred.</para>
			/// </summary>
			/// <java-name>
			/// NETWORK_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("NETWORK_ERROR")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode NetworkError {
				get {
					const string __id = "NETWORK_ERROR.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// <para>No ad could be returned at this time.</para>
			/// </summary>
			/// <java-name>
			/// NO_FILL
			/// </java-name>
			[global::Android.Runtime.Register ("NO_FILL")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode NoFill {
				get {
					const string __id = "NO_FILL.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// <para>A network timeout has occurred while requesting the ad.</para>
			/// </summary>
			/// <java-name>
			/// NETWORK_TIMEOUT
			/// </java-name>
			[global::Android.Runtime.Register ("NETWORK_TIMEOUT")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode NetworkTimeout {
				get {
					const string __id = "NETWORK_TIMEOUT.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// <para>No error has occurred.</para>
			/// </summary>
			/// <java-name>
			/// NO_ERROR
			/// </java-name>
			[global::Android.Runtime.Register ("NO_ERROR")]
			public static global::Com.Amazon.Device.Ads.AdError.ErrorCode NoError {
				get {
					const string __id = "NO_ERROR.Lcom/amazon/device/ads/AdError$ErrorCode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// new hides the class_ref inherited from the Java enum base type, so this one returns
			/// the nested ErrorCode class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Separate member table for the nested type, keyed by its Java binary name with the $
			/// separator.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/AdError$ErrorCode", typeof (global::Com.Amazon.Device.Ads.AdError.ErrorCode));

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
			/// Internal, so outside code gets ErrorCode values only from the static properties,
			/// ValueOf or Values.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// <para>Returns the enum constant of this type with the specified name. The string must match exactly an identifier used to declare an enum constant in this type. (Extraneous whitespace characters are not permitted.)</para>
			/// </summary>
			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/AdError$ErrorCode;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdError.ErrorCode? ValueOf (string? name)
			{
				// The name is turned into a temporary Java string that is deleted in finally; by
				// standard Java enum rules a name matching no constant makes valueOf throw
				// IllegalArgumentException.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/AdError$ErrorCode;", __args);
					// Wrapping takes over the returned local reference, so nothing else is freed
					// here.
					return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.AdError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// <para>Returns an array containing the constants of this enum type, in the order they are declared.</para>
			/// </summary>
			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/amazon/device/ads/AdError$ErrorCode;", "")]
			public static unsafe global::Com.Amazon.Device.Ads.AdError.ErrorCode?[]? Values ()
			{
				const string __id = "values.()[Lcom/amazon/device/ads/AdError$ErrorCode;";
				// GetArray builds a managed array of ErrorCode wrappers from the returned Java
				// array, with the element type given explicitly, and takes over its local
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Amazon.Device.Ads.AdError.ErrorCode?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.AdError.ErrorCode));
			}
		}
	}
}
