// Stand-in for the Java objects of the ad SDK: a Java object is a bag of named values. A Java method
// setX(value) stores X, getX() reads it back and isX() reads a flag (false until set); a class's static
// ones work on the class's own bag. The Java bridge (stubs/Android, Java.Interop.JavaBridge) sends here
// every call a Java class has no method of that name for.
using System;
using System.Collections.Generic;

namespace AdSdkJava
{
    public class JavaBag
    {
        static readonly Dictionary<Type, Dictionary<string, object>> classBags = new Dictionary<Type, Dictionary<string, object>>();
        readonly Dictionary<string, object> bag = new Dictionary<string, object>();

        protected object this[string name]
        {
            get { return bag.GetValueOrDefault(name); }
            set { bag[name] = value; }
        }

        protected IReadOnlyDictionary<string, object> Values => bag;

        protected static Dictionary<string, object> ClassBag(Type cls)
        {
            lock (classBags)
            {
                if (!classBags.TryGetValue(cls, out var classBag))
                    classBags[cls] = classBag = new Dictionary<string, object>();
                return classBag;
            }
        }

        public object dispatch(string name, object[] args) => Access(bag, GetType(), name, args);

        public static object dispatchStatic(Type cls, string name, object[] args) => Access(ClassBag(cls), cls, name, args);

        static object Access(Dictionary<string, object> bag, Type cls, string name, object[] args)
        {
            if (name.StartsWith("set") && args.Length == 1)
            {
                bag[name.Substring(3)] = args[0];
                return null;
            }
            if (name.StartsWith("get") && args.Length == 0)
                return bag.GetValueOrDefault(name.Substring(3));
            if (name.StartsWith("is") && args.Length == 0)
                return bag.GetValueOrDefault(name.Substring(2)) ?? false;
            throw new Java.Lang.Exception("java.lang.NoSuchMethodError: " + cls.FullName + "." + name);
        }
    }
}
