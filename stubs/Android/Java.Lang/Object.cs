// Stand-in for Java.Lang.Object: every instance is a handle in the Java bridge's table.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { }
        public IntPtr Handle { get; protected set; }
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }
}
