// Stand-in for Android.Content.ISharedPreferences: preferences kept in an XML file under the app's
// data folder (shared_prefs/<name>.xml, in Android's own format), one instance per file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content
{
	/// <summary>
	/// Only these getters are here. Android's interface also has GetAll, GetFloat, GetStringSet and
	/// change listeners.
	/// </summary>
	public interface ISharedPreferences : IJavaObject
	{
		bool Contains(string key);
		string GetString(string key, string defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		bool GetBoolean(string key, bool defValue);
		ISharedPreferencesEditor Edit();
	}

	/// <summary>
	/// This editor has no Clear, Commit or PutFloat, which Android's has.
	/// </summary>
	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor Remove(string key);
		void Apply();
	}

	sealed class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferencesFile> open = new Dictionary<string, SharedPreferencesFile>();
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		SharedPreferencesFile(string path)
		{
			this.path = path;
			if (!File.Exists(path))
				return;
			foreach (var e in XDocument.Load(path).Root.Elements())
			{
				string key = (string)e.Attribute("name");
				string value = (string)e.Attribute("value");
				// Elements with any other name, such as Android's float and set entries, are
				// skipped. The next Write leaves them out of the file.
				switch (e.Name.LocalName)
				{
				case "string": values[key] = e.Value; break;
				case "int": values[key] = int.Parse(value); break;
				case "long": values[key] = long.Parse(value); break;
				case "boolean": values[key] = bool.Parse(value); break;
				}
			}
		}

		public static SharedPreferencesFile Get(string path)
		{
			lock (open)
			{
				SharedPreferencesFile prefs;
				if (!open.TryGetValue(path, out prefs))
					open[path] = prefs = new SharedPreferencesFile(path);
				return prefs;
			}
		}

		public bool Contains(string key)
		{
			lock (values)
				return values.ContainsKey(key);
		}

		// A value of another type throws, as Java's ClassCastException does.
		T Get<T>(string key, T defValue)
		{
			lock (values)
			{
				object value;
				return values.TryGetValue(key, out value) ? (T)value : defValue;
			}
		}

		public string GetString(string key, string defValue) { return Get(key, defValue); }
		public int GetInt(string key, int defValue) { return Get(key, defValue); }
		public long GetLong(string key, long defValue) { return Get(key, defValue); }
		public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }

		public ISharedPreferencesEditor Edit()
		{
			return new Editor(this);
		}

		void Write()
		{
			var map = new XElement("map", values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => v.Value is string s
				? new XElement("string", new XAttribute("name", v.Key), s)
				: new XElement(v.Value is int ? "int" : v.Value is long ? "long" : "boolean",
					new XAttribute("name", v.Key), new XAttribute("value", v.Value is bool b ? (b ? "true" : "false") : v.Value.ToString()))));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
				new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(writer);
		}

		// Changes are kept until Apply, which writes them to memory and to the file.
		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferencesFile prefs;
			readonly List<(string Key, object Value, bool Remove)> changes = new List<(string, object, bool)>();

			public Editor(SharedPreferencesFile prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put(string key, object value, bool remove = false)
			{
				changes.Add((key, value, remove));
				return this;
			}

			public ISharedPreferencesEditor PutString(string key, string value) { return value == null ? Put(key, null, true) : Put(key, value); }
			public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
			public ISharedPreferencesEditor PutLong(string key, long value) { return Put(key, value); }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
			public ISharedPreferencesEditor Remove(string key) { return Put(key, null, true); }

			public void Apply()
			{
				lock (prefs.values)
				{
					foreach (var c in changes)
					{
						if (c.Remove)
							prefs.values.Remove(c.Key);
						else
							prefs.values[c.Key] = c.Value;
					}
					changes.Clear();
					// The file is written at once on the calling thread. Android's apply writes to
					// disk in the background.
					prefs.Write();
				}
			}
		}
	}
}
