/*
 * A test component that subscribes to SocketHelper's events and sends a battle record on Start. It
 * pings every 120 seconds and shows the last received text in a UI Text. Its public methods
 * forward to the matching SocketHelper sends.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocketTest : MonoBehaviour {

    bool isPing;
    public Text text;
    string msg = string.Empty;

    bool socketException = false;

    void Start()
    {
        // If this is the first use of SocketHelper, this line triggers the blocking connect.
        SocketHelper.GetInstance().socketException += SocketExceptionHandler;
        SocketHelper.GetInstance().receiveMsg += TextMessageHandler;
        SocketHelper.GetInstance().SendBattleRecord();
        // The first ping is sent after 120 seconds, then one every 120 seconds.
        InvokeRepeating("SendPing", 120, 120);
    }
    
    public void SendRequestBattle()
    {
        Debug.Log("SendMsg..............");
        SocketHelper.GetInstance().SendRequestBattle(Random.Range(0,2));
    }

    void SendPing()
    {
        SocketHelper.GetInstance().SendPing();
    }

    /// <summary>
    /// Runs on the socket's receive thread, so it only sets a flag that Update acts on.
    /// </summary>
    void SocketExceptionHandler()
    {
        socketException = true;
    }

    void TextMessageHandler(string msg_)
    {
        msg = msg_;
    }

	// Update is called once per frame
	void Update () {

        // After a socket error, pings stop. Calling CancelInvoke again on later frames has no
        // further effect.
        if (socketException)
        {
            CancelInvoke("SendPing");
        }

        text.text = msg;
	}


    public void SendMyScore()
    {
        SocketHelper.GetInstance().SendMyScore();
    }

    public void SendMyBattleOver()
    {
        SocketHelper.GetInstance().SendBattleOver();
    }

    public void SendLeaderboard()
    {
        SocketHelper.GetInstance().SendLeaderboard();
    }

    public void SendCacheUser()
    {
        SocketHelper.GetInstance().SendCacheUser();
    }
}
