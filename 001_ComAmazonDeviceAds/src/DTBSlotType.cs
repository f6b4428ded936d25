/*
 * Exposes the Java enum DTBSlotType. Four static properties return its constants by reading the
 * Java static fields, and ValueOf and Values forward to Java's enum methods. Nothing is cached on
 * the managed side, and the internal constructor means every instance comes from Java.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBSlotType", DoNotGenerateAcw=true)]
	public sealed class DTBSlotType : global::Java.Lang.Enum {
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
		/// Activation constructor used only when wrapping a constant returned from Java.
		/// </summary>
		internal DTBSlotType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Property names drop the underscores of the Java constant names, so Slot300250 reads the
		/// field SLOT_300_250. ValueOf still needs the Java spelling, for example "SLOT_300_250".
		/// </summary>
		[global::Android.Runtime.Register ("SLOT_300_250")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType? Slot300250 {
			get {
				const string __id = "SLOT_300_250.Lcom/amazon/device/ads/DTBSlotType;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBSlotType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SLOT_320_50")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType? Slot32050 {
			get {
				const string __id = "SLOT_320_50.Lcom/amazon/device/ads/DTBSlotType;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBSlotType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SLOT_728_90")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType? Slot72890 {
			get {
				const string __id = "SLOT_728_90.Lcom/amazon/device/ads/DTBSlotType;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBSlotType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SLOT_SMART")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType? SlotSmart {
			get {
				const string __id = "SLOT_SMART.Lcom/amazon/device/ads/DTBSlotType;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBSlotType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A name that matches no Java constant makes Java throw IllegalArgumentException.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/DTBSlotType;", "")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType? ValueOf (string? p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/DTBSlotType;";
			// The local string reference is released in the finally block, even if valueOf throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Amazon.Device.Ads.DTBSlotType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Values returns a fresh managed array of the constant wrappers on each call, in Java
		/// declaration order.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/amazon/device/ads/DTBSlotType;", "")]
		public static unsafe Com.Amazon.Device.Ads.DTBSlotType?[]? Values ()
		{
			const string __id = "values.()[Lcom/amazon/device/ads/DTBSlotType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (Com.Amazon.Device.Ads.DTBSlotType?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Amazon.Device.Ads.DTBSlotType));
		}

		/// <summary>
		/// Peer member table for the Java enum; the static field and method lookups above go
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBSlotType", typeof (DTBSlotType));
	}
}
