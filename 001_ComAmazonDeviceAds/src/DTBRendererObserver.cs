/*
 * Wraps the Java class DTBRendererObserver and binds only its no-argument constructor and the peer
 * plumbing. None of its Java methods are exposed, so managed code can create one and pass it
 * wherever a DTBRendererObserver is expected.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {

	[global::Android.Runtime.Register ("com/amazon/device/ads/DTBRendererObserver", DoNotGenerateAcw=true)]
	public class DTBRendererObserver : global::Java.Lang.Object {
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

		protected DTBRendererObserver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DTBRendererObserver ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a handle is already set, so activating this peer from
			// Java does not create a second Java object.
			if (Handle != IntPtr.Zero)
				return;
			// The no-argument Java constructor takes no JNI arguments, so null is passed for the
			// argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBRendererObserver", typeof (DTBRendererObserver));
	}
}
