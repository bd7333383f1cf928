// Stand-in for the game's server, a plain program on loopback. A request for a method
// (http://127.0.0.1:PORT/Method) answers the file of that name in the data folder, or 404 when
// there is none; a request with a body stores the body under that name and answers it back.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string dataFolder;

    public GameServer(int port, string dataFolder)
    {
        this.dataFolder = dataFolder;
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop() { listener.Close(); }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string path = Path.Combine(dataFolder, Path.GetFileName(context.Request.Url.AbsolutePath));
            byte[] body = new byte[0];
            if (context.Request.HasEntityBody)
            {
                var stream = new MemoryStream();
                context.Request.InputStream.CopyTo(stream);
                File.WriteAllBytes(path, body = stream.ToArray());
            }
            else if (File.Exists(path)) body = File.ReadAllBytes(path);
            else context.Response.StatusCode = 404;
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    /// <summary>GameServer PORT [DATA_FOLDER]: serves until the process is stopped.</summary>
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
        new GameServer(port, folder);
        Console.WriteLine($"Game server stand-in on http://127.0.0.1:{port}/ serving {folder}");
        Task.Delay(-1).Wait();
    }
}
