// Stand-in for AndroidX.Activity's OnBackPressedCallback and OnBackPressedDispatcher: a back press goes
// to the newest enabled callback; with none enabled the activity's own back behaviour runs (it finishes).
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Lifecycle;

namespace AndroidX.Activity
{
	public abstract class OnBackPressedCallback : Java.Lang.Object
	{
		protected OnBackPressedCallback(bool enabled)
		{
			Enabled = enabled;
		}

		public bool Enabled { get; set; }

		public abstract void HandleOnBackPressed();
	}

	public class OnBackPressedDispatcher : Java.Lang.Object
	{
		readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback>();
		readonly Action fallback;

		internal OnBackPressedDispatcher(Action fallback)
		{
			this.fallback = fallback;
		}

		public void AddCallback(ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback)
		{
			callbacks.Add(onBackPressedCallback);
		}

		public void OnBackPressed()
		{
			var callback = callbacks.LastOrDefault(c => c.Enabled);
			if (callback != null)
				callback.HandleOnBackPressed();
			else
				fallback();
		}
	}
}
