// Stand-in for Android.Runtime.JNINativeWrapper: the delegate Java's calls go through (the Java bridge calls it as it is).
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
