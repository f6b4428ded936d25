/*
 * Managed binding for the Java class com/amazon/device/ads/DTBAdSize and its nested Java classes
 * DTBVideo and DTBInterstitialAdSize, which are subclasses here just as in Java. Each class keeps
 * its own static JniPeerMembers, keyed by its Java name, and all of its peer properties read that
 * field, so JNI lookups resolve against the matching Java class. The public constructors create
 * the Java object through JNI using the matching constructor signature. The protected handle
 * constructors wrap a Java object that already exists.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBAdSize", DoNotGenerateAcw=true)]
	public class DTBAdSize : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, read from this class's own _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType also point at this class's _members, so one Java class
		/// and one managed type back every lookup.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether the passed reference is taken over
		/// or left with the caller.
		/// </summary>
		protected DTBAdSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps to the Java constructor (int, int, String); for the example's 320x50 banner, the
		/// three arguments are 320, 50 and the slot string.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(IILjava/lang/String;)V", "")]
		public unsafe DTBAdSize (int width, int height, string? slotUUID)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object backs this instance already, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// This is a JNI local reference; the finally block deletes it even when creation
			// throws, and deleting it does not free a string the Java object still holds.
			IntPtr native_slotUUID = JNIEnv.NewString (slotUUID);
			try {
				// The argument order must match the signature: width, height, then the string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				__args [2] = new JniArgumentValue (native_slotUUID);
				// Passes the instance's runtime type, so a managed subclass is created for its own
				// class rather than as plain DTBAdSize.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILjava/lang/String;)V", ((object) this).GetType (), __args);
				// Binds the new Java object to this instance and takes over the local reference;
				// this has to come before FinishCreateInstance, which is given the bound instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_slotUUID);
			}
		}

		/// <summary>
		/// Static, so it is set before any constructor runs; every peer property above reads it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdSize", typeof (DTBAdSize));

		/// <summary>
		/// The $ in the Java name marks a class nested in DTBAdSize; the nested type keeps its own
		/// peer data.
		/// </summary>
		[global::Android.Runtime.Register ("com/amazon/device/ads/DTBAdSize$DTBVideo", DoNotGenerateAcw=true)]
		public class DTBVideo : global::Com.Amazon.Device.Ads.DTBAdSize {
			/// <summary>
			/// new hides the outer class_ref, so this returns the nested Java class's handle.
			/// </summary>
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

			protected DTBVideo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(IILjava/lang/String;)V", "")]
			public unsafe DTBVideo (int width, int height, string? slotUUID)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same creation steps as in DTBAdSize's constructor, but resolved through
				// DTBVideo's own _members.
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_slotUUID = JNIEnv.NewString (slotUUID);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (width);
					__args [1] = new JniArgumentValue (height);
					__args [2] = new JniArgumentValue (native_slotUUID);
					var __r = _members.InstanceMethods.StartCreateInstance ("(IILjava/lang/String;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(IILjava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_slotUUID);
				}
			}

			/// <summary>
			/// Hides the outer _members; the overrides above return this one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdSize$DTBVideo", typeof (DTBVideo));
		}

		[global::Android.Runtime.Register ("com/amazon/device/ads/DTBAdSize$DTBInterstitialAdSize", DoNotGenerateAcw=true)]
		public class DTBInterstitialAdSize : global::Com.Amazon.Device.Ads.DTBAdSize {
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

			protected DTBInterstitialAdSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java constructor takes only the slot string, so an interstitial has no width or
			/// height here.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe DTBInterstitialAdSize (string? slotUUID)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_slotUUID = JNIEnv.NewString (slotUUID);
				try {
					// One argument, matching (Ljava/lang/String;)V.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_slotUUID);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_slotUUID);
				}
			}

			/// <summary>
			/// Hides the outer _members, so the overrides above resolve against the interstitial's
			/// Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdSize$DTBInterstitialAdSize", typeof (DTBInterstitialAdSize));
		}
	}
}
