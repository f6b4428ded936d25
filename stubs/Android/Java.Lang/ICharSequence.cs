// Stand-in for Java.Lang.ICharSequence: Java text (its C# text is ToString()).
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject
    {
    }
}
