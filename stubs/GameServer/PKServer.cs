// Stand-in for the PK (versus) socket server that the game's SocketHelper talks to: plain TCP on 127.0.0.1, in memory.
// Framing as the client speaks it: a message comes as a 4-byte length in the client's byte order (BitConverter) and UTF-8
// JSON; a lone int 1 with nothing after it is the client's ping (not answered). Answers go out as a 4-byte
// big-endian length and UTF-8 JSON, as SocketHelper reads them.
// Messages ("procotal"): 2000 record (a user comes in), 2001 request battle (join the room of that battle type),
// 2002 score (flag 1 start, 2 running, 3 over; passed to the room), 2003 leaderboard, 4001 cache user (the user's record).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading;

/// <summary>
/// Runs a loopback message server: Start stops any earlier listener, clears all shared tables and
/// starts a background accept thread, which gives each accepted socket its own background thread
/// running serve. Every parsed message is handled under the one gate lock, which also guards the
/// client list, rooms, stored records, best scores and names, so handlers never run in parallel.
/// Missing or unreadable numbers read as 0 and missing strings as empty, so a message without
/// "procotal" matches no case and is dropped. A battle request first drops the client from its old
/// room. It then sends the client one join message per member already there, and then sends the
/// client's own join to the whole room, the client included. A score goes to the sender's room, or
/// back to the sender alone; flag 3 also keeps the higher best score and leaves the room. When a
/// connection ends, serve removes the client from its room and the client list before closing the
/// socket.
/// </summary>
public static class PKServer
{
    private const int Record = 2000;
    private const int RequestBattle = 2001;
    private const int Score = 2002;
    private const int Leaderboard = 2003;
    private const int CacheUser = 4001;

