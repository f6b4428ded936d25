// Stand-in for Java.Interop.IJavaPeerable.
namespace Java.Interop
{
    public interface IJavaPeerable
    {
    }
}
