// Stand-in for the vendor's deploy server and API (neither can be had here), on 127.0.0.1.
//   deploy: GET {prefix}deploy/... serves the files of the folder it is given.
//   API:    {prefix}api/... answers as SongViewer's and the Updater's callers expect. The trial server always
//           refuses, and orders stay unpaid unless a test's own call to Pay pays one.
// Run by hand: mono StandInServer.exe <deployFolder> [port] [apiKey]
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

public class StandInServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _deployFolder;
    private readonly string _apiKey;

    public StandInServer(string deployFolder, int port = 5080, string apiKey = "local-api-key")
    {
        _deployFolder = deployFolder;
        _apiKey = apiKey;
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
    }

    // The payment provider's mode that health reports; only a test sets another.
    public string StripeMode { get; set; } = "LIVE";

    public string BaseUrl => _listener.Prefixes.First();

    // Bodies posted to product-version with the right key.
    public ConcurrentQueue<string> VersionReports { get; } = new ConcurrentQueue<string>();

    private readonly ConcurrentDictionary<string, Dictionary<string, object>> _orders = new ConcurrentDictionary<string, Dictionary<string, object>>();

    // Only a test calls this.
    public void Pay(string sessionId)
    {
        _orders[sessionId]["status"] = "success";
    }

    public static void Main(string[] args)
    {
        using var server = new StandInServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 5080, args.Length > 2 ? args[2] : "local-api-key");
        server.Start();
        Console.WriteLine("Stand-in server on " + server.BaseUrl + " serving " + Path.GetFullPath(args[0]) + ". Ctrl+C stops it.");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        });
    }

    public void Dispose()
    {
        _listener.Close();
    }

    private void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url.AbsolutePath.TrimStart('/');
        string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        Console.WriteLine($"{request.HttpMethod} /{path} {body}");
        try
        {
            if (path.StartsWith("deploy/"))
            {
                string file = Path.Combine(_deployFolder, Uri.UnescapeDataString(path.Substring("deploy/".Length)));
                if (!File.Exists(file))
                {
                    Reply(context, 404, new { error = "not found" });
                    return;
                }
                byte[] bytes = File.ReadAllBytes(file);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                return;
            }
            string[] parts = path.Split('/');
            string route = request.HttpMethod + " " + (parts.Length > 1 ? parts[1] : "");
            switch (route)
            {
                case "GET health":
                    Reply(context, 200, new { status = "ok", stripe = new { mode = StripeMode, configured = true } });
                    return;
                case "POST trial-copy":
                    Reply(context, 200, new { granted = false });
                    return;
                case "POST create-checkout-session":
                    string sessionId = "cs_" + Guid.NewGuid().ToString("N");
                    JsonElement checkout = JsonSerializer.Deserialize<JsonElement>(body);
                    _orders[sessionId] = new Dictionary<string, object>
                    {
                        ["sessionId"] = sessionId,
                        ["status"] = "unpaid",
                        ["name"] = "",
                        ["email"] = "",
                        ["licenseType"] = checkout.GetProperty("licenseType").GetString(),
                        ["environment"] = "LIVE",
                        ["createdAt"] = DateTime.UtcNow
                    };
                    Reply(context, 200, new { sessionId, sessionUrl = BaseUrl + "checkout/" + sessionId });
                    return;
                case "GET verify" when _orders.TryGetValue(parts[2], out var order):
                    Reply(context, 200, order);
                    return;
                case "POST order" when parts.Length == 4 && parts[3] == "serial-number" && _orders.TryGetValue(parts[2], out var ordered):
                    ordered["serialNumber"] = JsonSerializer.Deserialize<JsonElement>(body).GetProperty("serialNumber").GetString();
                    Reply(context, 200, new { updated = true });
                    return;
                case "POST product-version":
                    if (request.Headers["x-api-key"] != _apiKey)
                    {
                        Reply(context, 401, new { error = "invalid api key" });
                        return;
                    }
                    VersionReports.Enqueue(body);
                    Reply(context, 200, new { saved = true });
                    return;
            }
            Reply(context, 404, new { error = "not found" });
        }
        catch (Exception ex)
        {
            Reply(context, 400, new { error = ex.Message });
        }
    }

    private static void Reply(HttpListenerContext context, int status, object answer)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
