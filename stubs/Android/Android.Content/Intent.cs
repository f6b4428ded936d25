// Stand-in for Android.Content.Intent: an action, data, type, flags, package or target class, and
// extras. It prints as the device's console shows started activities.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
	/// <summary>
	/// These values match Android's FLAG_ACTIVITY_NEW_TASK, FLAG_ACTIVITY_CLEAR_TASK and
	/// FLAG_GRANT_READ_URI_PERMISSION. Any other flag has no name here.
	/// </summary>
	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		NewTask = 0x10000000,
		ClearTask = 0x8000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		internal const string ActionChooser = "android.intent.action.CHOOSER";
		internal const string ActionMain = "android.intent.action.MAIN";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		const string ExtraIntent = "android.intent.extra.INTENT";
		const string ExtraTitle = "android.intent.extra.TITLE";

		readonly Dictionary<string, object> extras = new Dictionary<string, object>();

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		// An explicit intent for a class of the app (an activity or a receiver).
		public Intent(Context packageContext, Type type)
		{
			// The context is ignored here. Android takes the component's package name from it.
			Component = type;
		}

		public string Action { get; private set; }
		internal Android.Net.Uri Data { get; private set; }
		internal Type Component { get; set; }
		internal ActivityFlags Flags { get; private set; }
		string type, package;

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser);
			chooser.extras[ExtraIntent] = target;
			chooser.extras[ExtraTitle] = title;
			return chooser;
		}

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent SetType(string type)
		{
			// The data is kept as it is. Android's setType clears any data set before.
			this.type = type;
			return this;
		}

		public Intent SetData(Android.Net.Uri data)
		{
			// The type is kept as it is. Android's setData clears any type set before.
			Data = data;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetPackage(string packageName)
		{
			package = packageName;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string[] value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, IParcelable value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, Java.Lang.ICharSequence value)
		{
			extras[name] = value;
			return this;
		}

		public void RemoveExtra(string name)
		{
			extras.Remove(name);
		}

		public string GetStringExtra(string name)
		{
			object value;
			return extras.TryGetValue(name, out value) ? value as string : null;
		}

		// "<action> <data> <extras>", with the type, package, class and flags when set.
		public override string ToString()
		{
			// This gives only the bare values. Android's toString already reads "Intent { act=…
			// dat=… }"; here Describe adds those braces.
			var parts = new List<string> { Action ?? Component?.FullName };
			if (Data != null)
				parts.Add(Data.ToString());
			if (type != null)
				parts.Add("type=" + type);
			if (package != null)
				parts.Add("package=" + package);
			if (Component != null && Action != null)
				parts.Add("class=" + Component.FullName);
			if (Flags != 0)
				parts.Add("flags=" + Flags);
			if (extras.Count > 0)
				parts.Add("{" + string.Join(", ", extras.Select(e => e.Key + "=" + Show(e.Value))) + "}");
			return string.Join(" ", parts);
		}

		internal string Describe()
		{
			return "Intent { " + this + " }";
		}

		static string Show(object value)
		{
			if (value is string[] list)
				return "[" + string.Join(", ", list) + "]";
			if (value is Intent intent)
				return intent.Describe();
			return value?.ToString();
		}

		// Whether two intents are the same for PendingIntent and alarms (the extras do not count).
		internal bool FilterEquals(Intent other)
		{
			return Action == other.Action && Component == other.Component && Data?.ToString() == other.Data?.ToString()
				&& type == other.type && package == other.package;
		}
	}

	public class ActivityNotFoundException : Java.Lang.Exception
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}
}
