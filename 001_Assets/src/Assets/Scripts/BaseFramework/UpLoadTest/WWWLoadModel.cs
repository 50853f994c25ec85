/*
 * Represents one queued HTTP request: its URL, optional form, callbacks, and the retry and timeout
 * counters that WWWLoadModelSet reads while running it. A model is built only through
 * GenerateInstance, started by StartLoad, and finished through OnLoadComplete or OnLoadFailure.
 * Each callback is cleared after it runs, so it fires at most once.
 */
using UnityEngine;

public class WWWLoadModel : WWWLoadModelRemote
{
    public delegate void WWWLoadComplete(WWW www);

    public delegate void WWWLoadFailure();

    private string url;



    /// <summary>
    /// Holds the retries left. It is 0 unless SetMeRetry raised it, so by default the first failure
    /// goes straight to the failure callback.
    /// </summary>
    private int tryTime = 0;

    private WWWForm form;
    private WWWLoadComplete myLoadComplete;
    private WWWLoadFailure myLoadFailure;
    private WWW myWWW;
    /// <summary>
    /// Timeout budget, counted in one-second WWWLoadModelSet polls. With 3 the set counts 2, 1, 0,
    /// -1 and gives up on the fourth poll, about four seconds in.
    /// </summary>
    private int waitMe = 3;

    private WWWLoadModel()
    {

    }

    public string Url
    {
        get
        {
            return this.url;
        }
    }

    public static WWWLoadModel GenerateInstance(string url)
    {
        return GenerateInstance(url, null, null, null);
    }

    public static WWWLoadModel GenerateInstance(string url, WWWForm form)
    {
        return GenerateInstance(url, form, null, null);
    }

    public static WWWLoadModel GenerateInstance(string url, WWWForm form, WWWLoadComplete successAction)
    {
        return GenerateInstance(url, form, successAction, null);
    }

    public static WWWLoadModel GenerateInstance(string url, WWWForm form, WWWLoadComplete successAction, WWWLoadFailure failAction)
    {
        WWWLoadModel model = new WWWLoadModel();
        model.url = url;
        model.form = form;
        model.myLoadComplete = successAction;
        model.myLoadFailure = failAction;
        return model;
    }

    public WWW StartLoad()
    {
        WWW www = null;
        // A null form gives a plain GET; with a form, WWW sends a POST. The WWW is kept so
        // OnLoadComplete can hand it to the success callback.
        if (this.form == null)
        {
            www = new WWW(this.url);
        } else {
            www = new WWW(this.url, this.form);
        }

        this.myWWW = www;

        return this.myWWW;
    }

    public int GetWaitMe()
    {
        return this.waitMe;
    }

    public void OnLoadComplete()
    {
        if (this.myLoadComplete != null)
        {
            this.myLoadComplete.Invoke(this.myWWW);
            this.myLoadComplete = null;
        }
    }

    public void OnLoadFailure()
    {
        // Example with SetMeRetry(2): the first failure leaves 1 and re-enqueues, the second
        // leaves 0 and re-enqueues, and the third reaches -1 and calls myLoadFailure. Each retry
        // adds one poll to waitMe and goes to the back of the queue.
        if (--this.tryTime >= 0)
        {
            this.waitMe ++;
            WWWLoadModelSet.Instance.AddWWWLoadModel(this);
        } else if (this.myLoadFailure != null) {

            this.myLoadFailure.Invoke();
            this.myLoadFailure = null;
        }
    }

    public void SetMeRetry(int time)
    {
        this.tryTime = time;
    }

    public void SetWaitMe(int count = 1)
    {
        this.waitMe = count;
    }

    public string GetURL()
    {
        return this.url;
    }
}
