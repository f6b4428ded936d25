/*
 * Exposes the Java enum DTBLogLevel to managed code. Eight static properties return its constants,
 * and ValueOf, Values and IntValue forward to the Java methods of the same names. Nothing is
 * cached on the managed side: each property read fetches the Java static field again and looks up
 * the wrapper for it.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBLogLevel", DoNotGenerateAcw=true)]
	public sealed class DTBLogLevel : global::Java.Lang.Enum {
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
		/// Internal activation constructor only. Instances come from Java through GetObject and are
		/// never built by managed code, and the sealed class cannot be subclassed.
		/// </summary>
		internal DTBLogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each constant property reads the Java static field named in its id string ("name.type
		/// signature"). It hands the resulting local reference to GetObject, which takes it over.
		/// </summary>
		[global::Android.Runtime.Register ("All")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? All {
			get {
				const string __id = "All.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Debug")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Debug {
			get {
				const string __id = "Debug.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Error")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Error {
			get {
				const string __id = "Error.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Fatal")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Fatal {
			get {
				const string __id = "Fatal.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Info")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Info {
			get {
				const string __id = "Info.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Off")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Off {
			get {
				const string __id = "Off.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Trace")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Trace {
			get {
				const string __id = "Trace.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Warn")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? Warn {
			get {
				const string __id = "Warn.Lcom/amazon/device/ads/DTBLogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// InvokeAbstractInt32Method always dispatches virtually, so whatever intValue
		/// implementation the constant's Java class provides is the one that answers.
		/// </summary>
		[global::Android.Runtime.Register ("intValue", "()I", "")]
		public unsafe int IntValue ()
		{
			const string __id = "intValue.()I";
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// ValueOf follows Java enum rules: the name must match a constant's Java name exactly,
		/// including case, or Java throws IllegalArgumentException, which surfaces in managed code
		/// as a Java exception.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/DTBLogLevel;", "")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel? ValueOf (string? p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/DTBLogLevel;";
			// The name's local string reference is deleted in the finally block, even when valueOf
			// throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Values returns a new managed array on each call, holding wrappers for the constants in
		/// their Java declaration order.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/amazon/device/ads/DTBLogLevel;", "")]
		public static unsafe Com.Amazon.Device.Ads.DTBLogLevel?[]? Values ()
		{
			const string __id = "values.()[Lcom/amazon/device/ads/DTBLogLevel;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray converts each element of the Java array to its wrapper, and
			// TransferLocalRef frees the Java array reference.
			return (Com.Amazon.Device.Ads.DTBLogLevel?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Amazon.Device.Ads.DTBLogLevel));
		}

		/// <summary>
		/// Peer member table for the Java enum; static field and method lookups above go through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBLogLevel", typeof (DTBLogLevel));
	}
}
