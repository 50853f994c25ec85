/*
 * Runs queued WWWLoadModel requests one at a time on a coroutine. Awake puts this component in a
 * static field behind Instance, so one must be in the scene and awake before anything is enqueued.
 * Start launches LoadTaskExcutor, a loop driven by status. The loop idles while the queue is
 * empty, dequeues and starts the next request, then polls once a second for a timeout.
 * WaitForComplete reports the result to the current model and sets status so the loop moves on.
 * ForceNextModel reports failure for offline or timed-out tasks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WWWLoadModelSet : MonoBehaviour, WWWLoadModelSetRemote
{

    /// <summary>
    /// Set in Awake; if several components exist, the last to wake wins.
    /// </summary>
    private static WWWLoadModelSet ResourHolder;

    private Queue<WWWLoadModelRemote> loadTasks;

    private WWWLoadModelRemote currentLoadTasks;

    /// <summary>
    /// Written by the loop, by WaitForComplete, by ForceNextModel and by RemoveAllWWWLoadModel.
    /// </summary>
    private WWWLoadModelSetStatusEnum status;
    private float sleepTime = 1f;
    private float waitTime = 1f;
    /// <summary>
    /// Polls left before the current task times out, loaded from the task's waitMe.
    /// </summary>
    private int currentcount = 1;

    public static WWWLoadModelSet Instance
    {
        get
        {
            return ResourHolder;
        }
    }

    void Awake()
    {
        this.loadTasks = new Queue<WWWLoadModelRemote>();
        ResourHolder = this;
    }

    private void Start()
    {
        StartCoroutine(LoadTaskExcutor());
    }

    private IEnumerator LoadTaskExcutor()
    {
        while (true)
        {
            switch (status)
            {
                case WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NONE:
                    if (!IsAllTaskFinish())
                    {
                        status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_ForceLoadNext;
                    }
                    else
                    {
                        yield return new WaitForSeconds(sleepTime);
                    }
                    break;
                case WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_ForceLoadNext:
                case WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NotLoading:
                    // These cases are set only after the queue was seen non-empty, since
                    // Queue.Dequeue throws on an empty queue.
                    currentLoadTasks = loadTasks.Dequeue();
                    if (NetworkUtil.CheckNetworkAvailable())
                    {
						setTimeOut(currentLoadTasks.GetWaitMe());
                        status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_Loading; 
                        // Any earlier WaitForComplete is stopped by name before the new one
                        // starts, so only one request is tracked at a time. Stopping by name works
                        // only because the coroutine is started with that same string.
                        StopCoroutine(iEnumerator_WaitForComplete);
                        StartCoroutine(iEnumerator_WaitForComplete, currentLoadTasks.StartLoad());
                    }
                    else
                    {
                        // Without network the task is not sent but reported as failed, so it may
                        // be re-enqueued if it has retries left.
                        ForceNextModel();
                    }
                    yield return new WaitForFixedUpdate();
                    break;
                case WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_Loading:
                    yield return new WaitForSeconds(waitTime);
					// The status check skips the timeout when WaitForComplete already finished the
					// task during the one-second wait.
					if(isCurrentTaskTimeOut() && status == WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_Loading)
					{
						ForceNextModel();
					}
                    break;
            }
            yield return null;
        }
    }
    private string iEnumerator_WaitForComplete = "WaitForComplete";

    private IEnumerator WaitForComplete(WWW www)
    {
        yield return www;
        // Success needs a finished WWW with a null error. Anything else goes to LoadFailure, where
        // the model either retries or calls its failure callback.
        if (www.isDone && www.error == null)
        {
            StartCoroutine(LoadComplete());
        }
		else {
			StartCoroutine(LoadFailure());
		}

        // StartCoroutine runs LoadComplete or LoadFailure up to its first yield before returning.
        // A retry that OnLoadFailure re-enqueues is therefore already in the queue when this check
        // runs.
        if (!IsAllTaskFinish())
        {
            status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NotLoading;
        }
        else
        {
            status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NONE;
        }
    }
    private IEnumerator LoadComplete()
    {
        this.currentLoadTasks.OnLoadComplete();
        yield return null;
    }
    private IEnumerator LoadFailure()
    {
        this.currentLoadTasks.OnLoadFailure();
        yield return null;
    }
    private void setTimeOut(int time)
    {
        currentcount = time;
    }
    private bool isCurrentTaskTimeOut()
    {
        currentcount--;
        return currentcount < 0;
    }
    #region interface  WWWLoadModelSetRemote
    public void AddWWWLoadModel(WWWLoadModel task)
    {
        if (task != null)
        {
            WWWLoadModelRemote m = task as WWWLoadModelRemote;
            this.loadTasks.Enqueue(m);
        }
    }

    /// <summary>
    /// Clears pending tasks only. A request already in flight keeps running, and its
    /// WaitForComplete can still call back.
    /// </summary>
    public void RemoveAllWWWLoadModel()
    {
        status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NONE;
        this.loadTasks.Clear();
    }

    public void ForceNextModel()
    {
        StopCoroutine(iEnumerator_WaitForComplete);
        StartCoroutine(LoadFailure());
        if (IsAllTaskFinish())
        {
            status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_NONE;
        }
        else
        {
            status = WWWLoadModelSetStatusEnum.WWWLoadModelSetStatus_ForceLoadNext;
        }
    }

    public bool IsAllTaskFinish()
    {
        if ((this.loadTasks == null) || (this.loadTasks.Count == 0))
        {
            return true;    
        }
        return false;
    }
    public void RemoveWWWLoadModel(string url) { }
    public void RemoveWWWLoadModel(WWWLoadModel task) { }
    #endregion
}
