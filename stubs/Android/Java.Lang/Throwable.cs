// Stand-in for Java.Lang.Throwable and Java.Lang.Exception: a Java exception seen in C#. The Java
// bridge throws them for Java's errors (no such class or method); Android's checked exceptions derive
// from Exception.
namespace Java.Lang
{
    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }

        public void PrintStackTrace() => System.Console.Error.WriteLine(this);
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}
