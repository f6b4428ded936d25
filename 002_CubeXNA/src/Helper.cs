/*
 * Static helpers for the game: ray–triangle and XZ line intersection, angle and vector arithmetic,
 * base64 and XOR text transforms, typed access to the app's default Android shared preferences,
 * score reporting through Activity1, and a background region lookup. The two vault structs store a
 * value shifted by a random offset, and Get takes that offset back off.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Android.App;
using Android.Content;
using Android.Preferences;
using Java.IO;
using Microsoft.Xna.Framework;
using Environment = System.Environment;

namespace CubeXNA
{
	/// <summary>
	/// Intersects measures both edges from vertex1, and the order of the corners does not change
	/// whether a hit is found.
	/// </summary>
	public struct Triangle
	{
		public Vector3 vertex1;
		public Vector3 vertex2;
		public Vector3 vertex3;

		public Triangle(Vector3 v1, Vector3 v2, Vector3 v3)
		{
			vertex1 = v1;
			vertex2 = v2;
			vertex3 = v3;
		}
	}
	
	
	/// <summary>
	/// Stores value + r, where r is a random number in [0, Int32.MaxValue - 100000), and Get
	/// subtracts r again. If the sum passes Int32.MaxValue it wraps under unchecked arithmetic, the
	/// C# default, and wraps back in Get. Before any Set, Get returns 0.
	/// </summary>
	public struct IntSafeVault
	{
		private int m_value;
		private int r;
		private Random randomizer;

		public void Set(int value)
		{
			if (randomizer == null)
				randomizer = new Random();

			r = randomizer.Next(0, Int32.MaxValue - 100000);
			m_value = value;
			m_value += r;
		}

		public int Get()
		{
			return m_value - r;
		}
	}

	/// <summary>
	/// Works like IntSafeVault but for TimeSpan, with a random offset below one day. With an offset
	/// of 5:03:07.250, a 90 s value is stored as 5:04:37.250. TimeSpan addition throws
	/// OverflowException near TimeSpan.MaxValue.
	/// </summary>
	public struct TimeSafeVault
	{
		private TimeSpan m_value;
		private TimeSpan r;
		private Random randomizer;

		public void Set(System.TimeSpan value)
		{
			if (randomizer == null)
				randomizer = new Random();

			r = new TimeSpan(0, randomizer.Next(0, 24), randomizer.Next(0, 60), randomizer.Next(0, 60), randomizer.Next(0, 1000));

			m_value = value;
			m_value += r;
		}

		public TimeSpan Get()
		{
			return m_value - r;
		}
	}
	
	
	
	public static class Helper 
	{
		/// <summary>
		/// Only FetchUserState sets this, and only ever to true.
		/// </summary>
		public static bool IsAllowedLDU = false;
		/// <summary>
		/// Returns the ray parameter t, measured in units of ray.Direction's length, or null on a
		/// miss, by solving for barycentric u, v and t. For example, a ray from (0,0,-1) along
		/// (0,0,1) against the triangle (0,0,0),(1,0,0),(0,1,0) gives determinant -1, u 0, v 0 and
		/// t 1. The sign of the determinant is never checked, so either face counts as a hit.
		/// </summary>
		public static float? Intersects(this Ray ray, Triangle triangle)
		{
			Vector3 edge1;
			Vector3.Subtract(ref triangle.vertex2, ref triangle.vertex1, out edge1);

			Vector3 edge2;
			Vector3.Subtract(ref triangle.vertex3, ref triangle.vertex1, out edge2);

			Vector3 directionCrossEdge2;
			Vector3.Cross(ref ray.Direction, ref edge2, out directionCrossEdge2);

			float determinant;
			Vector3.Dot(ref edge1, ref directionCrossEdge2, out determinant);

			// float.Epsilon is the smallest positive float, so only a determinant of exactly zero
			// is rejected here.
			if (determinant > -float.Epsilon && determinant < float.Epsilon)
			{
				return null; //parallel.
			}

			float inverseDeterminant = 1f / determinant;

			Vector3 distanceVector;
			Vector3.Subtract(ref ray.Position, ref triangle.vertex1, out distanceVector);

			float triangleU;
			Vector3.Dot(ref distanceVector, ref directionCrossEdge2, out triangleU);
			triangleU *= inverseDeterminant;

			if (triangleU < 0f || triangleU > 1f)
			{
				return null; //intersection is out of bound, so there is no intersection.
			}

			Vector3 distanceCrossEdge1;
			Vector3.Cross(ref distanceVector, ref edge1, out distanceCrossEdge1);

			float triangleV;
			Vector3.Dot(ref ray.Direction, ref distanceCrossEdge1, out triangleV);
			triangleV *= inverseDeterminant;

			if (triangleV < 0f || triangleU + triangleV > 1f)
			{
				return null; //intersection is out of bound, so there is no intersection.
			}

			//By here, we know that the ray intersects with the triangle. But "how close is it?"
			float rayDistance;
			Vector3.Dot(ref edge2, ref distanceCrossEdge1, out rayDistance);
			rayDistance *= inverseDeterminant;

			if (rayDistance < 0)
			{
				return null; //the triangle is behind the ray.
			}

			return rayDistance;
		}
		
		/// <summary>
		/// Equals ((v1 - v0) + (v2 - v0)) * delta. For example, v0 at the origin, v1 (1,0,0), v2
		/// (3,0,0) and delta 0.5 give (2,0,0).
		/// </summary>
		public static Vector3 GetDeltaVector(Vector3 v0, Vector3 v1, Vector3 v2, float delta) {
			return (v1 + v2 - 2.0f * v0) * delta;
		}
		
		/// <summary>
		/// Returns angle1 - angle2 in radians after a single ±360° fold: 350° and 10° give 340°,
		/// which folds to -20°. The clipped angles keep their sign, so only differences within
		/// ±540° end up in [-180°, 180°].
		/// </summary>
		public static float FindAngleDelta(float angle1, float angle2)
		{
			var a = ClipAngleTo0_360(MathHelper.ToDegrees(angle1)) - ClipAngleTo0_360(MathHelper.ToDegrees(angle2));
			if (a < -180)
				a += 360;
			else if (a > 180)
				a -= 360;
			return MathHelper.ToRadians(a);
		}

		public static float ClipAngleTo0_360(float Angle) {
			// The % operator keeps the sign of the dividend, so 370 gives 10 while -30 stays -30.
			return Angle % 360;
		}

		/// <summary>
		/// Crosses the infinite lines through each pair of points in the XZ plane, writing each as
		/// a·x + b·z = c and solving by Cramer's rule; the Y values are ignored. For example,
		/// (0,0,0)-(2,0,2) and (0,0,2)-(2,0,0) give delta -8 and the point (1,0,1). A real crossing
		/// at the origin returns the same Vector3.Zero as parallel lines.
		/// </summary>
		public static Vector3 IntersectXZ(Vector3 line1V1, Vector3 line1V2, Vector3 line2V1, Vector3 line2V2)
		{
			float a1 = line1V2.Z - line1V1.Z;
			float b1 = line1V1.X - line1V2.X;
			float c1 = a1 * line1V1.X + b1 * line1V1.Z;

			float a2 = line2V2.Z - line2V1.Z;
			float b2 = line2V1.X - line2V2.X;
			float c2 = a2 * line2V1.X + b2 * line2V1.Z;

			float delta = a1 * b2 - a2 * b1;
			//If lines are parallel, the result is Vector3.Zero.
			return delta == 0 ? Vector3.Zero : new Vector3((b2 * c1 - b1 * c2) / delta, 0,(a1 * c2 - a2 * c1) / delta);
		}

		
		
		public static string Base64Encode(string plainText) 
		{
			var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
			return System.Convert.ToBase64String(plainTextBytes);
		}

		public static string Base64Decode(string base64EncodedData) {
			var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
			return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
		}

		/// <summary>
		/// XORs each character with the key character at index i modulo the key length, so a second
		/// call with the same key restores the text. With the key "ab", index 2 uses 'a' again.
		/// </summary>
		public static string EncryptOrDecrypt(string text, string key)
		{
			var encrypted = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; ++i)
			{ 
				// entire ASCII character set
				encrypted.Append((char)(text[i] ^ key[i % key.Length]));
			}
			return encrypted.ToString();
		}
		
		

		public static void ReportScore(long time, PuzzleType type, int size, int moves)
		{
			// Drops scores whose time is below 1 or whose size is 1 or less, and drops a size-2
			// Pyramid.
			if (time < 1 || size <= 1) return;
			if (type == PuzzleType.Pyramid && size == 2) return;
			Activity1.PublishScore(time, type, size, moves);
		}
		public static bool StorageHasKey(string key) {
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Contains(key);
		}
		public static string StorageGetString(string key, string def = "")
		{
			// def is returned only when the key is missing.
			if (!StorageHasKey(key)) return def;
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetString(key, null);
		}
		public static int StorageGetInt(string key, int def) {
			if (!StorageHasKey(key)) return def;
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetInt(key, def);
		}
		public static bool StorageGetBool(string key, bool def = false) {
			if (!StorageHasKey(key)) return def;
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetBoolean(key, def);
		}
		public static void StorageDeleteKey(string key) {
			// Apply updates the in-memory preferences at once and writes to disk in the
			// background, so a read right after sees the change.
			var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit();
			editor.Remove(key);
			editor.Apply();
		}

		public static void StorageSetString(string key, string value)
		{
			var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit();
			editor.PutString(key, value);
			editor.Apply();
		}

		public static void StorageSetInt(string key, int value)
		{
			var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit();
			editor.PutInt(key, value);
			editor.Apply();
		}

		public static void StorageSetBool(string key, bool value)
		{
			var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit();
			editor.PutBoolean(key, value);
			editor.Apply();
		}

		public static string GetLocalizedString(string key)
		{
			return Activity1.me.Resources.GetString(Activity1.me.Resources.GetIdentifier(key, "string", Activity1.me.PackageName));
		}

		public static void SetAppWatched(string appId, bool watched)
		{
			var editor = PreferenceManager.GetDefaultSharedPreferences(Activity1.me).Edit();
			editor.PutBoolean(appId, watched);
			editor.Apply();
		}

        public static bool IsAppWatched(string appId)
        {
            return PreferenceManager.GetDefaultSharedPreferences(Activity1.me).GetBoolean(appId, false);
        }
        
        public static int AppAppearedCount(string appId)
        {
            // Reads the key appId + "_count", for example "x_count", and returns 0 when it is
            // absent.
            return PreferenceManager.GetDefaultSharedPreferences(Activity1.me).GetInt(appId+"_count", 0);
        }

        public static string BuildNumber()
        {
	        var packageInfo = Activity1.me.PackageManager.GetPackageInfo(Activity1.me.PackageName, 0);
            // LongVersionCode exists from API 28 on; older releases only have the int VersionCode.
            if ((int)(Android.OS.Build.VERSION.SdkInt) >= 28)
            {
                return packageInfo.LongVersionCode.ToString();
            }
            return packageInfo.VersionCode.ToString();
        }
        public static void ShowForcedUpdateDialog(string link)
        {
	        Activity1.ShowForcedUpdateDialog(link);
        }
        
        public static int GetCurrentTheme()
        {
            return Activity1.me.selectedTheme;
        } 
        
        public static Environment.SpecialFolder GetDocumentsFolder()
        {
            return Environment.SpecialFolder.UserProfile;
        }

        

        /// <summary>
        /// Because this is async void, callers cannot await it, and IsAllowedLDU changes whenever
        /// the reply arrives. The "regionUrl" preference can override the lookup URL.
        /// </summary>
        public static async void FetchUserState()
        {
	        var stateCodes = new[] { "CA", "VA", "CO", "CT", "UT" };
	        try
	        {
		        WebRequest request = WebRequest.Create(StorageGetString("regionUrl", "https://ipapi.co/region_code/"));
		        using WebResponse response = await request.GetResponseAsync();
		        using StreamReader reader =  new StreamReader(response.GetResponseStream(), Encoding.UTF8);
		        var data = reader.ReadToEnd();
		        // The response body must equal one of the codes exactly, including case and
		        // whitespace. Any error is swallowed and leaves the flag unchanged.
		        if (stateCodes.Contains(data)) IsAllowedLDU = true;
	        }
	        catch (Exception)
	        {
	        }
        }
    }
}
