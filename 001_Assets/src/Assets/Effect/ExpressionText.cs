using UnityEngine;
using UnityEngine.UI;

public class ExpressionText : ExpressionStubUI
{
    #region self values
    private bool isAllowShow;
    private int time_1TFrame = 50;
    private int time_2TFrame = 50;
    [SerializeField]
    private RectTransform[] rectT;
    /// <summary>
    /// Start delay in frames for each element: element i begins i×5 frames late. The state arrays
    /// hold 4 entries, so rectT may have at most 4 elements.
    /// </summary>
    private int[] muldeltaFixed = { 00,5,10,15,20 };
    private int time1Frame = 0, time2Frame = 0;
    private float fixTime = 0;
    [SerializeField]
    private float topPosY = 200;

    private Vector3 toRotation = new Vector3(0, 360, 0);
    private Vector3[] nowRotation = new Vector3[4];
    private Vector2[] nowPos = new Vector2[4];

    private bool[] upSpin = new bool[4];
    private bool[] downSpin = new bool[4];

    private bool isUpFinish;
    private bool isDownFinish;
    #endregion
    #region Start or stop action
    /// <summary>
    /// Overrides the start show.
    /// </summary>
    public override void StartShow()
    {
        isAllowShow = true;
        time1Frame = 0;
        time2Frame = 0;
        upSpin = new bool[4];
        downSpin = new bool[4];
        for (int i = 0; i < rectT.Length; i++)
        {
            // Seeded from the current anchored positions, so x is kept and only y is animated.
            nowPos[i] = rectT[i].anchoredPosition;
        }
        isUpFinish = false;
        isDownFinish = false;
        gameObject.SetActive(true);

    }

    /// <summary>
    /// Overrides the stop show.
    /// </summary>
    public override void StopShow()
    {
        gameObject.SetActive(false);
        isAllowShow = false;
    }
    #endregion

    #region Check bool is all true 
    /// <summary>
    /// Determines whether this instance is all up spin finish.
    /// </summary>
    /// <returns><c>true</c> if this instance is all up spin finish; otherwise, <c>false</c>.</returns>
    private bool isAllUpSpinFinish()
    {
        return isBoolsAllTrue(upSpin);
    }
    /// <summary>
    /// Determines whether this instance is all down spin finish.
    /// </summary>
    /// <returns><c>true</c> if this instance is all down spin finish; otherwise, <c>false</c>.</returns>
    private bool isAllDownSpinFinish()
    {
        return isBoolsAllTrue(downSpin);
    }
    /// <summary>
    /// Determines whether this instance is bools all true the specified bools.
    /// </summary>
    /// <returns><c>true</c> if this instance is bools all true the specified bools; otherwise, <c>false</c>.</returns>
    /// <param name="bools">Bools.</param>
    private bool isBoolsAllTrue(bool[] bools)
    {
        // Scans from the end and stops at the first false. An empty array returns true.
        int iCount = bools.Length - 1;
        while (iCount >= 0 && bools[iCount])
        {
            iCount--;
        }
        if (iCount < 0)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region Set showing complect
    /// <summary>
    /// Sets the down finish.
    /// </summary>
    private void setDownFinish()
    {
        isDownFinish = true;
    }
    /// <summary>
    /// Sets the up finish.
    /// </summary>
    private void setUpFinish()
    {
        isUpFinish = true;
    }
    #endregion
    #region Update every frame to refresh
    /// <summary>
    /// Raises the fixed update event.
    /// </summary>
    override public void OnFixedUpdate()
    {
        // Not a Unity message. Something else must call this once per fixed step.
        if (isAllowShow)
        {
            if (!isUpFinish)
            {
                doUpSpin();
            }
            else if (!isDownFinish)
            {
                doDownSpin();
            }
            fixTime += Time.fixedDeltaTime;
            // Stops only after both phases are over and fixTime exceeds GetShowTime (3 s by
            // default).
            if (isUpFinish && isDownFinish && fixTime > GetShowTime())
            {
                StopShow();
            }
        }
    }
    /// <summary>
    /// The code for show up spin action
    /// </summary>
    void doUpSpin()
    {

        for (int i = 0; i < rectT.Length; i++)
        {
            if (!upSpin[i])
            {
                // Progress is (frame − own delay) / (50 + last delay). With 4 elements the divisor
                // is 65, so element 1 at frame 18 gets 13/65 = 0.2.
                nowRotation[i].y = MyMathUtil.EaseInOutQuart(0, toRotation.y, (time1Frame - muldeltaFixed[i]) / ((time_1TFrame + muldeltaFixed[rectT.Length-1])* 1.0f));
                nowPos[i].y = MyMathUtil.EaseInOutQuart(0, topPosY, (time1Frame - muldeltaFixed[i]) / ((time_1TFrame + muldeltaFixed[rectT.Length - 1]) * 1.0f));
                // An element is written only once its eased angle is positive, so it stays where
                // it is until its delay has passed.
                if (nowRotation[i].y > 0)
                {
                    nowRotation[i].y = Mathf.Clamp(nowRotation[i].y, 0, toRotation.y);
                    if (nowRotation[i].y == toRotation.y)
                    {
                        upSpin[i] = true;
                    }
                    rectT[i].rotation = Quaternion.Euler(nowRotation[i]);
                    rectT[i].anchoredPosition = (nowPos[i]);
                }
            }
        }
        time1Frame++;
        // The up phase ends after 81 frames (frame > 80), whether or not each element reached 360.
        if (time1Frame > time_1TFrame + 30)
        {
            setUpFinish();
        }
    }
    /// <summary>
    /// The code for show down spin action
    /// </summary>
    void doDownSpin()
    {
        // Runs in reverse with the delay index Length−1−i, so the last element starts first.
        for (int i = rectT.Length-1; i >= 0 ; i--)
        {
            if (!downSpin[i])
            {
                nowRotation[i].y = MyMathUtil.EaseInOutQuart(toRotation.y, 0, (time2Frame - muldeltaFixed[rectT.Length - 1 - i]) / ((time_2TFrame + muldeltaFixed[rectT.Length - 1]) * 1.0f));
                nowPos[i].y = MyMathUtil.EaseInOutQuart(topPosY, 0, (time2Frame - muldeltaFixed[rectT.Length - 1-i]) / ((time_2TFrame + muldeltaFixed[rectT.Length - 1]) * 1.0f));
                if (nowRotation[i].y > 0)
                {
                    nowRotation[i].y = Mathf.Clamp(nowRotation[i].y, 0, toRotation.y);
                    if (nowRotation[i].y == 0)
                    {
                        downSpin[i] = true;
                    }
                    rectT[i].rotation = Quaternion.Euler(nowRotation[i]);
                    rectT[i].anchoredPosition = (nowPos[i]);
                }
            }
        }
        time2Frame++;
        if (time2Frame > time_2TFrame + 30)
        {
            setDownFinish();
        }
    }
    /// <summary>
    /// Gets the show time.
    /// </summary>
    /// <returns>The show time.</returns>
    override public float GetShowTime()
    {
        return base.GetShowTime();
    }
    #endregion
}
