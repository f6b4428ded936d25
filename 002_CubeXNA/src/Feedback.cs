/*
 * Android side of the feedback flow. ShowInternal shows a localized dialog whose send and cancel
 * buttons call the base class's OnYes and OnNo. It also registers Activity1.me as the dismiss
 * listener and bumps Game1.Pause. GetTechnicalDetails builds a one-line report of app version,
 * build number, device name and OS release. SendEmail opens a mail chooser with the given address,
 * subject and body, and shows a toast when no app can take it.
 */
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.App;
using Java.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.IO;
using System.Diagnostics;

namespace CubeXNA
{
    public class Feedback : AbstractFeedback
    {
        public Feedback(String subject, String extraData) : base(subject, extraData) { }

        protected override void ShowInternal()
        {
            var builder = Activity1.NewAlertDialogBuilder();
            builder.SetPositiveButton(Helper.GetLocalizedString("feedback_send"), (sender, e) =>
            {
                OnYes();
            });
            builder.SetNeutralButton(Helper.GetLocalizedString("cancel"), (sender, e) =>
            {
                OnNo();
            });
            builder.SetTitle(Helper.GetLocalizedString("unsolvable_title"));
            builder.SetMessage(Helper.GetLocalizedString("unsolvable_text"));
            builder.SetOnDismissListener(Activity1.me);
            builder.Create().Show();
            // Pause is incremented as a counter, not set as a flag, while the dialog is up.
            Game1.Pause++;
        }

        protected override String GetTechnicalDetails()
        {
            // These "0" defaults stay in the report if the package lookup throws
            // NameNotFoundException.
            String version = "0", buildNumber = "0";
            String device = GetDeviceName();
            String firmware = Android.OS.Build.VERSION.Release;
            try
            {
                version = Activity1.me.PackageManager.GetPackageInfo(Game.Activity.PackageName, 0).VersionName;
                buildNumber = Helper.BuildNumber();
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException e)
            {
                e.PrintStackTrace();
            }
            return "Cube Rubik ver:" + version + "(" + buildNumber + ") device:" + device + " firmware:" + firmware;
        }

        /// <summary>
        /// If Model already starts with Manufacturer, only the model is used: manufacturer "abc",
        /// model "abc 5" gives "Abc 5", while model "Z2" gives "Abc Z2". The prefix check is
        /// case-sensitive.
        /// </summary>
        public static String GetDeviceName()
        {
            String manufacturer = Android.OS.Build.Manufacturer;
            String model = Android.OS.Build.Model;
            if (model.StartsWith(manufacturer))
            {
                return Capitalize(model);
            }
            return Capitalize(manufacturer) + " " + model;
        }

        /// <summary>
        /// Uppercases just the first character, so "abc" becomes "Abc". Null or empty input gives
        /// "", and a string that already starts in uppercase comes back unchanged.
        /// </summary>
        private static String Capitalize(String s)
        {
            if (s == null || s.Length == 0)
            {
                return "";
            }
            char first = s[0];
            if (Char.IsUpper(first))
            {
                return s;
            }
            return Char.ToUpper(first) + s.Substring(1);
        }

        protected override void SendEmail(String address, String subject, String extraData)
        {
            // ActionSendto with a bare mailto: URI limits the chooser to mail handlers. ExtraEmail
            // takes a string array, hence the one-element array below.
            Intent i = new Intent(Intent.ActionSendto);
            i.SetType("text/plain");
            i.SetData(Android.Net.Uri.Parse("mailto:"));
            i.PutExtra(Intent.ExtraEmail, new string[] { address });
            i.PutExtra(Intent.ExtraSubject, subject);
            i.PutExtra(Intent.ExtraText, extraData);
            try
            {
                Activity1.me.StartActivity(Intent.CreateChooser(i, "Send mail..."));
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                Toast.MakeText(Game.Activity, "There are no email clients installed.", ToastLength.Short).Show();
            }
        }
    }
}
