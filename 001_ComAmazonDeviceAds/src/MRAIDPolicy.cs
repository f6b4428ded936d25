/*
 * Exposes a Java enum's constants and its static valueOf and values methods to managed code
 * through JNI. Each of the four static properties reads one constant from the Java class, looking
 * up its field ID on the first read and keeping it in a static field so later reads skip the
 * lookup. Every call reaches Java through the shared _members table, whose class handle serves
 * both the field lookups and the static method calls. Each Java reference that comes back is
 * local, and GetObject or GetArray takes it over with TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']"
	[Register ("com/amazon/device/ads/MRAIDPolicy", DoNotGenerateAcw=true)]
	public sealed class MRAIDPolicy : global::Java.Lang.Enum {
		/// <summary>
		/// Stays IntPtr.Zero until AutoDetect is first read, then holds the field ID that later
		/// reads reuse.
		/// </summary>
		static IntPtr AUTO_DETECT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/field[@name='AUTO_DETECT']"
		[Register ("AUTO_DETECT")]
		public static global::Com.Amazon.Device.Ads.MRAIDPolicy AutoDetect {
			get {
				if (AUTO_DETECT_jfieldId == IntPtr.Zero)
					AUTO_DETECT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO_DETECT", "Lcom/amazon/device/ads/MRAIDPolicy;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTO_DETECT_jfieldId);
				// GetObject wraps the local reference and takes ownership of it, and the trailing
				// ! marks the result as non-null for the compiler.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached field ID for Custom, filled on its first read in the same way as
		/// AUTO_DETECT_jfieldId.
		/// </summary>
		static IntPtr CUSTOM_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/field[@name='CUSTOM']"
		[Register ("CUSTOM")]
		public static global::Com.Amazon.Device.Ads.MRAIDPolicy Custom {
			get {
				if (CUSTOM_jfieldId == IntPtr.Zero)
					CUSTOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CUSTOM", "Lcom/amazon/device/ads/MRAIDPolicy;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CUSTOM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached field ID for Dfp, filled on its first read.
		/// </summary>
		static IntPtr DFP_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/field[@name='DFP']"
		[Register ("DFP")]
		public static global::Com.Amazon.Device.Ads.MRAIDPolicy Dfp {
			get {
				if (DFP_jfieldId == IntPtr.Zero)
					DFP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DFP", "Lcom/amazon/device/ads/MRAIDPolicy;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DFP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached field ID for None, filled on its first read.
		/// </summary>
		static IntPtr NONE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/field[@name='NONE']"
		[Register ("NONE")]
		public static global::Com.Amazon.Device.Ads.MRAIDPolicy None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/amazon/device/ads/MRAIDPolicy;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Built once per type and names the Java class by its JNI path, so every field and method
		/// lookup here resolves against that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/MRAIDPolicy", typeof (MRAIDPolicy));

		/// <summary>
		/// Hides the base class_ref, so field lookups in this type use this enum's class.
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

		/// <summary>
		/// Lets the runtime wrap an existing Java reference, where transfer states who owns the
		/// handle.
		/// </summary>
		internal MRAIDPolicy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/device/ads/MRAIDPolicy;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.MRAIDPolicy? ValueOf (string? value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/amazon/device/ads/MRAIDPolicy;";
			// Makes a local Java string from value, which the finally block frees whether the call
			// returns or throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// A one-slot argument buffer on the stack, matching the single String parameter in
				// the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The declared return is nullable, so callers must check the result.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.MRAIDPolicy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.ads']/class[@name='MRAIDPolicy']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/amazon/device/ads/MRAIDPolicy;", "")]
		public static unsafe global::Com.Amazon.Device.Ads.MRAIDPolicy?[]? Values ()
		{
			const string __id = "values.()[Lcom/amazon/device/ads/MRAIDPolicy;";
			// Passes null arguments because values takes none, then GetArray turns the returned
			// Java array into a managed array of this enum type.
			return (global::Com.Amazon.Device.Ads.MRAIDPolicy?[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Device.Ads.MRAIDPolicy));
		}

	}
}
