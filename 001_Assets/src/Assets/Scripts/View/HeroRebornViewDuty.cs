/*
 * Duty-chain step whose duty only waits one frame. HasDutyFinish and EnterNextChain both return
 * isDutyFinish, which this class only ever sets to false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class HeroRebornViewDuty : IDutyChain
{
    bool isDutyFinish = false;

    public bool HasDutyFinish()
    {
        return isDutyFinish;
    }

    public IEnumerator AddressMyDuty()
    {
        yield return null;
    }

    public bool EnterNextChain()
    {
        return isDutyFinish;
    }

    public void ResetDutyFinish()
    {
        isDutyFinish = false;
    }

}
