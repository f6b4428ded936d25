// Stand-in for Java.Lang.Enum: the base of bound Java enums; its constants are Java objects.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
