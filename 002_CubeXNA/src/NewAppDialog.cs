/*
 * Offers a link to another app in a yes/no dialog, driven by static fields that callers fill in.
 * The dialog can be shown only when both title and link are non-empty. show raises Game1.Pause,
 * and each of the yes, no and Back paths lowers it again. Yes opens the link with a view intent.
 */
using Android.App;
using Android.Content;
using System;

namespace CubeXNA
{
    public class NewAppDialog
    {
        public static string link = "";
        public static string title = "";
        public static float timeout = 0.0f;
        /// <summary>
        /// Takes effect only together with isCanShow; isNeedShow requires both.
        /// </summary>
        public static bool needShow = false;
        private static BackButtonNewAppDialogListener bbl = new BackButtonNewAppDialogListener();

        public static bool isCanShow()
        {
            return title.Length > 0 && link.Length > 0;
        }

        public static bool isNeedShow()
        {
            return isCanShow() && needShow;
        }

        public static void show()
        {
            Game1.Pause++;
            AlertDialog.Builder alert = new AlertDialog.Builder(Microsoft.Xna.Framework.Game.Activity);
            string mess = string.Format("new app available: {0}", title);
            alert.SetTitle(Resource.String.rate);
            alert.SetMessage(mess);
            alert.SetPositiveButton(Resource.String.yes, handlerYesButton);
            alert.SetNegativeButton(Resource.String.no, handlerNoButton);
            alert.SetOnKeyListener(bbl);
            alert.Show();
        }

        //
        // Handlers
        //
        private static void handlerYesButton(object sender, DialogClickEventArgs e)
        {
            Game1.Pause--;
            Android.Net.Uri uri = Android.Net.Uri.Parse(link);
            Intent intent = new Intent(Intent.ActionView, uri);
            Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
        }

        private static void handlerNoButton(object sender, DialogClickEventArgs e)
        {
            Game1.Pause--;
        }
    }
}
