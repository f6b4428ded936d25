/*
 * Holds cross-promotion data: an optional forced-update entry, an optional promo and a list of
 * menu apps. CreateFromLocalData reads the cached JSON from the documents folder and falls back to
 * the bundled new_apps_default.txt asset on any failure. FetchFromServer downloads fresh JSON and
 * takes its "android" object. On the UI thread it then copies the three values into this instance,
 * rewrites the cache with Serialize and raises the static OnNewAppDataReceived event. Json.NET
 * does the (de)serialization and honors the DataContract opt-in, so only DataMember properties are
 * persisted.
 */
using Android.Content.Res;
using Android.OS;
using Android.Preferences;
using Android.Text.Method;
using Android.Views;
using AndroidX.AppCompat.App;
using Google.Android.Material.BottomSheet;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.Serialization;

namespace CubeXNA
{
    [DataContract]
    public class NewApp
    {
        private string title;
        private string[] fancyTitles;
        private string scheme;
        private string versionTag;
        private string link;
        private string icon;
        private bool remove;

        /// <summary>
        /// Has no DataMember, so under the DataContract opt-in it is neither read from nor written
        /// to the JSON.
        /// </summary>
        public string ButtonText { get; set; }

        [DataMember]
        public string Title { get => title; set => title = value; }

        [DataMember]
        public string[] FancyTitles { get => fancyTitles; set => fancyTitles = value; }

        [DataMember]
        public string Scheme { get => scheme; set => scheme = value; }

        [DataMember]
        public string VersionTag { get => versionTag; set => versionTag = value; }

        [DataMember]
        public string Link { get => link; set => link = value; }

        [DataMember]
        public string Icon { get => icon; set => icon = value; }

        [DataMember]
        public bool Remove { get => remove; set => remove = value; }
    }

    [DataContract]
    public class NewAppsManager
    {
        private const String cachedFileName = "newApps.json";
        private NewApp forcedUpdate;
        private NewApp promo;
        /// <summary>
        /// Starts empty so MenuApps is non-null on a fresh instance, unless deserialization assigns
        /// another value.
        /// </summary>
        private NewApp[] menuApps = new NewApp[0];

        [DataMember]
        public NewApp ForcedUpdate { get => forcedUpdate; set => forcedUpdate = value; }

        [DataMember]
        public NewApp Promo { get => promo; set => promo = value; }

        [DataMember]
        public NewApp[] MenuApps { get => menuApps; set => menuApps = value; }

        public delegate void NewAppDataReceivedAction();
        /// <summary>
        /// Static, so handlers subscribe once for every instance. It is raised only after new data
        /// has been applied and the cache rewritten.
        /// </summary>
        public static event NewAppDataReceivedAction OnNewAppDataReceived;

        public static NewAppsManager CreateFromLocalData(ContentManager contentManager)
        {
            try
            {
                string text = System.IO.File.ReadAllText(System.IO.Path.Combine(System.Environment.GetFolderPath(Helper.GetDocumentsFolder()), cachedFileName));
                return Parse(text);
            }
            catch (Exception)
            {
                string path = System.IO.Path.Combine(contentManager.RootDirectory, "new_apps_default.txt");
                using StreamReader reader = new StreamReader(Game.Activity.Assets.Open(path));
                string text = reader.ReadToEnd();
                return Parse(text);
            }
        }

        /// <summary>
        /// Callers cannot await this. Exceptions raised before the UI-thread callback are swallowed
        /// by the empty catch, leaving the current data and cache untouched.
        /// </summary>
        public async void FetchFromServer()
        {
            try
            {
                // The endpoint can be overridden by a stored "newAppsUrl" value; otherwise the
                // built-in default is used.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Helper.StorageGetString("newAppsUrl", "https://apps.example/new_app/v3_cube"));
                request.ContentType = "application/json";
                request.Method = "GET";

                using HttpWebResponse httpResponse = (HttpWebResponse)(await request.GetResponseAsync());
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                string responseData = streamReader.ReadToEnd();

                if (string.IsNullOrWhiteSpace(responseData))
                {
                    Console.Out.WriteLine("Response contained empty body...");
                }
                else
                {
                    if (responseData == null)
                        return;
                    JObject joResponse = JObject.Parse(responseData);
                    string key = "android";
                    // A response without an "android" key makes this indexer return null, and the
                    // resulting exception is swallowed below.
                    var androidJson = ((joResponse[key]).ToString());
                    var item = Parse(androidJson);

                    // Work inside this callback runs later on the UI thread, outside the
                    // surrounding try, so its exceptions are not caught there.
                    Activity1.me.RunOnUiThread(() =>
                    {
                        ForcedUpdate = item.ForcedUpdate;
                        Promo = item.Promo;
                        MenuApps = item.MenuApps;

                        Serialize();

                        if (OnNewAppDataReceived != null)
                            OnNewAppDataReceived();
                    });

                }
            }
            catch (Exception)
            {
            }
        }

        private static NewAppsManager Parse(string json)
        {
            return JsonConvert.DeserializeObject<NewAppsManager>(json);
        }

        /// <summary>
        /// Writes the file CreateFromLocalData reads first. File.Create truncates any previous
        /// cache, and the bytes are UTF-8 without a byte-order mark.
        /// </summary>
        private void Serialize()
        {
            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(Helper.GetDocumentsFolder()), cachedFileName);
            String jsonContent = JsonConvert.SerializeObject(this);
            FileStream fs = System.IO.File.Create(path);
            fs.Write(Encoding.UTF8.GetBytes(jsonContent));
            fs.Close();
        }
    }
}
