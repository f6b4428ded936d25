// Stand-in for Android.Opengl.GLES20: reads the pixels of the game's current GL context (libGL).
using System.Runtime.InteropServices;

namespace Android.Opengl
{
	public static class GLES20
	{
		public const int GlRgba = 0x1908;
		public const int GlUnsignedByte = 0x1401;

		[DllImport("libGL.so.1")]
		static extern unsafe void glReadPixels(int x, int y, int width, int height, int format, int type, byte* pixels);

		// Fills the buffer from its position on; call it on the game's thread.
		public static unsafe void GlReadPixels(int x, int y, int width, int height, int format, int type, Java.Nio.Buffer pixels)
		{
			fixed (byte* p = ((Java.Nio.ByteBuffer)pixels).Array)
				glReadPixels(x, y, width, height, format, type, p + pixels.Position);
		}
	}
}
