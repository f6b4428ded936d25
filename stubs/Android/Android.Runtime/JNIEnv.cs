// Stand-in for Android.Runtime.JNIEnv: the raw JNI calls a binding makes, on the Java bridge's
// handle table (Java.Interop.JavaBridge).
using System;
using Java.Interop;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => JavaBridge.NewRef(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
            => (string)JavaBridge.FromJava(value, transfer, typeof(string));

        /// <summary>
        /// Local and global references are both made by NewRef and freed by DeleteRef here. JNI
        /// keeps them as separate kinds.
        /// </summary>
        public static void DeleteLocalRef(IntPtr handle) => JavaBridge.DeleteRef(handle);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => JavaBridge.NewRef(JavaBridge.ToJava(value));

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var javaArray = (object[])JavaBridge.Resolve(array_ptr);
            if (javaArray == null)
                return null;
            var array = Array.CreateInstance(element_type, javaArray.Length);
            for (int i = 0; i < javaArray.Length; i++)
                array.SetValue(JavaBridge.FromJava(javaArray[i], element_type), i);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(array_ptr);
            return array;
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            if (array == null)
                return IntPtr.Zero;
            var javaArray = new object[array.Length];
            CopyArray(array, javaArray);
            return JavaBridge.NewRef(javaArray);
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var javaArray = (object[])JavaBridge.Resolve(src);
            for (int i = 0; i < dest.Length; i++)
                dest[i] = (T)JavaBridge.FromJava(javaArray[i], typeof(T));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest) => CopyArray(src, (object[])JavaBridge.Resolve(dest));

        static void CopyArray<T>(T[] src, object[] javaArray)
        {
            for (int i = 0; i < src.Length; i++)
                javaArray[i] = JavaBridge.ToJava(src[i]);
        }

        /// <summary>
        /// The class is not part of the id here, though JNI field and method ids belong to a class.
        /// GetStaticObjectField passes the class in again, and GetMethodID ignores it.
        /// </summary>
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => JavaBridge.MemberId(name, sig);

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => JavaBridge.NewRef(JavaBridge.GetStaticById(jclass, jfieldID));

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaBridge.MemberId(name, signature);

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaBridge.NewRef(JavaBridge.CallById(jobject, jmethod, null));

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
            => (bool)JavaBridge.Primitive(JavaBridge.CallById(jobject, jmethod, parms), typeof(bool));

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaBridge.CallById(jobject, jmethod, parms);

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaBridge.IsInstanceOf(obj, clazz);

        public static string GetClassNameFromInstance(IntPtr jobject) => JavaBridge.ClassName(jobject).Replace('/', '.');

        public static IntPtr GetObjectClass(IntPtr jobject) => JavaBridge.ClassOf(jobject);

        public static IntPtr NewGlobalRef(IntPtr jobject) => JavaBridge.NewRef(JavaBridge.Resolve(jobject));

        public static void DeleteGlobalRef(IntPtr jobject) => JavaBridge.DeleteRef(jobject);
    }
}
