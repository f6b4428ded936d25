/*
 * Managed binding for the Java class com/amazon/device/ads/DTBBannerType, exposing only the JNI
 * peer plumbing, with no public constructor or members.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	/// <summary>
	/// DoNotGenerateAcw: the Java class already exists, so no Java wrapper is generated for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBBannerType", DoNotGenerateAcw=true)]
	public class DTBBannerType : global::Java.Lang.Object {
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
		/// The only constructor is protected, so instances come from wrapping Java objects, not
		/// from new.
		/// </summary>
		protected DTBBannerType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBBannerType", typeof (DTBBannerType));
	}
}
