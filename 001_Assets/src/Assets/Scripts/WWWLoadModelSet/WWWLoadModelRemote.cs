/*
 * Contract for one WWW load: start it, read and set a wait count, set a retry count, handle
 * completion or failure, and report its URL.
 */
using UnityEngine;

interface WWWLoadModelRemote {
    WWW StartLoad();

    int GetWaitMe();
    void SetWaitMe(int count);
    void SetMeRetry(int retryTime);

    void OnLoadComplete();
    void OnLoadFailure();

    string GetURL();
}
