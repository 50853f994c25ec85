// Stand-in for the analytics SDK (TalkingData / DataEye) that the game reaches through AccountManager.
// It records the events it is given in memory (Events) and sends nothing anywhere.
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Each call is appended under a lock as one (event name, detail) pair to a single shared list,
/// with a null detail stored as empty; AccountBagBuySuccess joins its dictionary into "key=value"
/// pairs separated by ";", so {a:1, b:2} becomes "a=1;b=2".
/// </summary>
public class AccountManager : AccountManagerRemote
{
    private static readonly AccountManager accountManager = new AccountManager();

    private readonly List<KeyValuePair<string, string>> events = new List<KeyValuePair<string, string>>();

    private AccountManager()
    {
    }

    public static AccountManager getInstance()
    {
        return accountManager;
    }

    /// <summary>Stand-in only: the events recorded so far, as (event name, detail), oldest first.</summary>
    public IList<KeyValuePair<string, string>> Events
    {
        get { return events.AsReadOnly(); }
    }

    public void InitAccountManager()
    {
        record("InitAccountManager", string.Empty);
    }

    public void AccountBtn(string btnName)
    {
        record("AccountBtn", btnName);
    }

    public void AccountPopBag(string bagName)
    {
        record("AccountPopBag", bagName);
    }

    public void AccountBagBuySuccess(Dictionary<string, string> result)
    {
        StringBuilder sb = new StringBuilder();
        if (result != null)
        {
            foreach (KeyValuePair<string, string> kv in result)
            {
                if (sb.Length > 0)
                {
                    sb.Append(';');
                }
                sb.Append(kv.Key).Append('=').Append(kv.Value);
            }
        }
        record("AccountBagBuySuccess", sb.ToString());
    }

    public void AccountDistance(int distance)
    {
        record("AccountDistance", distance.ToString());
    }

    public void AccountRunTime(int runTime)
    {
        record("AccountRunTime", runTime.ToString());
    }

    public void AccountPlayerLevel(int level)
    {
        record("AccountPlayerLevel", level.ToString());
    }

    public void AccountNewGuideStart()
    {
        record("AccountNewGuideStart", string.Empty);
    }

    public void AccountNewGuideStepOp(int step)
    {
        record("AccountNewGuideStepOp", step.ToString());
    }

    public void AccountNewGuideSkip()
    {
        record("AccountNewGuideSkip", string.Empty);
    }

    public void AccountNewGuideEnd()
    {
        record("AccountNewGuideEnd", string.Empty);
    }

    public void AccountNewGuideOpenBox()
    {
        record("AccountNewGuideOpenBox", string.Empty);
    }

    public void AccountNewGuideEnterMain()
    {
        record("AccountNewGuideEnterMain", string.Empty);
    }

    public void AccountPKOver()
    {
        record("AccountPKOver", string.Empty);
    }

    private void record(string eventName, string detail)
    {
        lock (events)
        {
            events.Add(new KeyValuePair<string, string>(eventName, detail ?? string.Empty));
        }
    }
}
