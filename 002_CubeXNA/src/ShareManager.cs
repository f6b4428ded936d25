/*
 * Shares the current solve with other apps. CreateIntent builds a text from the puzzle name and
 * either the move count or the solve time. TakeScreenshot then reads the GL framebuffer into a
 * square, vertically flipped JPEG in the app's files directory, which is passed on through a
 * FileProvider URI. Each public Share method builds that intent, sometimes pins it to one app
 * package, opens a chooser and sends an analytics event.
 */
using System;
using Android.App;
using Android.Content;
using Android.Opengl;
using Android.Preferences;
using Java.IO;
using Java.Nio;
using Microsoft.Xna.Framework;
using AndroidX.Core.Content;
using File = Java.IO.File;

namespace CubeXNA;

public class ShareManager
{
	public static bool permissionAsked;
	public enum ShareType { Facebook = 1, Twitter = 2, Instagram = 3, Other = 4, ShareFromSettingsMenu = 100 }


	private static string GetImagePath()
	{
		return Game.Activity.FilesDir.AbsolutePath + File.Separator + "screenshot.jpg";
	}

	/// <summary>
	/// Reads the framebuffer of the GL context that is current on the calling thread, sized by the
	/// root view, at 4 RGBA bytes per pixel.
	/// </summary>
	private static void TakeScreenshot()
	{
		var path = GetImagePath();
		Android.Views.View view = Game.Activity.Window.DecorView.RootView;
		
		int width = view.Width;
		int height = view.Height;
		ByteBuffer buffer = ByteBuffer.AllocateDirect(width * height * 4);
		buffer.Order(ByteOrder.LittleEndian);

		GLES20.GlReadPixels(0, 0, width, height, GLES20.GlRgba, GLES20.GlUnsignedByte, buffer);
		// Rewind moves the position back to the start so CopyPixelsFromBuffer reads from the first
		// byte.
		buffer.Rewind();

		var bitmap = Android.Graphics.Bitmap.CreateBitmap(width, height, Android.Graphics.Bitmap.Config.Argb8888);
		bitmap.CopyPixelsFromBuffer(buffer);

		// create a matrix for the manipulation
		Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
		// flip vertically
		matrix.SetScale(1, -1);
		// GL returns rows starting from the bottom, which is why the image is flipped. The capture
		// is padded to a square of side max(width, height) with the short side centred: 1080×1920
		// gives a size of 1920 and a shift of 420 on X.
		int size = Math.Max(width, height);
		int nonSize = Math.Min(width, height);
    
		var newSquare = Android.Graphics.Bitmap.CreateBitmap(size, size, bitmap.GetConfig());
		Android.Graphics.Canvas canvas = new Android.Graphics.Canvas(newSquare);

		float shift = size / 2f - (nonSize) / 2f;
		canvas.DrawBitmap(bitmap,height > width ? shift : 0 ,  width > height ? shift : 0, null);
		
		// The flip is applied while copying the padded square. The source bitmaps are recycled
		// after the JPEG is written at quality 100.
		using (Android.Graphics.Bitmap resizedBitmap = Android.Graphics.Bitmap.CreateBitmap(newSquare, 0, 0, size, size, matrix, false))
		{
			using (System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
			{
				resizedBitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
				stream.Flush();
				stream.Close();
			}
			// recycle the images
			bitmap.Recycle();
			newSquare.Recycle();
			resizedBitmap.Recycle();		
		}
	}


	private static Intent CreateIntent(ShareType shareType)
	{
		Intent sendIntent = new Intent(Android.Content.Intent.ActionSend);
		sendIntent.SetType("image/*");
		// The puzzle name comes from a string resource named after the puzzle type with
		// "_original" added.
		string resourceCode = Activity1.MyGame.GetCurrentPuzzleType() + "_original";
		int resourceID = Game.Activity.Resources.GetIdentifier(resourceCode, "string", Activity1.me.PackageName);
		int resourceSub;
		string second;
		// In moves-only timer mode the text shows the turn count; otherwise it shows the formatted
		// solve time.
		if (Activity1.MyGame.GetCurrentTimerMode() == TimerMode.OnlyMoves)
		{
			resourceSub = Resource.String.text_shareTextMovesmode;
			second = Activity1.MyGame.CurrentTurnCount().ToString();
		}
		else
		{
			resourceSub = Resource.String.text_shareText;
			second = Activity1.MyGame.GetSolveTime(true);
		}
	
		sendIntent.PutExtra(Intent.ExtraText, string.Format(Game.Activity.Resources.GetString(resourceSub), Game.Activity.Resources.GetString(resourceID), second));

		// If the screenshot or the URI lookup fails, the error is swallowed and the intent is
		// still returned with text only.
		try
		{
			TakeScreenshot();
			File file = new File(GetImagePath());

			Android.Net.Uri uri = FileProvider.GetUriForFile(Game.Activity, "com.norvilix.cuber", file);
			sendIntent.PutExtra(Android.Content.Intent.ExtraStream, uri);
			// This grant lets the receiving app read the file through the content URI.
			sendIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
		}
		catch (Exception)
		{
		}
		return sendIntent;
	}

	public static void ShareViaFacebook()
	{
		Intent sendIntent = CreateIntent(ShareType.Facebook);
		if (sendIntent == null) return;
		// SetPackage limits the chooser to one installed app package.
		sendIntent.SetPackage("com.facebook.katana");
		Game.Activity.StartActivity(Intent.CreateChooser(sendIntent, "Share to"));
		Activity1.MyGame.SendEvent("share", "facebook", "hz", 1);
	}

	public static void ShareViaTwitter()
	{
		Intent sendIntent = CreateIntent(ShareType.Twitter);
		if (sendIntent == null) return;
		sendIntent.SetPackage("com.twitter.android");
		Game.Activity.StartActivity(Intent.CreateChooser(sendIntent, "Share to"));
		Activity1.MyGame.SendEvent("share", "twitter", "hz", 1);
	}

	public static void ShareViaInstagram()
	{
		Intent sendIntent = CreateIntent(ShareType.Instagram);
		if (sendIntent == null) return;
		sendIntent.SetPackage("com.instagram.android");
		Game.Activity.StartActivity(Intent.CreateChooser(sendIntent, "Share to"));
		Activity1.MyGame.SendEvent("share", "instagram", "hz", 1);
	}

	public static void ShareViaOther()
	{
		Intent sendIntent = CreateIntent(ShareType.Other);
		if (sendIntent == null) return;
		Game.Activity.StartActivity(Intent.CreateChooser(sendIntent, "Share to"));
		Activity1.MyGame.SendEvent("share", "other", "hz", 1);
	}

	
	public static void ShareGame()
	{
		Intent sendIntent = CreateIntent(ShareType.ShareFromSettingsMenu);
		if (sendIntent == null) return;
		// Replaces the solve text with a general game text but keeps the screenshot.
		sendIntent.RemoveExtra(Intent.ExtraText);
		sendIntent.PutExtra(Intent.ExtraText,
			Game.Activity.Resources.GetString(Resource.String.text_shareGameText));
		Game.Activity.StartActivity(Intent.CreateChooser(sendIntent, "Share to"));
		Activity1.MyGame.SendEvent("share", "settings", "hz", 1);
	}
}
