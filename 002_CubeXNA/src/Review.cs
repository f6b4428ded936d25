/*
 * Decides when to ask the player for a rating and runs the dialogs for it. show does nothing until
 * the static flag is set and asks remain. It then uses the Play in-app review when the device
 * supports it, or else a "do you enjoy" dialog. Yes there leads to a rate-now, later or not-now
 * dialog; No ends asking and requests an interstitial. askReviewCount, starting at 3, and the flag
 * persist through Helper storage. Each custom dialog raises Game1.Pause, and the shared dismiss
 * listener lowers it and calls RateLater, which re-arms the prompt while asks remain.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO;
using Android.Gms.Tasks;
using Android.Gms.Games;
using Java.Interop;
using Android.Media;
using System.Data;
using Android.Util;
using static Android.Icu.Text.CaseMap;
using static Android.Content.PM.PackageInfo;
using static Android.Provider.Contacts;
using static Android.App.Assist.AssistStructure;
using Android.Content;
using static Android.Icu.Util.LocaleData;
using Com.Google.Android.Play.Core.Review;
using Com.Google.Android.Play.Core.Listeners;
using Android.Content.Res;
using static Android.Content.PM.PackageManager;
using Android.Content.PM;
using AndroidX.AppCompat.App;
using V7App = AndroidX.AppCompat.App;
using Java.Lang;
using Android.Gms.Common;

namespace CubeXNA
{
    /// <summary>
    /// Runs the Play in-app review in two steps: RequestReviewFlow asks for a ReviewInfo and
    /// registers this object, and OnComplete launches the review with that result.
    /// </summary>
    class ReviewListener : Java.Lang.Object, IOnCompleteListener
    {
        private IReviewManager manager;

        public void RequestReviewFlow()
        {
            // Keeps the manager in a field because OnComplete needs the same instance to launch
            // the flow.
            manager = ReviewManagerFactory.Create(Activity1.me);

            Task request = manager.RequestReviewFlow();          
            request.AddOnCompleteListener(this);
        }

        public void OnComplete(Task task)
        {
            // A failed request is dropped silently, and no fallback dialog is shown.
            if (task.IsSuccessful)
            {
                //The process ended successfully
                ReviewInfo reviewInfo = (ReviewInfo)task.Result;
                manager.LaunchReviewFlow(Activity1.me, reviewInfo);
            }
        }
    }

    /// <summary>
    /// Shared by both custom dialogs. Android calls it after any dismissal, including after a
    /// button's click handler, so RateLater runs after every choice as well as when the dialog is
    /// cancelled.
    /// </summary>
    class DismissListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
    {
        public void OnDismiss(IDialogInterface dialog)
        {
            Game1.review.RateLater();      
            Activity1.DialogDismiss();
        }
    }

    public class Review : System.Exception
    {
        public const string supportEmail = "support@cubegame.example";

        /// <summary>
        /// Remaining times the player may be asked; 0 stops all prompts.
        /// </summary>
        public int askReviewCount;
        private DismissListener dismissListener = new DismissListener();
        private ReviewListener reviewListener = new ReviewListener();

        /// <summary>
        /// Static so the static needShow can set it; saved alongside askReviewCount.
        /// </summary>
        private static bool needShowReview;

        public Game1 game;
        public Game1 Game
        {
            set { game = value; }
            get { return game; }
        }

        public Review(Game1 gama)
        {
            askReviewCount = 3;
            needShowReview = false;

            game = gama;
            // Stored values replace the defaults just assigned; the defaults apply only when
            // nothing is stored.
            loadData();
        }


        //
        // Handlers...
        //
        public void EnjoyYes()
        {
            // Each answer is reported through Game.SendEvent, with the number of asks left at that
            // moment as the label.
            Game.SendEvent("like", "yes", askReviewCount.ToString(), 1);

            V7App.AlertDialog.Builder alert = Activity1.NewAlertDialogBuilder();
            alert.SetPositiveButton(Resource.String.rate_me, handlerRateButton);
            alert.SetNeutralButton(Resource.String.rate_later, handlerLaterButton);
            alert.SetNegativeButton(Resource.String.not_now, handlerCancelButton);

            V7App.AlertDialog alertDialog = alert.Create();
            alertDialog.SetTitle(Resource.String.rate);
            alertDialog.SetMessage(Game1.Activity.Resources.GetString(Resource.String.thank_you_for_the_enjoy));

            alertDialog.SetOnDismissListener(dismissListener);

            alertDialog.Show();
            // This second dialog has its own Pause increment, balanced when it is dismissed
            // through the same listener.
            Game1.Pause++;
        }

        public void EnjoyNo()
        {
            Game.SendEvent("like", "no", askReviewCount.ToString(), 1);
            // With zero asks left, isNeedShow stays false, and the RateLater that follows when the
            // dialog is dismissed does not re-arm the prompt.
            askReviewCount = 0;
            saveData();

            // The DontLike placement forces the interstitial past its cooldown and the
            // first-launch skip.
            AdManager.ShowInterstitial(AdPlacement.DontLike);
        }

        public void RateYes()
        {
            Game.SendEvent("review", "yes", askReviewCount.ToString(), 1);
            askReviewCount = 0;
            saveData();
            GoToStore();
        }

        public void RateNo()
        {
            Game.SendEvent("review", "no", askReviewCount.ToString(), 1);
            askReviewCount = 0;
            saveData();
        }

        /// <summary>
        /// While asks remain, re-arms the prompt and sets the game's review timer to int.MaxValue
        /// with the short flag cleared. The Pause decrement is unconditional because it balances
        /// the increment made when the dialog opened.
        /// </summary>
        public void RateLater()
        {
            if (askReviewCount > 0)
            {
                game.reviewTimer = int.MaxValue;
                game.reviewTimerShort = false;
                needShowReview = true;
            }
            Game1.Pause--;
        }


        //
        // Other...
        //
        public void GoToStore()
        {
            try
            {
                // Tries the store app's market: scheme first. If no app handles it, StartActivity
                // throws ActivityNotFoundException and the web store page is opened instead.
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + "com.norvilix.cuber");
                Intent intent = new Intent(Intent.ActionView, uri);
                Game1.Activity.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + "com.norvilix.cuber");
                Intent intent = new Intent(Intent.ActionView, uri);
                Game1.Activity.StartActivity(intent);
            }
        }

        bool IsModernReviewSystemAvailable()
        {
            // In-app review needs API level 21 or higher and Google Play services reporting
            // success; otherwise show falls back to the custom dialog.
            return Activity1.sdkVersion >= 21
                && GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Activity1.me) == ConnectionResult.Success;
        }

        void RequestReview()
        {
            reviewListener.RequestReviewFlow();
        }

        public bool show()
        {
            // Returns true on every path, including when nothing is due.
            if (!isNeedShow())
                return true;

            // No custom dialog opens on this path, so Pause is not raised and the dismiss listener
            // never runs. The ask is still spent and saved, whether or not Play displays the
            // review.
            if (IsModernReviewSystemAvailable())
            {
                RequestReview();
                needShowReview = false;
                askReviewCount--;
                saveData();
                return true;
            }

            V7App.AlertDialog.Builder alert = Activity1.NewAlertDialogBuilder();
            alert.SetPositiveButton(Resource.String.yes, handlerYesButton);
            alert.SetNegativeButton(Resource.String.no, handlerNoButton);

            V7App.AlertDialog alertDialog = alert.Create();
            alertDialog.SetTitle(Resource.String.rate);
            alertDialog.SetMessage(Game1.Activity.Resources.GetString(Resource.String.do_you_enjoy));

            alertDialog.SetOnDismissListener(dismissListener);

            alertDialog.Show();

            // Clears the flag before the player answers; only RateLater on dismissal sets it
            // again, and only if asks remain after this decrement. With askReviewCount at 1, the
            // decrement leaves 0, so a "later" answer no longer re-arms.
            needShowReview = false;
            Game1.Pause++;

            askReviewCount--;
            saveData();

            return true;
        }

        private void handlerYesButton(object sender, DialogClickEventArgs e)
        {
            EnjoyYes();
        }

        private void handlerNoButton(object sender, DialogClickEventArgs e)
        {
            EnjoyNo();
        }

        private void handlerRateButton(object sender, DialogClickEventArgs e)
        {
            RateYes();
        }

        private void handlerEmailButton(object sender, DialogClickEventArgs e)
        {
            // Clears the remaining asks, then composes a mail to the support address with the app
            // version, version code, device name and OS release in the subject.
            askReviewCount = 0;

            Android.Content.Intent emailIntent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
            emailIntent.SetType("text/html");
            emailIntent.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { supportEmail });
            string version = "0";
            int versionCode = 0;
            string os = getDeviceName();
            string firmware = Build.VERSION.Release;

            try
            {
                // If the package lookup fails, the initial "0" and 0 stay in the subject.
                PackageInfo info = Game1.Activity.PackageManager.GetPackageInfo(Game1.Activity.PackageName, 0);
                version = info.VersionName;
                versionCode = info.VersionCode;
            }
            catch (PackageManager.NameNotFoundException ex)
            {
                ex.PrintStackTrace();
            }
            string topic = "Cube Rubik ver:" + version + "(" + versionCode + ") device:" +
                os + " firmware:" + firmware;

            emailIntent.PutExtra(Android.Content.Intent.ExtraSubject, topic);

            emailIntent.PutExtra(Android.Content.Intent.ExtraText, Android.Text.Html.FromHtml(""));

            try
            {
                // A chooser lets the player pick a mail app; if none is installed, a short toast
                // says so.
                Game1.Activity.StartActivity(Android.Content.Intent.CreateChooser(emailIntent, "Send mail..."));
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                Android.Widget.Toast.MakeText(Game1.Activity, "There are no email clients installed.", Android.Widget.ToastLength.Short).Show();
            }
        }

        private void handlerCancelButton(object sender, DialogClickEventArgs e)
        {
            RateNo();
        }

        private void handlerLaterButton(object sender, DialogClickEventArgs e)
        {
            // Only logs the choice; RateLater re-arms the prompt when the dialog is dismissed.
            Game.SendEvent("review", "later", askReviewCount.ToString(), 1);         
        }

        public static string getDeviceName()
        {
            string manufacturer = Build.Manufacturer;
            string model = Build.Model;

            // Avoids repeating the maker when the model already starts with it: manufacturer "abc"
            // with model "abc 5" gives "Abc 5", while model "X5" gives "Abc X5". The comparison is
            // case-sensitive.
            if (model.StartsWith(manufacturer))
            {
                return capitalize(model);
            }
            return capitalize(manufacturer) + " " + model;
        }

        private static string capitalize(string s)
        {
            // Null or empty input gives an empty string; otherwise only the first character is
            // upper-cased and the rest is kept.
            if (s == null || s.Length == 0)
            {
                return "";
            }
            char first = s[0];
            if (char.IsUpper(first))
            {
                return s;
            }
            else
            {
                return char.ToUpper(first) + s.Substring(1);
            }
        }

        //--------------------------------------------------------
        //
        // Isn`t it need to show..
        //
        //--------------------------------------------------------
        public bool isNeedShow()
        {
            return needShowReview && (askReviewCount > 0);
        }

        /// <summary>
        /// Lets code without the Review instance flag that a prompt is due. The flag is written to
        /// storage only at the next saveData, and isNeedShow still requires asks remaining.
        /// </summary>
        public static void needShow()
        {
            needShowReview = true;
        }

        public void saveData()
        {
            // loadData reads back these same keys.
            Helper.StorageSetInt("askReviewCount", askReviewCount);
            Helper.StorageSetBool("needShowReview", needShowReview);
        }

        private void loadData()
        {
            askReviewCount = Helper.StorageGetInt("askReviewCount", askReviewCount);
            needShowReview = Helper.StorageGetBool("needShowReview", needShowReview);
        }
    }
}
