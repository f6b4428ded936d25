// Stand-in for Android.Runtime.JValue: one argument of a raw JNIEnv call, laid out as Java.Interop.JniArgumentValue.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] long value;

        public JValue(IntPtr l) : this() { value = (long)l; }
    }
}
