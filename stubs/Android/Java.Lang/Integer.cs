// Stand-in for Java.Lang.Integer: the peer of a Java Integer (a boxed int on the Java side).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Integer : Object
    {
        internal Integer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
