// Stand-in for the Java enums of the ad SDK: the constants are the enum class's public static fields of
// its own type and take their names from them (values() in declaration order, valueOf(name)).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AdSdkJava
{
    public abstract class JavaEnum
    {
        static IEnumerable<FieldInfo> Constants(Type cls) => cls.GetFields(BindingFlags.Public | BindingFlags.Static).Where(field => field.FieldType == cls);

        public override string ToString() => Constants(GetType()).First(field => field.GetValue(null) == this).Name;

        public static object dispatchStatic(Type cls, string name, object[] args)
        {
            if (name == "values" && args.Length == 0)
                return Constants(cls).Select(field => field.GetValue(null)).ToArray();
            if (name == "valueOf" && args.Length == 1)
                return Constants(cls).FirstOrDefault(field => field.Name == (string)args[0])?.GetValue(null)
                    ?? throw new Java.Lang.Exception("java.lang.IllegalArgumentException: No enum constant " + cls.FullName + "." + args[0]);
            throw new Java.Lang.Exception("java.lang.NoSuchMethodError: " + cls.FullName + "." + name);
        }
    }
}
