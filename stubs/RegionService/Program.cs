// Stand-in for the user-region service (Helper.FetchUserState, like GET /region_code/): answers any GET on
// 127.0.0.1 with the caller's region code as plain text, looked up by the caller's address in a table file
// of lines "<ip> <region>" (e.g. "127.0.0.1 CA"); "Undefined" when the address is not in the table.
// Usage: RegionService <port> <table file>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace RegionService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string table = args[1];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.Out.WriteLine("RegionService: answering from " + Path.GetFullPath(table) + " on http://127.0.0.1:" + port + "/region_code/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string ip = context.Request.RemoteEndPoint.Address.ToString();
                string region = "Undefined";
                foreach (string line in File.ReadAllLines(table))
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2 && parts[0] == ip)
                        region = parts[1];
                }
                byte[] data = Encoding.UTF8.GetBytes(region);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                Console.Out.WriteLine("RegionService: GET " + context.Request.Url.AbsolutePath + " from " + ip + " -> " + region);
                context.Response.Close();
            }
        }
    }
}
