// Stand-in for the Java VM behind Mono.Android's bridge: the table of JNI handles and the calls that
// go by JNI class name and member name to the Java side.
//
// The Java side is C# code in the assemblies named by [assembly: AssemblyMetadata("JavaLibrary",
// "<assembly>")] on a loaded assembly (as a binding carries its .aar). There a Java class is the type
// whose full name is the JNI name ('/' as '.', '$' as '+'), and a call reaches its public member of
// the Java name: constructor, method, field (a static field may be a property). A method name no
// member has goes to the class's public `object dispatch(string name, object[] args)`, or for a static
// call `static object dispatchStatic(Type cls, string name, object[] args)`.
// Java values are plain objects: a String is a string, an array object[], a List List<object>, a Map
// Dictionary<object, object>, a Set HashSet<object>, a primitive boxed. A Java.Lang.Object made in C#
// is its own Java object: Java's calls on it reach its managed methods through their [Register]
// handlers, as a callable wrapper's would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaBridge
    {
        // A Java class object (what a jclass handle refers to).
        sealed class JavaClass
        {
            public JavaClass(string name) { Name = name; }
            public string Name { get; }
        }

        // A method or field id.
        sealed class JavaMember
        {
            public JavaMember(string name, string signature) { Name = name; Signature = signature; }
            public string Name { get; }
            public string Signature { get; }
        }

        static readonly object gate = new object();
        // handle -> Java object; a Java.Lang.Object made in C# is held weakly, so only C# keeps it alive.
        static readonly Dictionary<long, object> refs = new Dictionary<long, object>();
        static long lastHandle = 0x1000;
        static readonly ConditionalWeakTable<object, WeakReference<Java.Lang.Object>> peers = new ConditionalWeakTable<object, WeakReference<Java.Lang.Object>>();
        static readonly Dictionary<string, IntPtr> permanent = new Dictionary<string, IntPtr>();
        static readonly Dictionary<string, Type> javaTypes = new Dictionary<string, Type>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        static readonly List<Assembly> javaLibraries = new List<Assembly>();

        // Handles.

        internal static IntPtr NewRef(object javaObject)
        {
            if (javaObject == null)
                return IntPtr.Zero;
            lock (gate)
            {
                refs[++lastHandle] = javaObject is Java.Lang.Object managed ? new WeakReference<Java.Lang.Object>(managed) : javaObject;
                return (IntPtr)lastHandle;
            }
        }

        internal static object Resolve(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
            {
                // A handle never made or already deleted throws here, where real JNI gives no
                // exception to catch; one whose C# object has been collected gives null, where a
                // real reference would keep its object alive.
                if (!refs.TryGetValue((long)handle, out var entry))
                    throw new ArgumentException("JNI handle 0x" + ((long)handle).ToString("x") + " is not (or no longer) valid.");
                return entry is WeakReference<Java.Lang.Object> weak ? (weak.TryGetTarget(out var managed) ? managed : null) : entry;
            }
        }

        internal static void DeleteRef(IntPtr handle)
        {
            lock (gate)
                refs.Remove((long)handle);
        }

        static IntPtr Permanent(string key, Func<object> make)
        {
            lock (gate)
            {
                // Each class name, or member name and signature, gets one handle, made once and
                // handed out again on every later call, unlike JNI's FindClass, which returns a
                // new local reference each time.
                if (!permanent.TryGetValue(key, out var handle))
                    permanent[key] = handle = NewRef(make());
                return handle;
            }
        }

        internal static IntPtr ClassRef(string jniName) => Permanent("class " + jniName, () => new JavaClass(jniName));

        internal static IntPtr MemberId(string name, string signature) => Permanent("member " + name + signature, () => new JavaMember(name, signature));

        internal static object Target(IJavaPeerable self) => Resolve(((IJavaObject)self).Handle);

        // Peers: the C# object that stands for a Java object.

        internal static void Adopt(Java.Lang.Object peer)
        {
            var target = Resolve(peer.Handle);
            if (target == null || target == peer)
                return;
            lock (gate)
            {
                if (!peers.TryGetValue(target, out var existing) || !existing.TryGetTarget(out _))
                    peers.AddOrUpdate(target, new WeakReference<Java.Lang.Object>(peer));
            }
        }

        internal static void Release(Java.Lang.Object peer)
        {
            lock (gate)
            {
                if (refs.Remove((long)peer.Handle, out var target) && peers.TryGetValue(target, out var existing) && existing.TryGetTarget(out var current) && current == peer)
                    peers.Remove(target);
            }
        }

        // The existing peer of the handle's object when it is one, else a new one made by the
        // (IntPtr, JniHandleOwnership) constructor of the type, or of an interface's invoker.
        internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = Resolve(handle);
            if (target == null)
                return null;
            Java.Lang.Object existing = target as Java.Lang.Object;
            if (existing == null)
                lock (gate)
                    if (peers.TryGetValue(target, out var weak))
                        weak.TryGetTarget(out existing);
            if (existing != null && type.IsInstanceOfType(existing))
            {
                if (transfer == JniHandleOwnership.TransferLocalRef && handle != existing.Handle)
                    DeleteRef(handle);
                return existing;
            }
            if (target is Java.Lang.Object && !type.IsInterface)
                throw new InvalidCastException("Unable to convert instance of type '" + target.GetType() + "' to type '" + type + "'.");
            var peerType = type.IsInterface ? InvokerOf(type) : type;
            var constructor = peerType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null)
                ?? throw new NotSupportedException(peerType + " has no (IntPtr, JniHandleOwnership) constructor.");
            return Unwrapped(() => constructor.Invoke(new object[] { handle, transfer }));
        }

        static Type InvokerOf(Type interfaceType)
        {
            var name = interfaceType.GetCustomAttribute<RegisterAttribute>()?.Connector;
            return (string.IsNullOrEmpty(name) ? null : interfaceType.Assembly.GetType(name) ?? Type.GetType(name))
                ?? throw new NotSupportedException(interfaceType + " names no invoker in its [Register].");
        }

        // Java values and C# values.

        internal static object ToJava(object value)
        {
            switch (value)
            {
            case null:
                return null;
            case string text:
                return text;
            case IJavaObject javaObject:
                return Resolve(javaObject.Handle);
            case IDictionary map:
                var javaMap = new Dictionary<object, object>();
                foreach (DictionaryEntry entry in map)
                    javaMap[ToJava(entry.Key)] = ToJava(entry.Value);
                return javaMap;
            case IEnumerable items:
                return items.Cast<object>().Select(ToJava).ToList();
            default:
                return value;
            }
        }

        internal static object FromJava(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (typeof(IJavaObject).IsAssignableFrom(type))
                return GetObject(NewRef(value), JniHandleOwnership.TransferLocalRef, type);
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                var arguments = type.GetGenericArguments();
                if (definition == typeof(IDictionary<,>))
                {
                    // The C# collection is a copy: unlike Mono.Android's JavaDictionary, JavaList
                    // and JavaSet, which wrap the Java object, changes made to it never reach the
                    // Java side, and a Set comes back as a List.
                    var map = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(arguments));
                    foreach (DictionaryEntry entry in (IDictionary)value)
                        map.Add(FromJava(entry.Key, arguments[0]), FromJava(entry.Value, arguments[1]));
                    return map;
                }
                if (definition == typeof(IList<>) || definition == typeof(ICollection<>))
                {
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(arguments));
                    foreach (var item in (IEnumerable)value)
                        list.Add(FromJava(item, arguments[0]));
                    return list;
                }
            }
            return value;
        }

        internal static object FromJava(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            var value = FromJava(Resolve(handle), type);
            // Only TransferLocalRef frees the handle here; a handle passed with TransferGlobalRef
            // stays in the table, where Mono.Android would delete the global reference.
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteRef(handle);
            return value;
        }

        internal static object Primitive(object value, Type type) => value == null ? Activator.CreateInstance(type) : Convert.ChangeType(value, type);

        // Descriptors.

        internal static (string name, string signature) SplitMember(string encodedMember)
        {
            int dot = encodedMember.IndexOf('.');
            return (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
        }

        static List<string> ParameterTypes(string signature)
        {
            var types = new List<string>();
            for (int i = 1; signature[i] != ')';)
            {
                int start = i;
                while (signature[i] == '[')
                    i++;
                i = signature[i] == 'L' ? signature.IndexOf(';', i) + 1 : i + 1;
                types.Add(signature.Substring(start, i - start));
            }
            return types;
        }

        static bool IsReference(string descriptor) => descriptor[0] == 'L' || descriptor[0] == '[';

        internal static unsafe object[] Arguments(string signature, JniArgumentValue* values)
        {
            var types = ParameterTypes(signature);
            var arguments = new object[types.Count];
            // Only boolean, int and long are read as primitives; any other primitive descriptor,
            // such as F or D, falls to the last arm and is taken as a handle, where JNI would read
            // the value itself.
            for (int i = 0; i < types.Count; i++)
                arguments[i] = types[i][0] switch
                {
                    'Z' => values[i].z,
                    'I' => values[i].i,
                    'J' => values[i].j,
                    _ => Resolve(values[i].l),
                };
            return arguments;
        }

        // The Java side.

        static Type JavaType(string jniName)
        {
            lock (gate)
            {
                if (javaTypes.TryGetValue(jniName, out var known))
                    return known;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (scanned.Add(assembly))
                        foreach (var metadata in assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
                            if (metadata.Key == "JavaLibrary")
                                javaLibraries.Add(Assembly.Load(metadata.Value));
                var typeName = jniName.Replace('/', '.').Replace('$', '+');
                var type = javaLibraries.Select(library => library.GetType(typeName)).FirstOrDefault(found => found != null);
                if (type != null)
                    javaTypes[jniName] = type;
                return type;
            }
        }

        /// <summary>
        /// Java errors here are a plain Java.Lang.Exception whose message starts with the Java
        /// error's class name, not Mono.Android's own types such as Java.Lang.NoClassDefFoundError
        /// or Java.Lang.NoSuchMethodError, so a catch by those types won't see them.
        /// </summary>
        static Type JavaTypeOrThrow(string jniName) => JavaType(jniName) ?? throw new Java.Lang.Exception("java.lang.NoClassDefFoundError: " + jniName);

        static string ClassName(object javaObject) => javaObject switch
        {
            string => "java/lang/String",
            Java.Lang.Object managed => managed.GetType().GetCustomAttribute<RegisterAttribute>(false)?.Name ?? managed.GetType().FullName.Replace('.', '/'),
            _ => javaObject.GetType().FullName.Replace('.', '/').Replace('+', '$'),
        };

        // The JNI names a Java.Lang.Object made in C# answers to: those registered on its type, base types and interfaces.
        static bool Implements(Type type, string jniName)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false)?.Name == jniName)
                    return true;
            return type.GetInterfaces().Any(i => i.GetCustomAttribute<RegisterAttribute>(false)?.Name == jniName);
        }

        static bool IsInstanceOf(object javaObject, string jniName)
        {
            if (javaObject == null)
                return false;
            if (jniName == "java/lang/Object")
                return true;
            if (javaObject is Java.Lang.Object managed)
                return Implements(managed.GetType(), jniName);
            return JavaType(jniName)?.IsInstanceOfType(javaObject) == true;
        }

        /// <summary>
        /// Overloads are matched by the runtime types of the arguments, and the first that fits
        /// wins; the JNI signature plays no part, unlike JNI, where the method id picks the exact
        /// overload. For example, arguments ("a", null) fit (string, object) but not (string, int),
        /// since null fits no value-type parameter, and a boxed int fits an int parameter but not a
        /// long one.
        /// </summary>
        static T Pick<T>(IEnumerable<T> candidates, object[] arguments) where T : MethodBase => candidates.FirstOrDefault(method =>
        {
            var parameters = method.GetParameters();
            return parameters.Length == arguments.Length && parameters.Select((p, i) => arguments[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(arguments[i])).All(fits => fits);
        });

        static object Unwrapped(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static object New(string jniName, object[] arguments)
        {
            var type = JavaTypeOrThrow(jniName);
            var constructor = Pick(type.GetConstructors(), arguments) ?? throw new Java.Lang.Exception("java.lang.NoSuchMethodError: " + jniName + ".<init>");
            return Unwrapped(() => constructor.Invoke(arguments));
        }

        internal static object CallStatic(string jniName, string name, object[] arguments)
        {
            var type = JavaTypeOrThrow(jniName);
            var method = Pick(type.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == name), arguments);
            if (method != null)
                return Unwrapped(() => method.Invoke(null, arguments));
            var dispatch = type.GetMethod("dispatchStatic", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                ?? throw new Java.Lang.Exception("java.lang.NoSuchMethodError: " + jniName + "." + name);
            return Unwrapped(() => dispatch.Invoke(null, new object[] { type, name, arguments }));
        }

        // Calls a method of a Java object: the Java side's own calls (a callback's onSuccess) come here too.
        public static object Call(object javaObject, string name, string signature, params object[] arguments)
        {
            if (javaObject == null)
                throw new Java.Lang.Exception("java.lang.NullPointerException: " + name + " called on null");
            if (javaObject is Java.Lang.Object managed)
                return CallManaged(managed, name, signature, arguments);
            var type = javaObject.GetType();
            var method = Pick(type.GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == name), arguments);
            if (method != null)
                return Unwrapped(() => method.Invoke(javaObject, arguments));
            var dispatch = type.GetMethod("dispatch", BindingFlags.Public | BindingFlags.Instance)
                ?? throw new Java.Lang.Exception("java.lang.NoSuchMethodError: " + ClassName(javaObject) + "." + name);
            return Unwrapped(() => dispatch.Invoke(javaObject, new object[] { name, arguments }));
        }

        // Java calling a Java.Lang.Object made in C#: the handler its [Register(name, signature, connector)] names.
        static object CallManaged(Java.Lang.Object managed, string name, string signature, object[] arguments)
        {
            var handler = Handler(managed.GetType(), name, signature)
                ?? throw new Java.Lang.Exception("java.lang.AbstractMethodError: " + ClassName(managed) + "." + name + signature);
            var types = ParameterTypes(signature);
            var jniArguments = new object[arguments.Length + 2];
            // The JNIEnv pointer handed to the handler is always zero here, unlike a real call
            // from Java.
            jniArguments[0] = IntPtr.Zero;
            jniArguments[1] = NewRef(managed);
            for (int i = 0; i < arguments.Length; i++)
                jniArguments[i + 2] = IsReference(types[i]) ? NewRef(arguments[i]) : arguments[i];
            try
            {
                var result = Unwrapped(() => handler.DynamicInvoke(jniArguments));
                if (result is IntPtr handle)
                {
                    var value = Resolve(handle);
                    DeleteRef(handle);
                    return value;
                }
                return result;
            }
            finally
            {
                for (int i = 1; i < jniArguments.Length; i++)
                    if (i == 1 || IsReference(types[i - 2]))
                        DeleteRef((IntPtr)jniArguments[i]);
            }
        }

        static Delegate Handler(Type type, string name, string signature)
        {
            var types = new List<Type>();
            for (var t = type; t != null; t = t.BaseType)
                types.Add(t);
            types.AddRange(type.GetInterfaces());
            foreach (var t in types)
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var register = method.GetCustomAttribute<RegisterAttribute>(false);
                    if (register == null || register.Name != name || register.Signature != signature || string.IsNullOrEmpty(register.Connector))
                        continue;
                    var connector = register.Connector.Split(':', 2);
                    var owner = connector.Length > 1 ? Type.GetType(connector[1], true) : method.DeclaringType;
                    var getter = owner.GetMethod(connector[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    return (Delegate)getter.Invoke(null, null);
                }
            return null;
        }

        internal static object GetStatic(string jniName, string name)
        {
            var type = JavaTypeOrThrow(jniName);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            var field = type.GetField(name, flags);
            if (field != null)
                return field.GetValue(null);
            var property = type.GetProperty(name, flags) ?? throw new Java.Lang.Exception("java.lang.NoSuchFieldError: " + jniName + "." + name);
            return property.GetValue(null);
        }

        static FieldInfo Field(object javaObject, string name)
            => javaObject?.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance) ?? throw new Java.Lang.Exception("java.lang.NoSuchFieldError: " + name);

        internal static object GetField(object javaObject, string name) => Field(javaObject, name).GetValue(javaObject);

        internal static void SetField(object javaObject, string name, object value) => Field(javaObject, name).SetValue(javaObject, value);

        // JNIEnv's raw calls.

        internal static unsafe object CallById(IntPtr javaObject, IntPtr methodId, JValue* parameters)
        {
            var member = (JavaMember)Resolve(methodId);
            return Call(Resolve(javaObject), member.Name, member.Signature, Arguments(member.Signature, (JniArgumentValue*)parameters));
        }

        internal static object GetStaticById(IntPtr javaClass, IntPtr fieldId)
            => GetStatic(((JavaClass)Resolve(javaClass)).Name, ((JavaMember)Resolve(fieldId)).Name);

        internal static bool IsInstanceOf(IntPtr javaObject, IntPtr javaClass)
            => IsInstanceOf(Resolve(javaObject), ((JavaClass)Resolve(javaClass)).Name);

        internal static string ClassName(IntPtr javaObject) => ClassName(Resolve(javaObject));

        internal static IntPtr ClassOf(IntPtr javaObject) => NewRef(Resolve(ClassRef(ClassName(javaObject))));
    }
}