    private static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };
    private static readonly object gate = new object();
    private static TcpListener listener;
    private static string address;
    private static List<Client> clients = new List<Client>();
    private static Dictionary<int, Dictionary<string, object>> users = new Dictionary<int, Dictionary<string, object>>();
    private static Dictionary<int, List<Client>> rooms = new Dictionary<int, List<Client>>();
    private static Dictionary<int, int> bestScores = new Dictionary<int, int>();
    private static Dictionary<int, string> names = new Dictionary<int, string>();

    private class Client
    {
        public Socket socket;
        public int userid;
        public string username = string.Empty;
        public int userIcon;
        public int room = -1;
    }

    /// <summary>Starts the server on 127.0.0.1 (on a free port when port is 0) and returns its address "127.0.0.1:port".</summary>
    public static string Start(int port = 0)
    {
        lock (gate)
        {
            Stop();
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listener = l;
            address = "127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            clients = new List<Client>();
            users = new Dictionary<int, Dictionary<string, object>>();
            rooms = new Dictionary<int, List<Client>>();
            bestScores = new Dictionary<int, int>();
            names = new Dictionary<int, string>();
            Thread accept = new Thread(() => acceptLoop(l));
            accept.IsBackground = true;
            accept.Start();
            return address;
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (listener == null)
            {
                return;
            }
            listener.Stop();
            listener = null;
            address = null;
            foreach (Client c in clients)
            {
                try
                {
                    c.socket.Close();
                }
                catch (Exception)
                {
                }
            }
            clients.Clear();
        }
    }

    /// <summary>"127.0.0.1:port" while running, else null.</summary>
    public static string Address
    {
        get { return address; }
    }

    private static void acceptLoop(TcpListener l)
    {
        while (true)
        {
            Socket s;
            try
            {
                s = l.AcceptSocket();
            }
            catch (Exception)
            {
                return; // stopped
            }
            Client c = new Client();
            c.socket = s;
            lock (gate)
            {
                if (listener != l)
                {
                    s.Close();
                    return;
                }
                clients.Add(c);
            }
            Thread t = new Thread(() => serve(c));
            t.IsBackground = true;
            t.Start();
        }
    }

    private static void serve(Client c)
    {
        try
        {
            while (true)
            {
                byte[] head = readExactly(c.socket, 4);
                if (head == null)
                {
                    break;
                }
                int length = BitConverter.ToInt32(head, 0);
                if (length == 1)
                {
                    continue; // the ping: the connection is alive
                }
                if (length <= 0 || length > 1 << 20)
                {
                    break;
                }
                byte[] body = readExactly(c.socket, length);
                if (body == null)
                {
                    break;
                }
                using (JsonDocument doc = JsonDocument.Parse(body))
                {
                    lock (gate)
                    {
                        handle(c, doc.RootElement);
                    }
                }
            }
        }
        catch (Exception)
        {
            // a broken connection or message ends the client
        }
        lock (gate)
        {
            leaveRoom(c);
            clients.Remove(c);
        }
        try
        {
            c.socket.Close();
        }
        catch (Exception)
        {
        }
    }

    private static byte[] readExactly(Socket s, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = s.Receive(buffer, read, count - read, SocketFlags.None);
            if (n <= 0)
            {
                return null;
            }
            read += n;
        }
        return buffer;
    }

    private static void handle(Client c, JsonElement m)
    {
        switch (intOf(m, "procotal"))
        {
            case Record:
                c.userid = intOf(m, "userid");
                c.username = stringOf(m, "username");
                c.userIcon = intOf(m, "userIcon");
                names[c.userid] = c.username;
                Dictionary<string, object> record = message(CacheUser);
                record["userid"] = c.userid;
                record["username"] = c.username;
                record["userIcon"] = c.userIcon;
                record["playerLevel"] = intOf(m, "playerLevel");
                record["roleId"] = stringOf(m, "roleId");
                users[c.userid] = record;
                Dictionary<string, object> welcome = message(Record);
                welcome["userid"] = c.userid;
                send(c, welcome);
                break;
            case RequestBattle:
                c.userid = intOf(m, "userid");
                c.username = stringOf(m, "username");
                c.userIcon = intOf(m, "userIcon");
                names[c.userid] = c.username;
                leaveRoom(c);
                int type = intOf(m, "type");
                List<Client> room;
                if (!rooms.TryGetValue(type, out room))
                {
                    room = new List<Client>();
                    rooms[type] = room;
                }
                foreach (Client other in room)
                {
                    send(c, joined(other, type));
                }
                room.Add(c);
                c.room = type;
                Dictionary<string, object> join = joined(c, type);
                foreach (Client member in room)
                {
                    send(member, join);
                }
                break;
            case Score:
                int userid = intOf(m, "userid");
                int score = intOf(m, "score");
                int flag = intOf(m, "flag");
                string username = stringOf(m, "userName");
                Dictionary<string, object> scoreMessage = message(Score);
                scoreMessage["userid"] = userid;
                scoreMessage["username"] = username;
                scoreMessage["score"] = score;
                scoreMessage["flag"] = flag;
                List<Client> inRoom;
                if (c.room >= 0 && rooms.TryGetValue(c.room, out inRoom))
                {
                    foreach (Client member in inRoom)
                    {
                        send(member, scoreMessage);
                    }
                }
                else
                {
                    send(c, scoreMessage);
                }
                if (flag == 3)
                {
                    names[userid] = username;
                    int best;
                    if (!bestScores.TryGetValue(userid, out best) || score > best)
                    {
                        bestScores[userid] = score;
                    }
                    leaveRoom(c);
                }
                break;
            case Leaderboard:
                List<KeyValuePair<int, int>> order = new List<KeyValuePair<int, int>>(bestScores);
                order.Sort((a, b) => b.Value.CompareTo(a.Value));
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                foreach (KeyValuePair<int, int> entry in order)
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    row["userid"] = entry.Key;
                    row["username"] = names.ContainsKey(entry.Key) ? names[entry.Key] : string.Empty;
                    row["score"] = entry.Value;
                    list.Add(row);
                }
                Dictionary<string, object> top = message(Leaderboard);
                top["userid"] = intOf(m, "userid");
                top["list"] = list;
                send(c, top);
                break;
            case CacheUser:
                Dictionary<string, object> cached;
                if (!users.TryGetValue(intOf(m, "userid"), out cached))
                {
                    cached = message(CacheUser);
                    cached["userid"] = intOf(m, "userid");
                }
                send(c, cached);
                break;
        }
    }

    private static Dictionary<string, object> joined(Client c, int type)
    {
        Dictionary<string, object> join = message(RequestBattle);
        join["userid"] = c.userid;
        join["userIcon"] = c.userIcon;
        join["username"] = c.username;
        join["type"] = type;
        return join;
    }

    private static void leaveRoom(Client c)
    {
        List<Client> room;
        if (c.room >= 0 && rooms.TryGetValue(c.room, out room))
        {
            room.Remove(c);
        }
        c.room = -1;
    }

    private static Dictionary<string, object> message(int procotal)
    {
        Dictionary<string, object> m = new Dictionary<string, object>();
        m["procotal"] = procotal;
        return m;
    }

    private static void send(Client c, Dictionary<string, object> m)
    {
        byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(m, json));
        byte[] frame = new byte[body.Length + 4];
        frame[0] = (byte)(body.Length >> 24);
        frame[1] = (byte)(body.Length >> 16);
        frame[2] = (byte)(body.Length >> 8);
        frame[3] = (byte)body.Length;
        Array.Copy(body, 0, frame, 4, body.Length);
        try
        {
            c.socket.Send(frame);
        }
        catch (Exception)
        {
            // the client is gone; its own loop ends it
        }
    }

    private static int intOf(JsonElement m, string key)
    {
        JsonElement v;
        if (!m.TryGetProperty(key, out v))
        {
            return 0;
        }
        int i;
        if (v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out i))
        {
            return i;
        }
        if (v.ValueKind == JsonValueKind.String && int.TryParse(v.GetString(), out i))
        {
            return i;
        }
        return 0;
    }

    private static string stringOf(JsonElement m, string key)
    {
        JsonElement v;
        if (!m.TryGetProperty(key, out v) || v.ValueKind == JsonValueKind.Null)
        {
            return string.Empty;
        }
        return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
    }
}
