// Stand-in for Google Play services tasks (Android.Gms.Tasks.Task and IOnCompleteListener): the
// result of an asynchronous call; listeners hear of its completion on the UI thread.
using System;
using System.Collections.Generic;
using Android.App;

namespace Android.Gms.Tasks
{
	public interface IOnCompleteListener
	{
		void OnComplete(Task task);
	}

	public class Task : Java.Lang.Object
	{
		readonly List<IOnCompleteListener> listeners = new List<IOnCompleteListener>();

		bool isComplete;
		public bool IsSuccessful { get; private set; }
		public Java.Lang.Object Result { get; private set; }

		public Task AddOnCompleteListener(IOnCompleteListener listener)
		{
			if (isComplete)
				Device.Post(() => listener.OnComplete(this));
			else
				listeners.Add(listener);
			return this;
		}

		// The stand-in services complete their tasks with these.
		internal void SetResult(Java.Lang.Object result)
		{
			Complete(true, result);
		}

		internal void SetFailed()
		{
			Complete(false, null);
		}

		void Complete(bool successful, Java.Lang.Object result)
		{
			IsSuccessful = successful;
			Result = result;
			isComplete = true;
			foreach (var listener in listeners)
				Device.Post(() => listener.OnComplete(this));
			listeners.Clear();
		}
	}
}
