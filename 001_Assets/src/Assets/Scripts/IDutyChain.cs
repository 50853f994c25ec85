/*
 * AddressMyDuty returns IEnumerator, so a duty can run as a coroutine step.
 */
using System.Collections;

/// <summary>
/// 职责链的一环：依次处理自己的事（AddressMyDuty），处理完才进入下一环
/// </summary>
public interface IDutyChain
{
    bool HasDutyFinish();

    IEnumerator AddressMyDuty();

    bool EnterNextChain();

    void ResetDutyFinish();
}
