// Stand-in for the game's servers (the promo link and image, and the five results servers): a plain
// HTTP server on a loopback address that answers from the files of a data folder.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class server
{
    /// <summary>
    /// Answers GET PATH with the file PATH of folder, and a request carrying DRAWDATE1=D with the file
    /// PATH/D.json, or an empty JSON array where there is none.
    /// </summary>
    public static HttpListener Start(string prefix, string folder)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                string path = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                string date = context.Request.QueryString["DRAWDATE1"];
                byte[] body = Array.Empty<byte>();
                if (date != null)
                {
                    path = Path.Combine(path, date + ".json");
                    body = Encoding.UTF8.GetBytes("[]");
                }
                if (File.Exists(path))
                {
                    body = File.ReadAllBytes(path);
                }
                else if (date == null)
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        });
        return listener;
    }

    /// <summary>
    /// Serves the folder given (stubs/server/data from the project's root if none) at the address
    /// that the setting GAME_SERVER holds.
    /// </summary>
    static void Main(string[] args)
    {
        string prefix = Environment.GetEnvironmentVariable("GAME_SERVER");
        string folder = args.Length > 0 ? args[0] : "stubs/server/data";
        Start(prefix, folder);
        Console.WriteLine("Serving " + folder + " at " + prefix);
        Thread.Sleep(Timeout.Infinite);
    }
}
