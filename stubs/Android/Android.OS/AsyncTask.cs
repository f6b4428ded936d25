// Stand-in for Android.OS.AsyncTask: RunInBackground runs on the thread pool, OnPostExecute then runs
// on the UI thread.
using System.Threading.Tasks;
using Android.App;

namespace Android.OS
{
	public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
	{
		protected abstract TResult RunInBackground(params TParams[] @params);

		protected virtual void OnPostExecute(TResult result) { }

		public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
		{
			Task.Run(() =>
			{
				TResult result = RunInBackground(@params);
				Device.Post(() => OnPostExecute(result));
			});
			return this;
		}
	}
}
