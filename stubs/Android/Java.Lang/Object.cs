// Stand-in for Java.Lang.Object: the C# peer of a Java object. Every instance has a handle in the Java
// bridge's table (Java.Interop.JavaBridge): one made with the parameterless constructor is its own Java
// object (as a callable wrapper is); one made from a handle stands for the Java object behind it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        IntPtr handle;

        public Object()
        {
            handle = JavaBridge.NewRef(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        ~Object()
        {
            JavaBridge.DeleteRef(handle);
        }

        public IntPtr Handle => handle;

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return;
            handle = transfer == JniHandleOwnership.DoNotTransfer ? JavaBridge.NewRef(JavaBridge.Resolve(value)) : value;
            JavaBridge.Adopt(this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)JavaBridge.GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle == IntPtr.Zero)
                return;
            JavaBridge.Release(this);
            handle = IntPtr.Zero;
        }

        // Java's toString() of the Java object behind a peer.
        public override string ToString()
        {
            var javaObject = handle == IntPtr.Zero ? null : JavaBridge.Resolve(handle);
            return javaObject == null || javaObject == this ? base.ToString() : javaObject.ToString();
        }
    }
}
