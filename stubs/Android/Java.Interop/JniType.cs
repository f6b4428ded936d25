// Stand-in for Java.Interop.JniType: a Java class by its JNI name, with a handle to its class object.
namespace Java.Interop
{
    public sealed class JniType
    {
        public JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JavaBridge.ClassRef(name), JniObjectReferenceType.Global);
        }

        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }
}
