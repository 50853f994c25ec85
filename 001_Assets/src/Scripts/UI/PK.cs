using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A networked PK (versus) session: while it lives it keeps the last message of the PK socket server (SocketHelper).
/// </summary>
public class PK : MonoBehaviour
{
    private static PK instance = null;

    /// <summary>
    /// The last message from the PK server, e.g. "用户{userid}{name}{score} 他的比赛{flag}还在继续！".
    /// </summary>
    public string msg = string.Empty;

    private SocketHelper socketHelper;

    public static PK GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        socketHelper = SocketHelper.GetInstance();
        if (socketHelper != null)
        {
            socketHelper.receiveMsg += OnReceiveMsg;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        if (socketHelper != null)
        {
            socketHelper.receiveMsg -= OnReceiveMsg;
        }
    }

    private void OnReceiveMsg(string message)
    {
        msg = message;
    }

    /// <summary>
    /// Asks the PK server for the leaderboard.
    /// </summary>
    public void SendLeaderboardInfo()
    {
        SocketHelper.GetInstance().SendLeaderboard();
    }

    /// <summary>
    /// The numbers in a server message, in order (for a score message: user id, score, flag 1 start / 2 running / 3 over).
    /// </summary>
    public int[] GetNumberic(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            return new int[0];
        }
        MatchCollection matches = Regex.Matches(message, @"\d+");
        int[] numbers = new int[matches.Count];
        for (int i = 0; i < matches.Count; i++)
        {
            numbers[i] = int.Parse(matches[i].Value);
        }
        return numbers;
    }

    /// <summary>
    /// The connection is closed: the session ends.
    /// </summary>
    public void DestoryPK()
    {
        if (instance == this)
        {
            instance = null;
        }
        Destroy(gameObject);
    }
}
