// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient on a background task, polled by coroutines.
// The setting GAME_SERVER (e.g. http://127.0.0.1:8765) replaces scheme, host and port of every http(s) URL;
// without it a request fails at once, as with no network. file:// URLs read the local file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly string m_Url;
        volatile bool m_Done;
        Task m_Task;
        string m_Error;
        byte[] m_Bytes = new byte[0];
        Dictionary<string, string> m_Headers = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            try { Start(postData, headers); }
            catch (Exception e) { Finish(null, e.Message); }
        }

        /// <summary>The address a URL is really sent to (GAME_SERVER's scheme, host and port), or null without GAME_SERVER.</summary>
        public static string RedirectUrl(string url)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) return null;
            var u = new Uri(url);
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        void Start(byte[] postData, Dictionary<string, string> headers)
        {
            if (m_Url != null && m_Url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                var path = new Uri(m_Url).LocalPath;
                if (File.Exists(path)) Finish(File.ReadAllBytes(path), null);
                else Finish(null, "Couldn't open file " + path);
                return;
            }
            var target = RedirectUrl(m_Url);
            if (target == null) { Finish(null, "Cannot resolve destination host"); return; }
            var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, target);
            string contentType = "application/x-www-form-urlencoded";
            if (postData != null)
            {
                req.Content = new ByteArrayContent(postData);
                if (headers != null) foreach (var h in headers) if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            }
            if (headers != null)
                foreach (var h in headers)
                    if (!h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
            m_Task = Task.Run(async () =>
            {
                try
                {
                    using (var resp = await s_Client.SendAsync(req).ConfigureAwait(false))
                    {
                        var body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        var hd = new Dictionary<string, string>();
                        hd["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        foreach (var h in resp.Headers) hd[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        foreach (var h in resp.Content.Headers) hd[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        m_Headers = hd;
                        Finish(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
                    }
                }
                catch (Exception e) { Finish(null, e is TaskCanceledException ? "Request timeout" : e.Message); }
            });
        }

        void Finish(byte[] body, string error)
        {
            if (body != null) m_Bytes = body;
            m_Error = error;
            m_Done = true;
        }

        // Frames run faster than real time here: a request in flight is waited for (in real time) when the game first
        // looks at it, so that an answer from the (local) server arrives within a frame instead of after a game-time timeout.
        void Settle() { if (!m_Done && m_Task != null) try { m_Task.Wait(TimeSpan.FromSeconds(31)); } catch (Exception) { } }

        public override bool keepWaiting { get { Settle(); return !m_Done; } }
        public bool isDone { get { Settle(); return m_Done; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public string text
        {
            get
            {
                if (!m_Done) return "";
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        /// <summary>
        /// Dispose does nothing in this stub, so a request in flight runs on, whereas Unity's
        /// Dispose aborts a pending download.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        /// <summary>
        /// This stub ignores the Encoding argument, and WebUtility.UrlEncode always escapes as
        /// UTF-8, unlike Unity, which escapes with the given encoding.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return s == null ? null : WebUtility.UrlDecode(s); }
    }

    public class WWWForm
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<byte[]> m_Data = new List<byte[]>();
        readonly List<string> m_Files = new List<string>();
        readonly List<string> m_Types = new List<string>();
        /// <summary>
        /// This stub has no AddBinaryData, so nothing sets this flag and data is always
        /// URL-encoded, whereas Unity's form switches to multipart/form-data once binary data is
        /// added.
        /// </summary>
        bool m_Multipart;
        readonly string m_Boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Names.Add(fieldName); m_Data.Add(e.GetBytes(value ?? "")); m_Files.Add(null); m_Types.Add("text/plain; charset=\"utf-8\""); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" } }; }
        }
        public byte[] data
        {
            get
            {
                if (!m_Multipart)
                {
                    var sb = new StringBuilder();
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0) sb.Append('&');
                        sb.Append(WWW.EscapeURL(m_Names[i])).Append('=').Append(WWW.EscapeURL(Encoding.UTF8.GetString(m_Data[i])));
                    }
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                var ms = new MemoryStream();
                Action<string> w = s => { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); };
                for (int i = 0; i < m_Names.Count; i++)
                {
                    w("--" + m_Boundary + "\r\nContent-Type: " + m_Types[i] + "\r\nContent-disposition: form-data; name=\"" + m_Names[i] + "\"");
                    if (m_Files[i] != null) w("; filename=\"" + m_Files[i] + "\"");
                    w("\r\n\r\n"); ms.Write(m_Data[i], 0, m_Data[i].Length); w("\r\n");
                }
                w("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
