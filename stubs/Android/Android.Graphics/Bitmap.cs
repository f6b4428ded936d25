// Stand-in for Android.Graphics' Bitmap, BitmapFactory, Canvas, Matrix, Paint and Rect, handing on to
// SkiaSharp.
using System;
using System.IO;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Android.Graphics
{
	public class Bitmap : Java.Lang.Object
	{
		internal SKBitmap Pixels;
		readonly Config config;

		internal Bitmap(SKBitmap pixels, Config config)
		{
			Pixels = pixels;
			this.config = config;
		}

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			return new Bitmap(new SKBitmap(new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul)), config);
		}

		// The part (x, y, width, height) of the source, transformed by the matrix and moved back to (0, 0).
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			var matrix = m?.Value ?? SKMatrix.Identity;
			var bounds = matrix.MapRect(new SKRect(0, 0, width, height));
			var result = new SKBitmap(new SKImageInfo((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), SKColorType.Rgba8888, SKAlphaType.Premul));
			using (var canvas = new SKCanvas(result))
			using (var paint = new SKPaint { FilterQuality = filter ? SKFilterQuality.Low : SKFilterQuality.None })
			{
				canvas.Translate(-bounds.Left, -bounds.Top);
				canvas.Concat(in matrix);
				canvas.DrawBitmap(source.Pixels, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height), paint);
			}
			return new Bitmap(result, source.config);
		}

		// Copies the buffer's bytes (RGBA, row after row) into the pixels, from the buffer's position on.
		public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
		{
			var bytes = ((Java.Nio.ByteBuffer)src).Array;
			int count = Math.Min(Pixels.ByteCount, bytes.Length - src.Position);
			Marshal.Copy(bytes, src.Position, Pixels.GetPixels(), count);
			src.Position += count;
			Pixels.NotifyPixelsChanged();
		}

		public Config GetConfig()
		{
			return config;
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			using (var image = SKImage.FromBitmap(Pixels))
			using (var data = image.Encode(format.Format, quality))
			{
				if (data == null)
					return false;
				data.SaveTo(stream);
				return true;
			}
		}

		public void Recycle()
		{
			Pixels.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Pixels.Dispose();
			base.Dispose(disposing);
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			internal readonly SKEncodedImageFormat Format;

			CompressFormat(SKEncodedImageFormat format)
			{
				Format = format;
			}

			public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
		}
	}

	public static class BitmapFactory
	{
		// The picture file of a drawable resource; null when it cannot be decoded.
		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
		{
			var pixels = SKBitmap.Decode(Android.Content.Res.Resources.FileOf(id));
			return pixels == null ? null : new Bitmap(pixels, Bitmap.Config.Argb8888);
		}
	}

	public class Canvas : Java.Lang.Object
	{
		readonly SKCanvas canvas;

		public Canvas(Bitmap bitmap)
		{
			canvas = new SKCanvas(bitmap.Pixels);
		}

		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
		{
			canvas.DrawBitmap(bitmap.Pixels, left, top);
			canvas.Flush();
		}
	}

	public class Matrix : Java.Lang.Object
	{
		internal SKMatrix Value = SKMatrix.Identity;

		public void SetScale(float sx, float sy)
		{
			Value = SKMatrix.CreateScale(sx, sy);
		}
	}

	public class Paint : Java.Lang.Object
	{
		// Whether the device's fonts (the default one or a fallback) have glyphs for every character.
		public bool HasGlyph(string @string)
		{
			for (int i = 0; i < @string.Length; i += char.IsSurrogatePair(@string, i) ? 2 : 1)
			{
				int c = char.ConvertToUtf32(@string, i);
				if (!char.IsWhiteSpace(@string, i) && SKFontManager.Default.MatchCharacter(c) == null)
					return false;
			}
			return true;
		}
	}

	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;

		public Rect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

	// The app only names it in a `using static` directive.
	public class BlurMaskFilter : Java.Lang.Object
	{
	}
}
