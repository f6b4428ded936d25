// Stand-in for Java.Nio's Buffer, ByteBuffer and ByteOrder: bytes with a position, kept in an array.
namespace Java.Nio
{
	public abstract class Buffer : Java.Lang.Object
	{
		internal int Position;

		public Buffer Rewind()
		{
			Position = 0;
			return this;
		}
	}

	public class ByteBuffer : Buffer
	{
		internal readonly byte[] Array;

		ByteBuffer(int capacity)
		{
			Array = new byte[capacity];
		}

		public static ByteBuffer AllocateDirect(int capacity)
		{
			return new ByteBuffer(capacity);
		}

		// The order matters only to reads and writes of numbers wider than a byte, which nothing makes.
		public ByteBuffer Order(ByteOrder bo)
		{
			return this;
		}
	}

	public sealed class ByteOrder : Java.Lang.Object
	{
		public static readonly ByteOrder BigEndian = new ByteOrder();
		public static readonly ByteOrder LittleEndian = new ByteOrder();
	}
}
