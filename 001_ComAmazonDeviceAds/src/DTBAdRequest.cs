/*
 * Lets managed code use an existing Java ad-request class and lets Java reach managed overrides of
 * its methods, so each member works in two directions. Going from managed code to Java, a property
 * or method packs its arguments into JniArgumentValue slots and calls through the shared static
 * _members table, using a "name.signature" string to find the Java method. Going from Java to
 * managed code, each Register attribute names a Get…Handler method, which lazily builds and caches
 * a delegate over a static n_… method. That n_… method finds the managed wrapper for the Java
 * receiver and calls the virtual member, so a subclass override runs. Local JNI references made
 * for arguments are freed in finally blocks, and the managed arguments are kept alive until the
 * JNI call returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Ads {
    /// <summary>
    /// DoNotGenerateAcw=true tells the Android build that the Java class already exists, so no Java
    /// callable wrapper is emitted for this type; the Register name must match the Java class path
    /// exactly or method lookups fail at run time.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/amazon/device/ads/DTBAdRequest", DoNotGenerateAcw=true)]
    public class DTBAdRequest : global::Java.Lang.Object {
        /// <summary>
        /// Cached delegate for Java calls to getAdSizes; it stays null until GetGetAdSizesHandler
        /// first runs and is reused after that.
        /// </summary>
        static Delegate? cb_getAdSizes;

        /// <summary>
        /// Gives the JNI class handle from the shared peer table; `new` hides the base class's
        /// member of the same name, so code that names DTBAdRequest.class_ref gets this class
        /// rather than java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning this class's table makes the base Java.Lang.Object resolve methods against the
        /// Java class registered here rather than its own.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the runtime which Java class and managed type
        /// this binding stops at, so it can tell a plain instance from a managed subclass when it
        /// dispatches virtual calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// For an instance whose runtime type is a managed subclass, the InvokeVirtual… calls below
        /// use this threshold to run this class's Java implementation, so an override that calls
        /// the base member does not loop back into itself.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java reference that already exists; transfer says whether the wrapper takes over
        /// that reference or leaves it with the caller. The GetObject calls in the n_… handlers can
        /// create wrappers through this path.
        /// </summary>
        protected DTBAdRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
        public unsafe DTBAdRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the managed object is being made for a Java instance that
            // already exists; returning here avoids creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            // Passing GetType() rather than a fixed class lets a managed subclass get an instance
            // of its own Java class; the handle only becomes usable after SetHandle.
            var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
            // TransferLocalRef makes the wrapper take ownership of the local reference
            // StartCreateInstance returned; the Java constructor itself runs in
            // FinishCreateInstance, so SetHandle has to come first.
            SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, null);
        }

        [global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe DTBAdRequest (global::Android.Content.Context? a0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null context is passed as a zero handle, which Java sees as null; a non-null
                // context must derive from Java.Lang.Object or the cast throws
                // InvalidCastException.
                __args [0] = new JniArgumentValue ((a0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a0).Handle);
                const string __id = "(Landroid/content/Context;)V";
                var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Keeps the context reachable until the Java constructor returns, so its handle
                // cannot be collected while Java is still using it.
                GC.KeepAlive (a0);
            }
        }

        [global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/amazon/device/ads/DTBAdRequest;)V", "")]
        public unsafe DTBAdRequest (global::Com.Amazon.Device.Ads.DTBAdRequest? a0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Another managed request is passed by its Java handle, and null becomes a zero
                // handle; the constructor does nothing with this argument in managed code.
                __args [0] = new JniArgumentValue ((a0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a0).Handle);
                const string __id = "(Lcom/amazon/device/ads/DTBAdRequest;)V";
                var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                GC.KeepAlive (a0);
            }
        }

        [global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/amazon/device/ads/DTBAdRequest;Ljava/lang/String;)V", "")]
        public unsafe DTBAdRequest (global::Com.Amazon.Device.Ads.DTBAdRequest? a0, string? a1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The string becomes a new Java local reference before the try, so the finally block
            // can always free it, even when the constructor throws.
            IntPtr native_a1 = global::Android.Runtime.JNIEnv.NewString (a1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((a0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a0).Handle);
                __args [1] = new JniArgumentValue (native_a1);
                const string __id = "(Lcom/amazon/device/ads/DTBAdRequest;Ljava/lang/String;)V";
                var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // The local reference is freed after the Java constructor has taken what it needs;
                // leaving it would use up the thread's local reference table when many requests
                // are built.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_a1);
                GC.KeepAlive (a0);
            }
        }
        /// <summary>
        /// Cached delegate for Java calls to setCorrelationId; like every cb_… field it is built on
        /// first use and then kept for the life of the process.
        /// </summary>
        static Delegate? cb_setCorrelationId_Ljava_lang_String_;

        /// <summary>
        /// A null check followed by an assignment, with no lock; if two threads race, each may
        /// build a delegate, and whichever is stored last stays cached.
        /// </summary>
        static Delegate GetGetAdSizesHandler ()
        {
            if (cb_getAdSizes == null)
                cb_getAdSizes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdSizes);
            return cb_getAdSizes;
        }

        /// <summary>
        /// Java calls this when it runs getAdSizes on an object backed by a managed subclass; it
        /// reads the virtual AdSizes property, so an override supplies the list.
        /// </summary>
        static IntPtr n_GetAdSizes (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the receiver reference with the Java caller; the `!` only
            // quiets the compiler and adds no null check.
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Turns the managed list into a Java list local reference that becomes the return
            // value Java receives.
            return global::Android.Runtime.JavaList<global::Com.Amazon.Device.Ads.DTBAdSize>.ToLocalJniHandle (__this.AdSizes);
        }

        public unsafe virtual global::System.Collections.Generic.IList<global::Com.Amazon.Device.Ads.DTBAdSize>? AdSizes {
            [global::Android.Runtime.RegisterAttribute ("getAdSizes", "()Ljava/util/List;", "GetGetAdSizesHandler")]
            get {
                // The id joins the Java method name and its JNI signature, so a list-returning
                // getAdSizes is looked up even if overloads with other signatures exist.
                const string __id = "getAdSizes.()Ljava/util/List;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef hands the returned local reference to the JavaList wrapper, so
                // the caller gets an IList backed by the Java list.
                return global::Android.Runtime.JavaList<global::Com.Amazon.Device.Ads.DTBAdSize>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        static Delegate? cb_getCorrelationId;

        static Delegate GetGetCorrelationIdHandler ()
        {
            if (cb_getCorrelationId == null)
                cb_getCorrelationId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCorrelationId);
            return cb_getCorrelationId;
        }

        /// <summary>
        /// Serves a Java call to getCorrelationId by reading the virtual property and turning the
        /// managed string into a Java string for the return value.
        /// </summary>
        static IntPtr n_GetCorrelationId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.CorrelationId);
        }

        static Delegate GetSetCorrelationId_Ljava_lang_String_Handler ()
        {
            if (cb_setCorrelationId_Ljava_lang_String_ == null)
                cb_setCorrelationId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCorrelationId_Ljava_lang_String_);
            return cb_setCorrelationId_Ljava_lang_String_;
        }

        static void n_SetCorrelationId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_correlationId)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The incoming string reference belongs to the Java caller, so it is read with
            // DoNotTransfer and not deleted here.
            string? correlationId = global::Android.Runtime.JNIEnv.GetString (native_correlationId, JniHandleOwnership.DoNotTransfer);
            __this.CorrelationId = correlationId;
        }

        public unsafe virtual string? CorrelationId {
            [global::Android.Runtime.RegisterAttribute ("getCorrelationId", "()Ljava/lang/String;", "GetGetCorrelationIdHandler")]
            get {
                const string __id = "getCorrelationId.()Ljava/lang/String;";
                // Calls the Java getter virtually; GetString with TransferLocalRef converts the
                // result to a managed string and frees the local reference.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.RegisterAttribute ("setCorrelationId", "(Ljava/lang/String;)V", "GetSetCorrelationId_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCorrelationId.(Ljava/lang/String;)V";
                // The getter and setter are registered as separate Java methods, each with its own
                // handler, so a subclass can override the property and serve both directions.
                IntPtr native_correlationId = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_correlationId);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Freed in finally so the Java string's local reference is released even if
                    // setCorrelationId throws.
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_correlationId);
                }
            }
        }
        static Delegate? cb_isServerless;

        static Delegate GetIsServerlessHandler ()
        {
            if (cb_isServerless == null)
                cb_isServerless = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsServerless);
            return cb_isServerless;
        }

        /// <summary>
        /// Java's boolean result goes back as a C# bool; the property is protected, so only
        /// subclasses can override or read it from managed code.
        /// </summary>
        static bool n_IsServerless (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsServerless;
        }

        protected unsafe virtual bool IsServerless {
            [global::Android.Runtime.RegisterAttribute ("isServerless", "()Z", "GetIsServerlessHandler")]
            get {
                const string __id = "isServerless.()Z";
                // A primitive return needs no reference handling: InvokeVirtualBooleanMethod
                // returns the value directly.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }
        static Delegate? cb_getRefreshDuration;

        static Delegate GetGetRefreshDurationHandler ()
        {
            if (cb_getRefreshDuration == null)
                cb_getRefreshDuration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRefreshDuration);
            return cb_getRefreshDuration;
        }

        /// <summary>
        /// Serves Java's getRefreshDuration by returning the virtual RefreshDuration value, so a
        /// subclass override decides what Java sees.
        /// </summary>
        static int n_GetRefreshDuration (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.RefreshDuration;
        }

        public unsafe virtual int RefreshDuration {
            [global::Android.Runtime.RegisterAttribute ("getRefreshDuration", "()I", "GetGetRefreshDurationHandler")]
            get {
                const string __id = "getRefreshDuration.()I";
                // No conversion or cleanup is needed because the Java method returns a plain int.
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }
        static Delegate? cb_getSlotGroupName;

        static Delegate GetGetSlotGroupNameHandler ()
        {
            if (cb_getSlotGroupName == null)
                cb_getSlotGroupName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSlotGroupName);
            return cb_getSlotGroupName;
        }

        static IntPtr n_GetSlotGroupName (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed string goes back to Java as a new local reference, which the JNI return
            // path then hands to the Java caller.
            return global::Android.Runtime.JNIEnv.NewString (__this.SlotGroupName);
        }

        public unsafe virtual string? SlotGroupName {
            [global::Android.Runtime.RegisterAttribute ("getSlotGroupName", "()Ljava/lang/String;", "GetGetSlotGroupNameHandler")]
            get {
                const string __id = "getSlotGroupName.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Same read path as CorrelationId: a virtual Java call, then GetString taking over
                // and freeing the returned reference.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        static Delegate? cb_addGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_;

        static Delegate GetAddGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_Handler ()
        {
            // This handler serves the two-argument overload only; the JNI signature in its name
            // keeps it apart from any other addGDPRParametersFromPreferences.
            if (cb_addGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_ == null)
                cb_addGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_);
            return cb_addGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_;
        }

        static void n_AddGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params, IntPtr native_preferences)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java map is wrapped as a dictionary without taking ownership; writes an override
            // makes through this dictionary go to that Java map.
            global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? _params = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer)!;
            // The preferences object is looked up without transfer; a null Java reference arrives
            // as null despite the `!`.
            global::Android.Content.ISharedPreferences? preferences = global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (native_preferences, JniHandleOwnership.DoNotTransfer)!;
            // The `!` on _params only silences nullability warnings; a null map from Java still
            // reaches the override as null.
            __this.AddGDPRParametersFromPreferences (_params!, preferences);
        }

        [global::Android.Runtime.RegisterAttribute ("addGDPRParametersFromPreferences", "(Ljava/util/Map;Landroid/content/SharedPreferences;)V", "GetAddGDPRParametersFromPreferences_Ljava_util_Map_Landroid_content_SharedPreferences_Handler")]
        protected unsafe virtual void AddGDPRParametersFromPreferences (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? a0, global::Android.Content.ISharedPreferences? a1)
        {
            const string __id = "addGDPRParametersFromPreferences.(Ljava/util/Map;Landroid/content/SharedPreferences;)V";
            // The dictionary becomes a Java map local reference for the call; it is deleted in
            // finally whether or not the Java call throws.
            IntPtr native_a0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (a0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_a0);
                // The preferences argument is cast to Java.Lang.Object to get its handle, so an
                // ISharedPreferences implementation that does not derive from it throws
                // InvalidCastException here.
                __args [1] = new JniArgumentValue ((a1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a1).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_a0);
                // Both managed arguments stay reachable until the Java call has returned, which
                // keeps their handles valid during the call.
                GC.KeepAlive (a0);
                GC.KeepAlive (a1);
            }
        }
        static Delegate? cb_addLegoFlag_Ljava_util_Map_Z;

        static Delegate GetAddLegoFlag_Ljava_util_Map_ZHandler ()
        {
            if (cb_addLegoFlag_Ljava_util_Map_Z == null)
                cb_addLegoFlag_Ljava_util_Map_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_AddLegoFlag_Ljava_util_Map_Z);
            return cb_addLegoFlag_Ljava_util_Map_Z;
        }

        /// <summary>
        /// The boolean comes straight from JNI with no conversion; only the map needs wrapping
        /// before the virtual AddLegoFlag is called.
        /// </summary>
        static void n_AddLegoFlag_Ljava_util_Map_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_params, bool isFeatureEnabled)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? _params = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_params, JniHandleOwnership.DoNotTransfer)!;
            __this.AddLegoFlag (_params!, isFeatureEnabled);
        }

        [global::Android.Runtime.RegisterAttribute ("addLegoFlag", "(Ljava/util/Map;Z)V", "GetAddLegoFlag_Ljava_util_Map_ZHandler")]
        protected unsafe virtual void AddLegoFlag (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0, bool isFeatureEnabled)
        {
            const string __id = "addLegoFlag.(Ljava/util/Map;Z)V";
            // Same map handling as AddGDPRParametersFromPreferences: a local reference built from
            // p0, used for one call, then deleted.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                // Slot 1 carries the boolean, matching the Z in the signature
                // "(Ljava/util/Map;Z)V"; the slot order must follow the signature.
                __args [1] = new JniArgumentValue (isFeatureEnabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p0);
            }
        }
        static Delegate? cb_defineMraid;

        static Delegate GetDefineMraidHandler ()
        {
            if (cb_defineMraid == null)
                cb_defineMraid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DefineMraid);
            return cb_defineMraid;
        }

        /// <summary>
        /// Java calls into the managed DefineMraid when the receiver is a managed subclass; with no
        /// arguments, only the receiver has to be resolved.
        /// </summary>
        static void n_DefineMraid (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.DefineMraid ();
        }

        [global::Android.Runtime.RegisterAttribute ("defineMraid", "()V", "GetDefineMraidHandler")]
        protected unsafe virtual void DefineMraid ()
        {
            // Calls defineMraid with no arguments and no result, so there are no references to
            // free.
            const string __id = "defineMraid.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }
        static Delegate? cb_dfpCandidateList;

        static Delegate GetDfpCandidateListHandler ()
        {
            if (cb_dfpCandidateList == null)
                cb_dfpCandidateList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_DfpCandidateList);
            return cb_dfpCandidateList;
        }

        static IntPtr n_DfpCandidateList (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed string array from the virtual method is turned into a new Java String[]
            // that becomes the return value.
            return global::Android.Runtime.JNIEnv.NewArray (__this.DfpCandidateList ());
        }

        [global::Android.Runtime.RegisterAttribute ("dfpCandidateList", "()[Ljava/lang/String;", "GetDfpCandidateListHandler")]
        protected unsafe virtual string[] DfpCandidateList ()
        {
            const string __id = "dfpCandidateList.()[Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // GetArray builds a managed array of typeof(string) from the Java array and frees the
            // returned local reference; the cast assumes the element type matches.
            return (string[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
        }
        static Delegate? cb_loadAd_Lcom_amazon_device_ads_DTBAdCallback_;

        static Delegate GetLoadAd_Lcom_amazon_device_ads_DTBAdCallback_Handler ()
        {
            if (cb_loadAd_Lcom_amazon_device_ads_DTBAdCallback_ == null)
                cb_loadAd_Lcom_amazon_device_ads_DTBAdCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_LoadAd_Lcom_amazon_device_ads_DTBAdCallback_);
            return cb_loadAd_Lcom_amazon_device_ads_DTBAdCallback_;
        }

        static void n_LoadAd_Lcom_amazon_device_ads_DTBAdCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The callback reference is resolved to its managed IDTBAdCallback without taking
            // ownership, then handed to the virtual LoadAd.
            global::Com.Amazon.Device.Ads.IDTBAdCallback? _callback = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.IDTBAdCallback> (native__callback, JniHandleOwnership.DoNotTransfer)!;
            __this.LoadAd (_callback!);
        }

        [global::Android.Runtime.RegisterAttribute ("loadAd", "(Lcom/amazon/device/ads/DTBAdCallback;)V", "GetLoadAd_Lcom_amazon_device_ads_DTBAdCallback_Handler")]
        public unsafe virtual void LoadAd (global::Com.Amazon.Device.Ads.IDTBAdCallback? callback)
        {
            const string __id = "loadAd.(Lcom/amazon/device/ads/DTBAdCallback;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null callback is sent as a zero handle; a non-null one must derive from
                // Java.Lang.Object, or the cast throws.
                __args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the callback object alive until loadAd returns, so its handle cannot be
                // collected during the call.
                GC.KeepAlive (callback);
            }
        }
        static Delegate? cb_loadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_;

        static Delegate GetLoadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_Handler ()
        {
            if (cb_loadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_ == null)
                cb_loadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_LoadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_);
            return cb_loadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_;
        }

        static void n_LoadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Same unwrapping as LoadAd's handler, but it calls the virtual LoadSmartBanner.
            global::Com.Amazon.Device.Ads.IDTBAdCallback? _callback = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.IDTBAdCallback> (native__callback, JniHandleOwnership.DoNotTransfer)!;
            __this.LoadSmartBanner (_callback!);
        }

        [global::Android.Runtime.RegisterAttribute ("loadSmartBanner", "(Lcom/amazon/device/ads/DTBAdCallback;)V", "GetLoadSmartBanner_Lcom_amazon_device_ads_DTBAdCallback_Handler")]
        public unsafe virtual void LoadSmartBanner (global::Com.Amazon.Device.Ads.IDTBAdCallback? callback)
        {
            const string __id = "loadSmartBanner.(Lcom/amazon/device/ads/DTBAdCallback;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Same argument rules as LoadAd: null gives a zero handle, and the cast needs a
                // Java.Lang.Object-derived callback.
                __args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (callback);
            }
        }
        static Delegate? cb_onRequestFormed_Ljava_util_HashMap_;

        static Delegate GetOnRequestFormed_Ljava_util_HashMap_Handler ()
        {
            if (cb_onRequestFormed_Ljava_util_HashMap_ == null)
                cb_onRequestFormed_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRequestFormed_Ljava_util_HashMap_);
            return cb_onRequestFormed_Ljava_util_HashMap_;
        }

        static void n_OnRequestFormed_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java signature takes a HashMap, but the managed side only sees a general
            // dictionary wrapped around the same Java object.
            global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? _params = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer)!;
            __this.OnRequestFormed (_params!);
        }

        [global::Android.Runtime.RegisterAttribute ("onRequestFormed", "(Ljava/util/HashMap;)V", "GetOnRequestFormed_Ljava_util_HashMap_Handler")]
        protected unsafe virtual void OnRequestFormed (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? a0)
        {
            const string __id = "onRequestFormed.(Ljava/util/HashMap;)V";
            // ToLocalJniHandle produces whatever map it builds for the dictionary; the Java method
            // is declared with HashMap, so the JNI call expects a reference it can treat as one.
            IntPtr native_a0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (a0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_a0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_a0);
                GC.KeepAlive (a0);
            }
        }
        static Delegate? cb_pauseAutoRefresh;

        static Delegate GetPauseAutoRefreshHandler ()
        {
            if (cb_pauseAutoRefresh == null)
                cb_pauseAutoRefresh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PauseAutoRefresh);
            return cb_pauseAutoRefresh;
        }

        /// <summary>
        /// Routes Java's pauseAutoRefresh to the managed virtual method so subclasses can hook it;
        /// ResumeAutoRefresh below is routed the same way.
        /// </summary>
        static void n_PauseAutoRefresh (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.PauseAutoRefresh ();
        }

        [global::Android.Runtime.RegisterAttribute ("pauseAutoRefresh", "()V", "GetPauseAutoRefreshHandler")]
        public unsafe virtual void PauseAutoRefresh ()
        {
            // No arguments and no result, so the call needs no argument slots and no cleanup.
            const string __id = "pauseAutoRefresh.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }
        static Delegate? cb_putCustomTarget_Ljava_lang_String_Ljava_lang_String_;

        static Delegate GetPutCustomTarget_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_putCustomTarget_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_putCustomTarget_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutCustomTarget_Ljava_lang_String_Ljava_lang_String_);
            return cb_putCustomTarget_Ljava_lang_String_Ljava_lang_String_;
        }

        static void n_PutCustomTarget_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Both strings are read with DoNotTransfer because their references stay owned by the
            // Java caller; a null Java string arrives as null.
            string? key = global::Android.Runtime.JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
            string? value = global::Android.Runtime.JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
            __this.PutCustomTarget (key!, value!);
        }

        [global::Android.Runtime.RegisterAttribute ("putCustomTarget", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPutCustomTarget_Ljava_lang_String_Ljava_lang_String_Handler")]
        public unsafe virtual void PutCustomTarget (string? key, string? value)
        {
            const string __id = "putCustomTarget.(Ljava/lang/String;Ljava/lang/String;)V";
            // Both strings are converted before the try block, so if the second NewString throws,
            // the first local reference is not freed by the finally block.
            IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
            IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_key);
                __args [1] = new JniArgumentValue (native_value);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Each local reference is deleted on its own; their order does not matter because
                // both are independent of the call result.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
            }
        }
        static Delegate? cb_resumeAutoRefresh;

        static Delegate GetResumeAutoRefreshHandler ()
        {
            if (cb_resumeAutoRefresh == null)
                cb_resumeAutoRefresh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResumeAutoRefresh);
            return cb_resumeAutoRefresh;
        }

        static void n_ResumeAutoRefresh (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Delegates to the virtual ResumeAutoRefresh so an override runs whenever Java resumes
            // refreshing.
            __this.ResumeAutoRefresh ();
        }

        [global::Android.Runtime.RegisterAttribute ("resumeAutoRefresh", "()V", "GetResumeAutoRefreshHandler")]
        public unsafe virtual void ResumeAutoRefresh ()
        {
            const string __id = "resumeAutoRefresh.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }
        static Delegate? cb_setAutoRefresh;

        static Delegate GetSetAutoRefreshHandler ()
        {
            if (cb_setAutoRefresh == null)
                cb_setAutoRefresh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetAutoRefresh);
            return cb_setAutoRefresh;
        }

        /// <summary>
        /// Handles the no-argument Java overload; the int overload has its own handler and delegate
        /// field, because the signatures "()V" and "(I)V" are registered separately.
        /// </summary>
        static void n_SetAutoRefresh (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetAutoRefresh ();
        }

        [global::Android.Runtime.RegisterAttribute ("setAutoRefresh", "()V", "GetSetAutoRefreshHandler")]
        public unsafe virtual void SetAutoRefresh ()
        {
            const string __id = "setAutoRefresh.()V";
            // The id "setAutoRefresh.()V" chooses the no-argument overload; the parameterless and
            // int overloads are looked up under different ids.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }
        static Delegate? cb_setAutoRefresh_I;

        static Delegate GetSetAutoRefresh_IHandler ()
        {
            if (cb_setAutoRefresh_I == null)
                cb_setAutoRefresh_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAutoRefresh_I);
            return cb_setAutoRefresh_I;
        }

        /// <summary>
        /// The seconds value comes straight from Java as an int and is passed to the int overload
        /// of the virtual SetAutoRefresh.
        /// </summary>
        static void n_SetAutoRefresh_I (IntPtr jnienv, IntPtr native__this, int seconds)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetAutoRefresh (seconds);
        }

        [global::Android.Runtime.RegisterAttribute ("setAutoRefresh", "(I)V", "GetSetAutoRefresh_IHandler")]
        public unsafe virtual void SetAutoRefresh (int seconds)
        {
            const string __id = "setAutoRefresh.(I)V";
            // Only a primitive is passed, so there is no try/finally: nothing needs freeing or
            // keeping alive, and the stack slot goes away when the method returns.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (seconds);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }
        static Delegate? cb_setRefreshFlag_Z;

        static Delegate GetSetRefreshFlag_ZHandler ()
        {
            if (cb_setRefreshFlag_Z == null)
                cb_setRefreshFlag_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRefreshFlag_Z);
            return cb_setRefreshFlag_Z;
        }

        static void n_SetRefreshFlag_Z (IntPtr jnienv, IntPtr native__this, bool refreshFlag)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetRefreshFlag (refreshFlag);
        }

        [global::Android.Runtime.RegisterAttribute ("setRefreshFlag", "(Z)V", "GetSetRefreshFlag_ZHandler")]
        public unsafe virtual void SetRefreshFlag (bool refreshFlag)
        {
            const string __id = "setRefreshFlag.(Z)V";
            // The bool fills one slot to match "(Z)V"; the Java method receives it as a boolean.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (refreshFlag);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }
        static Delegate? cb_setSizes_arrayLcom_amazon_device_ads_DTBAdSize_;

        static Delegate GetSetSizes_arrayLcom_amazon_device_ads_DTBAdSize_Handler ()
        {
            if (cb_setSizes_arrayLcom_amazon_device_ads_DTBAdSize_ == null)
                cb_setSizes_arrayLcom_amazon_device_ads_DTBAdSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSizes_arrayLcom_amazon_device_ads_DTBAdSize_);
            return cb_setSizes_arrayLcom_amazon_device_ads_DTBAdSize_;
        }

        static void n_SetSizes_arrayLcom_amazon_device_ads_DTBAdSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sizes)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Builds a managed DTBAdSize array whose elements wrap the items of the Java array; a
            // null Java array gives null.
            global::Com.Amazon.Device.Ads.DTBAdSize[]? sizes = (global::Com.Amazon.Device.Ads.DTBAdSize[]?) global::Android.Runtime.JNIEnv.GetArray (native_sizes, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Amazon.Device.Ads.DTBAdSize));
            __this.SetSizes (sizes!);
            // After the override runs, elements it replaced in the managed array are written back
            // into the Java array, so the Java caller sees them; this is skipped when the array
            // was null.
            if (sizes != null)
                global::Android.Runtime.JNIEnv.CopyArray (sizes, native_sizes);
        }

        /// <summary>
        /// Through params, SetSizes(a, b) arrives as a two-element array, and SetSizes() with no
        /// arguments arrives as an empty one.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("setSizes", "([Lcom/amazon/device/ads/DTBAdSize;)V", "GetSetSizes_arrayLcom_amazon_device_ads_DTBAdSize_Handler")]
        public unsafe virtual void SetSizes (params global::Com.Amazon.Device.Ads.DTBAdSize[]? sizes)
        {
            const string __id = "setSizes.([Lcom/amazon/device/ads/DTBAdSize;)V";
            // NewArray builds a Java array from the managed elements, so each element must already
            // have a Java peer.
            IntPtr native_sizes = global::Android.Runtime.JNIEnv.NewArray (sizes);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_sizes);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Copying back after the call lets element changes made by Java show up in the
                // caller's managed array; the copy and the reference deletion run only when sizes
                // was not null.
                if (sizes != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_sizes, sizes);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sizes);
                }
            // Keeps the managed array and its element wrappers reachable until the Java call and
            // copy-back are done.
            GC.KeepAlive (sizes);
            }
        }
        static Delegate? cb_setSlotGroup_Ljava_lang_String_;

        static Delegate GetSetSlotGroup_Ljava_lang_String_Handler ()
        {
            if (cb_setSlotGroup_Ljava_lang_String_ == null)
                cb_setSlotGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSlotGroup_Ljava_lang_String_);
            return cb_setSlotGroup_Ljava_lang_String_;
        }

        /// <summary>
        /// The slot group name is read without taking ownership and handed to the virtual
        /// SetSlotGroup, so an override sees it first.
        /// </summary>
        static void n_SetSlotGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? name = global::Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
            __this.SetSlotGroup (name!);
        }

        [global::Android.Runtime.RegisterAttribute ("setSlotGroup", "(Ljava/lang/String;)V", "GetSetSlotGroup_Ljava_lang_String_Handler")]
        public unsafe virtual void SetSlotGroup (string? name)
        {
            const string __id = "setSlotGroup.(Ljava/lang/String;)V";
            // The name becomes a Java local reference for the call and is deleted in finally;
            // SlotGroupName's getter reads through a separate Java method.
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }
        static Delegate? cb_stop;

        static Delegate GetStopHandler ()
        {
            if (cb_stop == null)
                cb_stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Stop);
            return cb_stop;
        }

        /// <summary>
        /// Java's stop call is routed to the managed virtual Stop so subclasses can run their own
        /// code when the request is stopped.
        /// </summary>
        static void n_Stop (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amazon.Device.Ads.DTBAdRequest __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Ads.DTBAdRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Stop ();
        }

        [global::Android.Runtime.RegisterAttribute ("stop", "()V", "GetStopHandler")]
        public unsafe virtual void Stop ()
        {
            const string __id = "stop.()V";
            // Like the other void calls with no arguments, this only sends the receiver; any Java
            // exception comes back to the managed caller.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Holds the Java class name and managed type that all lookups above go through; as a
        /// static readonly field it is set during type initialization, before any constructor or
        /// member uses it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/ads/DTBAdRequest", typeof (DTBAdRequest));
    }
}
