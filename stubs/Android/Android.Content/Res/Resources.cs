// Stand-in for Android.Content.Res.Resources, Configuration and AssetManager. Resource names and ids
// come from the app's designer class (_Microsoft.Android.Resource.Designer.ResourceConstant, by
// reflection), values from the app's Resources/ folder (values/strings.xml, layout/, anim/, drawable/);
// assets are the files of the app's output folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
	[Flags]
	public enum UiMode
	{
		NightNo = 0x10,
		NightYes = 0x20,
		NightMask = 0x30,
	}

	public class Configuration : Java.Lang.Object
	{
		public UiMode UiMode { get; set; }
	}

	public class Resources : Java.Lang.Object
	{
		// Designer nested class name for each resource type, and the folder its files are in.
		static readonly Dictionary<string, string> classOfType = new Dictionary<string, string>
		{
			["string"] = "String", ["drawable"] = "Drawable", ["layout"] = "Layout", ["id"] = "Id", ["anim"] = "Animation",
		};
		static Dictionary<int, (string Type, string Name)> byId;
		static Dictionary<string, string> strings;

		public Configuration Configuration
		{
			get { return new Configuration { UiMode = Device.NightMode ? UiMode.NightYes : UiMode.NightNo }; }
		}

		public DisplayMetrics DisplayMetrics
		{
			get { return new DisplayMetrics(); }
		}

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			string nested;
			if (defPackage != Device.PackageName || !classOfType.TryGetValue(defType, out nested))
				return 0;
			var field = Device.AppAssembly.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant+" + nested)?.GetField(name);
			return field == null ? 0 : (int)field.GetValue(null);
		}

		public string GetString(int id)
		{
			var (type, name) = Find(id);
			if (type != "string")
				throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
			if (strings == null)
			{
				var file = XDocument.Load(Path.Combine(Device.AppFolder, "Resources", "values", "strings.xml"));
				strings = file.Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => Unescape(e.Value));
			}
			string value;
			if (!strings.TryGetValue(name, out value))
				throw new NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + name + ")");
			return value;
		}

		// The type ("string", "drawable", "layout", "id", "anim") and name of a resource id.
		internal static (string Type, string Name) Find(int id)
		{
			if (byId == null)
			{
				var map = new Dictionary<int, (string, string)>();
				foreach (var pair in classOfType)
				{
					var nested = Device.AppAssembly.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant+" + pair.Value);
					if (nested == null)
						continue;
					foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
						map[(int)field.GetValue(null)] = (pair.Key, field.Name);
				}
				byId = map;
			}
			(string, string) found;
			if (!byId.TryGetValue(id, out found))
				throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
			return found;
		}

		// The file of a drawable, layout or animation resource.
		internal static string FileOf(int id)
		{
			var (type, name) = Find(id);
			string folder = Path.Combine(Device.AppFolder, "Resources", type);
			return Directory.GetFiles(folder, name + ".*").FirstOrDefault()
				?? throw new NotFoundException("File for resource ID #0x" + id.ToString("x") + " (" + type + "/" + name + ")");
		}

		// Android's string escapes: \n, \t, \', \", \\, and surrounding quotes.
		static string Unescape(string value)
		{
			value = value.Trim();
			if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
				value = value.Substring(1, value.Length - 2);
			var text = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (c == '\\' && i + 1 < value.Length)
				{
					c = value[++i];
					text.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
					text.Append(c);
			}
			return text.ToString();
		}

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class AssetManager : Java.Lang.Object
	{
		public Stream Open(string fileName)
		{
			return File.OpenRead(Path.Combine(Device.AppFolder, fileName));
		}
	}
}
