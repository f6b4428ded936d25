// Stand-in for Android.Runtime.XAPeerMembers: the peer members of a bound Java type (Java.Interop.JniPeerMembers).
using System;
using Java.Interop;

namespace Android.Runtime
{
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }
}
