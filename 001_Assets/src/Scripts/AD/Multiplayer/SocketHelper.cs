/*
 * A TCP client for a match server. A single instance is built during static initialization, and
 * its constructor connects with a five-second limit. After connecting, a background thread reads
 * frames made of a 4-byte length and a UTF-8 JSON body. Each frame is dispatched by its "procotal"
 * field to ReceiveMsgHandler, which builds a text line and passes it to receiveMsg. The send
 * methods serialize a Message subclass with JsonMapper and frame it through SendMessage. Any read
 * failure closes the socket, fires socketException when that error ends the loop, and clears
 * isConnected.
 */
using LitJson;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class SocketHelper
{
    public class Message
    {
        public int procotal;
    }
    public class RequestBattle : Message {
        public int type;
        public int userid;
        public int userIcon;
        public string username;
        public int flag;
        public int score;
    }

    public class MyScore : Message
    {
        public int userid;
        public string userName;
        public int flag;
        public int score;
    }
    public class Record : Message {
        public int userid;
        public int flag;
        public string username;
        public int userIcon;
        public string roleId;
        public int playerLevel;
    }
    public class Leaderboard : Message {
        public int userid;
    }


    /// <summary>
    /// Protocol codes shared by requests and replies. SendCacheUser uses the literal 4001 instead.
    /// </summary>
    const int requestRecord = 2000;
    const int requestBattle = 2001;
    const int requestScore = 2002;
    const int requestTop = 2003;


    Socket socket;
    public bool isConnected;
    /// <summary>
    /// These are defaults. The constructor replaces them when GAME_PK_SERVER is set.
    /// </summary>
    string ip = "192.168.1.216";
    int port = 30001;
    private int score = 245;

    private int userid;
    /// <summary>
    /// The value is fetched lazily and cached. While it is 0, every read parses
    /// NetConstants.GetUserID again, and int.Parse throws if that result is not numeric.
    /// </summary>
    public int Userid
    {
        get 
        {
            if (userid == 0)
            {
                userid = int.Parse(NetConstants.GetUserID());
            }
            return userid;
        }
    }


    private SocketHelper()
    {
        // The constructor runs from the static field initializer, so the first access to
        // SocketHelper blocks for up to five seconds while connecting.
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        //the PK server's address may be set as "host:port" in GAME_PK_SERVER
        string server = Environment.GetEnvironmentVariable("GAME_PK_SERVER");
        if (!string.IsNullOrEmpty(server))
        {
            // The value is split at its last colon: text before it is the ip, and text after it is
            // the port. The value needs a colon and a literal IP address, because a host name
            // fails IPAddress.Parse.
            ip = server.Substring(0, server.LastIndexOf(':'));
            port = int.Parse(server.Substring(server.LastIndexOf(':') + 1));
        }
        IPAddress ip_ = IPAddress.Parse(ip);
        IPEndPoint point = new IPEndPoint(ip_, port);
        IAsyncResult result = socket.BeginConnect(point, new AsyncCallback(ConnectCallback), socket);
        // Waits up to 5000 ms. EndConnect rethrows any connection error, which is then treated as
        // a timeout.
        bool success = result.AsyncWaitHandle.WaitOne(5000, true);
        if (success)
        {
            try { socket.EndConnect(result); }
            catch (Exception) { success = false; }
        }
        if (!success)
        {
            // On failure, Closed also tears down the PK instance and sets the socket to null.
            Closed();
            Debug.Log("connect Time Out");
        }
        else
        {
            // A background thread does not keep the process alive. isConnected is set before the
            // thread starts.
            Thread thread = new Thread(new ThreadStart(ReceiveSorket));
            thread.IsBackground = true;
            isConnected = true;
            thread.Start();
        }
    }



    private static SocketHelper socketHelper = new SocketHelper();

    public static SocketHelper GetInstance()
    {
        return socketHelper;
    }

    void ConnectCallback(IAsyncResult asyncConnect)
    {
    }

    /// <summary>
    /// These delegates are invoked on the receive thread. SocketTest's handlers only store values,
    /// and it applies them to the UI in Update on the main thread.
    /// </summary>
    public delegate void ReceiveMsg(string msg);

    public delegate void SocketException();

    public SocketException socketException;

    public ReceiveMsg receiveMsg;
    void ReceiveSorket()
    {
        Socket socket = this.socket;
        while (true)
        {
            if (!socket.Connected)
            {
                Debug.Log("Failed to clientSocket server.");
                socket.Close();
                break;
            }
            try
            {
                byte[] buffer = new byte[4];
                // A closed or failed read of the 4-byte header counts as zero length and ends the
                // loop.
                int len = ReceiveAll(socket, buffer) ? buffer.Length : 0;
                // 说明没有收到客户端发来的数据
                if (len <= 0)
                {
                    socket.Close();
                    break;
                }

                // The header bytes are reversed before BitConverter reads them. On a little-endian
                // host this reads a big-endian length, so 00 00 00 2A gives 42.
                byte[] lenData = new byte[4];
                lenData[0] = buffer[3];
                lenData[1] = buffer[2];
                lenData[2] = buffer[1];
                lenData[3] = buffer[0];
                int lenMsg = BitConverter.ToInt32(lenData, 0);
                Debug.Log("Receive msg length->" + lenMsg);
                // A negative length makes the array allocation throw. The catch below handles it
                // like any other error.
                buffer = new byte[lenMsg];
                len = ReceiveAll(socket, buffer) ? buffer.Length : 0;
                if (len <= 0)
                {
                    socket.Close();

                    break;
                }
                string result = System.Text.Encoding.UTF8.GetString(buffer);
                Debug.Log("Receive->" + result + "<-");
                JsonData jd = JsonMapper.ToObject(result);
                // A body without a "procotal" key throws. The loop then ends and socketException
                // fires.
                int procotal = (int)jd["procotal"];
                ReceiveMsgHandler(procotal, jd);

            }
            catch (Exception ex)
            {
                Debug.Log("Failed to clientSocket error." + ex);
                socket.Close();

                if (socketException != null)
                {
                    socketException();
                }
                break;
            }
        }
        // Reached after every way out of the loop, so isConnected is false once reading stops.
        isConnected = false;
    }

    /// <summary>
    /// Socket.Receive can return fewer bytes than asked, so this loops until the buffer is full. A
    /// result of 0 means the peer closed the connection, and the method returns false.
    /// </summary>
    private static bool ReceiveAll(Socket s, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int n = s.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None);
            if (n <= 0) return false;
            offset += n;
        }
        return true;
    }

    /// <summary>
    /// Clears the socket field. After this, Send returns early, while the receive thread keeps its
    /// own local reference.
    /// </summary>
    public void Closed()
    {
        if (socket != null && socket.Connected)
        {
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }


        isConnected = false;
        if (PK.GetInstance() != null)
        {
            PK.GetInstance().DestoryPK();
        }
        socket = null;
    }

    public void SendMessage(string str)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        int len = bytes.Length;
        // The length prefix is written in host byte order, with no reversal.
        byte[] lenData = BitConverter.GetBytes(len);
        byte[] sendYes = new byte[len + 4];
        Array.Copy(lenData, 0, sendYes, 0, 4);
        Array.Copy(bytes, 0, sendYes, 4, len);
        Send(sendYes);
    }
    void Send(byte[] bytesData)
    {
        if (socket == null)
        {
            return;
        }
        // A disconnected socket is closed and the data is dropped without any log.
        if (!socket.Connected)
        {
            socket.Close();
            return;
        }
        try
        {
            IAsyncResult result = socket.BeginSend(bytesData, 0, bytesData.Length, SocketFlags.None, new AsyncCallback(SendCallback), socket);
            // If the send does not complete within five seconds, the socket is closed. Exceptions
            // from BeginSend are only logged.
            bool success = result.AsyncWaitHandle.WaitOne(5000, true);
            if (!success)
            {
                socket.Close();

                Debug.Log("Failed to SendMessage server.");
            }
        }
        catch
        {
            Debug.Log("send message error");
        }

    }

    void SendCallback(IAsyncResult asyncConnect)
    {
    }

    /// <summary>
    /// Unknown codes leave msg empty, and receiveMsg still receives that empty string. For
    /// requestScore, flag 2 reads as "still going" and any other flag as "finished". For
    /// requestTop, one numbered line is added per entry, such as "1.name 120米".
    /// </summary>
    void ReceiveMsgHandler(int procotal, JsonData jd)
    {
        Debug.Log("procotal->" + procotal + "<-");
        string msg = string.Empty;
        int userid=0;
        int userIcon=0;
        string username=string.Empty;
        switch (procotal)
        {
            case requestRecord:
                msg = "连接成功";
                break;
            case requestBattle:
                userid = (int)(jd["userid"]);
                userIcon = (int)(jd["userIcon"]);
                msg = string.Format("用户{0}加入,头像ID{1}",userid,userIcon);
                break;
            case requestScore:
                userid = (int)(jd["userid"]);
                int score_ = (int)jd["score"];
                int flag = (int)jd["flag"];
                username = (string)jd["username"];
                msg = "用户" + userid + username + score_ + " 他的比赛" + flag + ((flag == 2) ? "还在继续！" : "已经结束");
                break;
            case requestTop:
                for (int i = 0; i < jd["list"].Count; i++)
                {
                    msg += (i + 1) + "." + (string)jd["list"][i]["username"] + " " + (int)jd["list"][i]["score"] + "米\n";
                }
                break;
            default:
                break;
        }
        if (receiveMsg != null)
        {
            receiveMsg(msg);
        }
        Debug.Log(msg);
    }







    /// <summary>
    /// Sends flag 1 and a fixed roleId. The name, level and icon come from GameSession.
    /// </summary>
    public void SendBattleRecord()
    {
        Record record = new Record();
        record.procotal = requestRecord;
        //0球队伍 1是关系网
        record.userid = this.Userid;
        record.flag = 1;
        record.username = GameSession.GetPlayerInfo().playerName;
        record.roleId = "2000001";
        record.playerLevel = GameSession.GetPlayerInfo().level;
        record.userIcon = GameSession.GetPlayerInfo().headIconId;
        SendMessage(JsonMapper.ToJson(record));
    }

    public void SendRequestBattle(int _type)
    {
        RequestBattle requestBattle = new RequestBattle();
        requestBattle.procotal = SocketHelper.requestBattle;
        requestBattle.username = GameSession.GetPlayerInfo().playerName;
        requestBattle.type = _type;
        requestBattle.flag = 1;
        requestBattle.userid = Userid;
        // The icon id is fixed at 3 rather than taken from the player info.
        requestBattle.userIcon = 3;
        SendMessage(JsonMapper.ToJson(requestBattle));
    }

    public void SendPing()
    {
        // Goes straight to Send, so the four bytes of the integer 1 are sent without the length
        // prefix that SendMessage adds.
        int ping = 1;
        byte[] bytes = BitConverter.GetBytes(ping);
        Send(bytes);
    }

    public void SendMyScore()
    {
        MyScore myScore = new MyScore();
        myScore.userid = this.Userid;
        myScore.userName = GameSession.GetPlayerInfo().playerName;
        myScore.procotal = requestScore;
        myScore.score = GameSession.GetDistance();
        //1开始 2 比赛中 3 结束
        myScore.flag = 2;

        SendMessage(JsonMapper.ToJson(myScore));
    }

    public void SendBattleOver()
    {
        MyScore myScore = new MyScore();
        myScore.userid = this.Userid;
        myScore.userName = GameSession.GetPlayerInfo().playerName;
        myScore.procotal = requestScore;
        myScore.score = GameSession.GetDistance();
        //1开始 2 比赛中 3 结束
        myScore.flag = 3;
        SendMessage(JsonMapper.ToJson(myScore));
    }


    public void SendLeaderboard()
    {
        Leaderboard leaderboard = new Leaderboard();
        leaderboard.procotal = requestTop;
        leaderboard.userid = this.Userid;
        SendMessage(JsonMapper.ToJson(leaderboard));
    }

    public void SendCacheUser()
    {
        Leaderboard leaderboard = new Leaderboard();
        // ReceiveMsgHandler has no case for 4001, so a reply with this code produces an empty
        // message.
        leaderboard.procotal = 4001;
        leaderboard.userid = this.Userid;
        SendMessage(JsonMapper.ToJson(leaderboard));
    }

}
