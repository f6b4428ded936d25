// Stand-in for the new-apps server (NewAppsManager.FetchFromServer, NewApp.cs): serves on 127.0.0.1 the
// JSON the game fetches ({"android": {ForcedUpdate, Promo, MenuApps}}) from <folder>/new_app.json at
// /new_app/v3_cube, and any other file of the folder (the promo icon) at /<file>.
// Usage: NewAppsServer <port> <folder>
using System;
using System.IO;
using System.Net;

namespace NewAppsServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.Out.WriteLine("NewAppsServer: serving " + folder + " on http://127.0.0.1:" + port + "/new_app/v3_cube");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string name = path == "/new_app/v3_cube" ? "new_app.json" : Path.GetFileName(path);
                string file = Path.Combine(folder, name);
                HttpListenerResponse response = context.Response;
                if (name.Length > 0 && File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    response.ContentType = name.EndsWith(".json") ? "application/json" : name.EndsWith(".png") ? "image/png" : "application/octet-stream";
                    response.ContentLength64 = data.Length;
                    response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                Console.Out.WriteLine("NewAppsServer: GET " + path + " -> " + response.StatusCode + " " + name);
                response.Close();
            }
        }
    }
}
