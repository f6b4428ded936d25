// Stand-in for Java.Interop.JniPeerMembers: a bound class's calls into Java. Each goes by the class's
// JNI name and the member's id ("name.(args)ret" for a method, "NAME.<type>" for a field, the bare
// descriptor for a constructor) to the Java side through JavaBridge.
using System;

namespace Java.Interop
{
    /// <summary>
    /// Turns each member id into a JavaBridge call on the class's JNI name and the member's name,
    /// using the descriptor only to unpack the arguments; unlike Java.Interop, it looks up no JNI
    /// class, method or field ids first.
    /// </summary>
    public class JniPeerMembers
    {
        JniType jniPeerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
            InstanceFields = new JniInstanceFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => jniPeerType ??= new JniType(JniPeerTypeName);
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }
        public JniInstanceFields InstanceFields { get; }

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            // Makes the Java object; FinishCreateInstance has nothing left to do.
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                // declaringType is not used: the object is always made of the members' own class,
                // where Java.Interop finds the constructors of declaringType's class.
                var javaObject = JavaBridge.New(members.JniPeerTypeName, JavaBridge.Arguments(constructorSignature, parameters));
                return new JniObjectReference(JavaBridge.NewRef(javaObject));
            }

            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

            public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => new JniObjectReference(JavaBridge.NewRef(Invoke(encodedMember, self, parameters)));

            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Invoke(encodedMember, self, parameters);

            public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (bool)JavaBridge.Primitive(Invoke(encodedMember, self, parameters), typeof(bool));

            public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (int)JavaBridge.Primitive(Invoke(encodedMember, self, parameters), typeof(int));

            public unsafe long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (long)JavaBridge.Primitive(Invoke(encodedMember, self, parameters), typeof(long));

            public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => InvokeVirtualInt32Method(encodedMember, self, parameters);

            public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => InvokeVirtualBooleanMethod(encodedMember, self, parameters);

            static unsafe object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var (name, signature) = JavaBridge.SplitMember(encodedMember);
                return JavaBridge.Call(JavaBridge.Target(self), name, signature, JavaBridge.Arguments(signature, parameters));
            }
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
                => new JniObjectReference(JavaBridge.NewRef(Invoke(encodedMember, parameters)));

            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
                => Invoke(encodedMember, parameters);

            public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters)
                => (bool)JavaBridge.Primitive(Invoke(encodedMember, parameters), typeof(bool));

            unsafe object Invoke(string encodedMember, JniArgumentValue* parameters)
            {
                var (name, signature) = JavaBridge.SplitMember(encodedMember);
                return JavaBridge.CallStatic(members.JniPeerTypeName, name, JavaBridge.Arguments(signature, parameters));
            }
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            /// <summary>
            /// Only the field's name is read from the id; the type after the dot is ignored, while
            /// JNI's field lookup needs it to match.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember)
                => new JniObjectReference(JavaBridge.NewRef(JavaBridge.GetStatic(members.JniPeerTypeName, JavaBridge.SplitMember(encodedMember).name)));
        }

        public sealed class JniInstanceFields
        {
            readonly JniPeerMembers members;

            internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

            /// <summary>
            /// As for static fields, only the name counts here.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
                => new JniObjectReference(JavaBridge.NewRef(JavaBridge.GetField(JavaBridge.Target(self), JavaBridge.SplitMember(encodedMember).name)));

            public bool GetBooleanValue(string encodedMember, IJavaPeerable self)
                => (bool)JavaBridge.Primitive(JavaBridge.GetField(JavaBridge.Target(self), JavaBridge.SplitMember(encodedMember).name), typeof(bool));

            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value)
                => JavaBridge.SetField(JavaBridge.Target(self), JavaBridge.SplitMember(encodedMember).name, JavaBridge.Resolve(value.Handle));

            public void SetValue(string encodedMember, IJavaPeerable self, bool value)
                => JavaBridge.SetField(JavaBridge.Target(self), JavaBridge.SplitMember(encodedMember).name, value);
        }
    }
}
