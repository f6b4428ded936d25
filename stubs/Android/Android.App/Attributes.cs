// Stand-in for the attributes that take the place of manifest entries: [Activity] and [IntentFilter].
// The device finds the launcher activity and the broadcast receivers' filters through them.
using System;
using Android.Content.PM;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
	}
}
