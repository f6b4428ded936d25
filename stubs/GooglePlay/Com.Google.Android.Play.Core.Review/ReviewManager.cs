// Stand-in for Play in-app review (Com.Google.Android.Play.Core.Review): a review flow is requested,
// then launched; launching shows the review sheet, which the device's console reports.
using global::Android.App;
using global::Android.Content;
using global::Android.Gms.Tasks;

namespace Com.Google.Android.Play.Core.Review
{
	public class ReviewInfo : Java.Lang.Object
	{
	}

	public interface IReviewManager
	{
		Task RequestReviewFlow();
		Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
	}

	public class ReviewManagerFactory
	{
		public static IReviewManager Create(Context context)
		{
			return new ReviewManager();
		}

		class ReviewManager : IReviewManager
		{
			public Task RequestReviewFlow()
			{
				var task = new Task();
				Device.Post(() => task.SetResult(new ReviewInfo()));
				return task;
			}

			public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
			{
				var task = new Task();
				Device.Print("[review] the in-app review sheet was shown");
				Device.Post(() => task.SetResult(null));
				return task;
			}
		}
	}
}
