// Stand-in for the game's HTTP server (".../xyy2_server/dk/<endpoint>"): a plain HTTP server on 127.0.0.1.
// Every request is a form POST whose fields are DES-encrypted with the device id; every answer is the
// DES-encrypted JSON {"f":"true|false","b":...}. Players live in memory for as long as the server runs.
// The PK socket server is not part of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class GameServer
{
    private static readonly object gate = new object();
    private static HttpListener listener;
    private static ServerWorld world;
    private static string baseUrl;

    /// <summary>
    /// Starts the server on 127.0.0.1 (on a free port when port is 0) and returns its base URL. The setting GAME_SERVER_DATA
    /// names a JSON file of operator data that it loads first (ServerWorld.Load).
    /// </summary>
    public static string Start(int port = 0)
    {
        lock (gate)
        {
            Stop();
            HttpListener l = null;
            for (int attempt = 0; l == null; attempt++)
            {
                int p = port != 0 ? port : freePort();
                HttpListener candidate = new HttpListener();
                candidate.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    candidate.Start();
                    l = candidate;
                    baseUrl = "http://127.0.0.1:" + p;
                }
                catch (HttpListenerException)
                {
                    candidate.Close();
                    if (port != 0 || attempt >= 20)
                    {
                        throw;
                    }
                }
            }
            listener = l;
            world = new ServerWorld();
            string data = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
            if (!string.IsNullOrEmpty(data))
            {
                world.Load(File.ReadAllText(data));
            }
            ServerWorld w = world;
            Task.Run(() => acceptLoop(l, w));
            return baseUrl;
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (listener != null)
            {
                try
                {
                    listener.Stop();
                    listener.Close();
                }
                catch (ObjectDisposedException)
                {
                }
                listener = null;
                world = null;
                baseUrl = null;
            }
        }
    }

    /// <summary>
    /// Operator side: moves the server's clock by whole days (the date it tells the players, "dd" of the login answer),
    /// so that a check can see the next day come. 0 = the machine's date.
    /// </summary>
    public static int DayOffset { get; set; }

    /// <summary>The server's current time: the machine's, moved by DayOffset days.</summary>
    internal static DateTime Now
    {
        get { return DateTime.Now.AddDays(DayOffset); }
    }

    /// <summary>The base URL while running, else null.</summary>
    public static string BaseUrl
    {
        get { return baseUrl; }
    }

    /// <summary>
    /// Operator side: a pop-up rule for the clients of a version (the "ver" they send to user.getVersionData): at the
    /// moment named by rule (a PopRulesEnum name of the client, e.g. "entergame_everytime") the first of popIds (new-pop
    /// ids of the client's HeroLoader.newPopIconList) that may show opens. Setting a rule again replaces it.
    /// </summary>
    public static void SetPopRule(string version, string rule, params int[] popIds)
    {
        ServerWorld w = world;
        if (w == null)
        {
            throw new InvalidOperationException("GameServer is not running");
        }
        w.SetPopRule(version, rule, popIds);
    }

    /// <summary>
    /// Operator side: puts an activity in the login answer ("uu") of every player, from startDate to endDate ("yyyy-MM-dd").
    /// type 3 = an activity with a prize to claim, prize = "itemId:count,itemId:count"; other types are notices.
    /// </summary>
    public static void AddActivity(int id, string name, string desc, int type, string prize, string startDate, string endDate)
    {
        ServerWorld w = world;
        if (w == null)
        {
            throw new InvalidOperationException("GameServer is not running");
        }
        w.AddActivity(id, name, desc, type, prize, startDate, endDate);
    }

    /// <summary>
    /// Operator side: makes a gift code redeemable at user.getCDKey. prize is what the server hands out,
    /// "itemId:count,itemId:count".
    /// </summary>
    public static void AddCDKey(string code, string prize)
    {
        ServerWorld w = world;
        if (w == null)
        {
            throw new InvalidOperationException("GameServer is not running");
        }
        w.AddCDKey(code, prize);
    }

    /// <summary>
    /// Operator side: puts a recharge offer (gift bag 4001xxx or recharge pack 4002xxx) on sale at user.chargeinfover, in the
    /// given version; a client holding an older version of that offer gets it. type 2 = a recharge pack, else a gift bag;
    /// items "itemId,count;itemId,count" (the offer's goods, in the order of the client's table); discount 1-9 = that many
    /// tenths of the price, else none; startTime and endTime are shown as the sale's dates.
    /// </summary>
    public static void SetChargeOffer(int id, int version, int type, string items, string desc1, string desc2, int discount, string startTime, string endTime)
    {
        ServerWorld w = world;
        if (w == null)
        {
            throw new InvalidOperationException("GameServer is not running");
        }
        w.SetChargeOffer(id, version, type, items, desc1, desc2, discount, startTime, endTime);
    }

    private static int freePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int p = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return p;
    }

    private static async Task acceptLoop(HttpListener l, ServerWorld w)
    {
        while (l.IsListening)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = await l.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                return; // stopped
            }
            HttpListenerContext c = ctx;
            _ = Task.Run(() => serve(c, w));
        }
    }

    private static void serve(HttpListenerContext ctx, ServerWorld w)
    {
        HttpListenerResponse resp = ctx.Response;
        try
        {
            HttpListenerRequest req = ctx.Request;
            Dictionary<string, string> form = readForm(req);
            string path = req.Url.AbsolutePath.TrimEnd('/');
            string endpoint = path.Substring(path.LastIndexOf('/') + 1);
            int status;
            string body = w.Handle(endpoint, form, out status);
            resp.StatusCode = status;
            resp.ContentType = "text/plain; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception e)
        {
            try
            {
                resp.StatusCode = 500;
                byte[] bytes = Encoding.UTF8.GetBytes(e.Message);
                resp.ContentLength64 = bytes.Length;
                resp.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
            }
        }
        finally
        {
            try
            {
                resp.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    // ---- form reading: application/x-www-form-urlencoded, multipart/form-data, and the query string ----

    private static Dictionary<string, string> readForm(HttpListenerRequest req)
    {
        Dictionary<string, string> form = new Dictionary<string, string>(StringComparer.Ordinal);
        parseUrlEncoded(req.Url.Query.TrimStart('?'), form);
        if (!req.HasEntityBody)
        {
            return form;
        }
        byte[] body;
        using (MemoryStream ms = new MemoryStream())
        {
            req.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }
        string contentType = req.ContentType ?? string.Empty;
        if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
        {
            parseMultipart(body, contentType, form);
        }
        else
        {
            parseUrlEncoded(Encoding.UTF8.GetString(body), form);
        }
        return form;
    }

    private static void parseUrlEncoded(string text, Dictionary<string, string> form)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        foreach (string pair in text.Split('&'))
        {
            if (pair.Length == 0)
            {
                continue;
            }
            int eq = pair.IndexOf('=');
            string name = eq < 0 ? pair : pair.Substring(0, eq);
            string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
            form[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
        }
    }

    private static void parseMultipart(byte[] body, string contentType, Dictionary<string, string> form)
    {
        string boundary = null;
        foreach (string part in contentType.Split(';'))
        {
            string t = part.Trim();
            if (t.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
            {
                boundary = t.Substring("boundary=".Length).Trim('"');
            }
        }
        if (boundary == null)
        {
            return;
        }
        // field values are plain text here (device ids and Base64), so the body can be read as text
        string text = Encoding.UTF8.GetString(body);
        string[] sections = text.Split(new[] { "--" + boundary }, StringSplitOptions.None);
        foreach (string section in sections)
        {
            int headerEnd = section.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (headerEnd < 0)
            {
                continue;
            }
            string headers = section.Substring(0, headerEnd);
            string value = section.Substring(headerEnd + 4);
            if (value.EndsWith("\r\n", StringComparison.Ordinal))
            {
                value = value.Substring(0, value.Length - 2);
            }
            int nameAt = headers.IndexOf("name=", StringComparison.OrdinalIgnoreCase);
            if (nameAt < 0)
            {
                continue;
            }
            string rest = headers.Substring(nameAt + 5);
            string name;
            if (rest.StartsWith("\"", StringComparison.Ordinal))
            {
                int close = rest.IndexOf('"', 1);
                name = close < 0 ? rest.Substring(1) : rest.Substring(1, close - 1);
            }
            else
            {
                int end = rest.IndexOfAny(new[] { ';', '\r', '\n' });
                name = end < 0 ? rest : rest.Substring(0, end);
            }
            form[name] = value;
        }
    }
}
