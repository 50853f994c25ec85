/*
 * Countdown popup that pauses the game when enabled and shows one CountDowns stage every 0.5 s.
 * When the count ends it resumes the run and destroys itself.
 */
using UnityEngine;
using System.Collections;
using lanrivio;

public class ResumeTimeView : UIBaseWindow {

    public GameObject[] CountDowns;

    int CountdownTime = 4;


    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        if(InGameScript.GetInstance() != null)
            InGameScript.GetInstance().PauseGame();
        StartCoroutine(doCountDown());
    }

    IEnumerator doCountDown()
    {
         // Capped at the array length; with 4 objects the countdown takes 4 steps, 2 s in all.
         int tempCountDownTime = Mathf.Min(CountdownTime, CountDowns.Length);

        yield return null;
        do
        {
            // Each step passes a four-character pattern whose single 1 sits one place further left
            // each time: 4 gives "0001", 3 "0010", 2 "0100" and 1 "1000". Any other value keeps
            // "0000".
            string stubType = "0000";

            if (tempCountDownTime == 4)
            {
                stubType = "0001";
            }
            if (tempCountDownTime == 3)
            {

                stubType = "0010";

            }
            else if (tempCountDownTime == 2)
            {

                stubType = "0100";

            }
            else if (tempCountDownTime == 1)
            {

                stubType = "1000";

            }
            // With an empty CountDowns the loop still runs once with "0000", drops to -1 and ends.
            tempCountDownTime--;
            StubUtil.OpenStub(CountDowns, stubType);
            yield return new WaitForSeconds(0.5f);


        } while (tempCountDownTime > 0);


        continueGame();
    }


    void continueGame()
    {

        if (InGameScript.GetInstance() != null)
            InGameScript.GetInstance().ContinueRun();
        ClosePop();
    }

    void ClosePop()
    {
        this.DestroyWindow();
    }
}
