// Stand-in for Android.Runtime.JavaList<T>, JavaDictionary<K, V> and JavaSet<T>: a Java List, Map or
// Set handle read into a C# collection, and a C# collection made into a new Java one.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => (IList<T>)JavaBridge.FromJava(handle, transfer, typeof(IList<T>));

        public static IntPtr ToLocalJniHandle(IList<T> items) => JavaBridge.NewRef(JavaBridge.ToJava(items));
    }

    public static class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => (IDictionary<K, V>)JavaBridge.FromJava(handle, transfer, typeof(IDictionary<K, V>));

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => JavaBridge.NewRef(JavaBridge.ToJava(dictionary));
    }

    public static class JavaSet<T>
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => (ICollection<T>)JavaBridge.FromJava(handle, transfer, typeof(ICollection<T>));
    }
}
