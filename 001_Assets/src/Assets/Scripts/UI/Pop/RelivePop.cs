/*
 * Runs the revive popup: it slides a banner in, plays a help voice, shows how far the player is
 * from the next target, and offers either a diamond-priced revive or one bought through
 * SDKManager. Which offer appears is decided on enable from GameSession.diamandRelive, the run
 * distance and GameSession.reliveCostQueue, and a dequeued cost is kept in the cost field so the
 * revive button knows to spend diamonds. Reviving resumes the player, opens the countdown popup
 * and closes this one, while closing leads to the settlement popup. In PK matches a three-second
 * slider closes the window by itself, and revives are counted in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using lanrivio;
using System;

public class RelivePop : UIBaseWindow
{
    public GameObject reliveBtn;
    public GameObject smsRelive;
    public GameObject diamandRelive;
    public GameObject closeBtn;
    public Text diamandPriceText;

    public Transform htlBgTrans;
    public Text nextPlayerText;

    public AnimationCurve curveForHtlMoving;
    public Vector3 htlEndPos;
    private Vector3 htlStartPos;

    public Slider PKReliveSlider;
    PoolableAudio helpVoice;
    int rebornCount_index;

    SaveItemCount cost;

    bool isDiamandRelive;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        // The banner's layout position is saved as the start point of the slide-in run by doHtlIn.
        htlStartPos = htlBgTrans.localPosition;
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(reliveBtn).onClick += RelieveBtnEvent;
        EventTriggerListener.Get(closeBtn).onClick += CloseBtnEvent;
        PKReliveSlider.gameObject.SetActive(false);
        // The countdown slider is shown and started only when a PKRobat instance exists.
        if (PKRobat.GetInstance() != null)
        {
            PKReliveSlider.gameObject.SetActive(true);
            StartCoroutine(Timer());
        }
    }

    /// <summary>
    /// The slider falls from 1 to 0 over 3 seconds counted only on frames where the robot has not
    /// won; at 1.5 seconds it reads 0.5. The loop also ends early when robatOver is set, and either
    /// way the window closes to the settlement popup.
    /// </summary>
    IEnumerator Timer()
    {
        yield return null;
        float timer = 0f;
        while (PKReliveSlider.value > 0f)
        {
            if (PKRobat.GetInstance() != null && PKRobat.GetInstance().isWin == false)
            {
                timer += Time.deltaTime;
                PKReliveSlider.value = 1f - (timer / 3f);
            }
            if (PKRobat.GetInstance() != null && PKRobat.GetInstance().robatOver == true)
            {
                break;
            }
            yield return null;
        }
        CloseBtnEvent(null);
    }

    void CloseBtnEvent(GameObject sender)
    {
        DestroyWindow();
        UIPopManager.ShowWindow(WindowID.WindowID_SettlementPop);
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        StartCoroutine(doHtlIn());
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);

        // The first returned clip is kept so RelieveBtnEvent can stop it.
        helpVoice = AudioController.Instance.PlayEffectWithReturn(new int[] { 13000079 })[0];

        int score = GameSession.GetScore();
        DKSocialPlayer nextPlayer = GameMainMenu.instance.NextPlayer;
        if (DKSocialPlayer.IsPlayerValid(nextPlayer))
        {
            //距离昵称只差XXXXX积分
            nextPlayerText.text = "距离<color=\"white\">" + nextPlayer.NickName + "</color>只差<color=\"yellow\">" + (Mathf.Abs(nextPlayer.WeekTopScore - score)) + "</color>分";
        }
        else if (PKRobat.GetInstance() != null)
        {

            // Positive means the robot is ahead: robot at 1200 and player at 1000 gives 200
            // behind, while a player at 1300 gives -100, shown as leading by 100.
            int distance = PKRobat.GetInstance().currentDis - GameSession.GetDistance();
            if (distance > 0)
            {
                //距离【对手昵称】XXXXX米
                nextPlayerText.text = "距离对手 " + PKRobat.GetInstance().name + " " + distance + "米";
            }
            else
            {
                //你暂时领先【昵称】nnnn米
                nextPlayerText.text = "你暂时领先 " + PKRobat.GetInstance().name + " " + -distance + "米";
            }
        }
        else
        {
            // RealBoxTilePos falls back to NextBoxPos when it is zero or less, and the absolute
            // difference from the player's distance is shown.
            int dis = PlayerSession.GetInstance().RealBoxTilePos;
            if (dis <= 0)
            {
                dis = PlayerSession.GetInstance().NextBoxPos;
            }
            //距离宝箱XXXXX米
            nextPlayerText.text = "距离宝箱" + Mathf.Abs((int)(dis - PlayerSession.GetInstance().GetPlayerDistance())) + "米";
        }

        diamandRelive.gameObject.SetActive(false);
        smsRelive.gameObject.SetActive(false);

        // The flag is a string; only the exact value false forces the purchased revive.
        if (GameSession.diamandRelive.Equals("false"))
        {
            smsRelive.gameObject.SetActive(true);
        }
        else
        {
            // Under 600 distance any remaining queued cost is used. At 600 or more a diamond
            // revive is offered only while the queue holds exactly 3 entries: the first revive
            // takes one and leaves 2, so the next one at that distance falls back to purchase.
            if (PlayerSession.GetInstance().GetPlayerDistance() < 600)
            {
                if (GameSession.reliveCostQueue.Count > 0)
                {
                    cost = GameSession.reliveCostQueue.Dequeue();
                    diamandPriceText.text = cost.count + "";
                    diamandRelive.gameObject.SetActive(true);
                }
                else
                {
                    smsRelive.gameObject.SetActive(true);
                }
            }
            else
            {
                if (GameSession.reliveCostQueue.Count == 3)
                {
                    cost = GameSession.reliveCostQueue.Dequeue();
                    diamandPriceText.text = cost.count + "";
                    diamandRelive.gameObject.SetActive(true);
                }
                else
                {
                    smsRelive.gameObject.SetActive(true);
                }
            }
        }
    }

    public override void DestroyWindow(Action action = null)
    {
        base.DestroyWindow(action);
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
    }

    void RelieveBtnEvent(GameObject go)
    {
        // The cap of 2 is checked in every mode, while DoRelive only increments the stored count
        // in PK matches.
        if (PlayerPrefs.HasKey("reliveCount") && PlayerPrefs.GetInt("reliveCount") >= 2)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo()
            {
                content = "RMB玩家给别人留点活路，PK只能复活2次哟！"
            });
            return;
        }
        isDiamandRelive = false;
        if (helpVoice != null)
        {
            helpVoice.Stop();
            helpVoice = null;
        }
        AccountManager.getInstance().AccountBtn("复活");
        // A queued cost means a diamond revive; if ConsumeMoneyInGame fails, nothing further
        // happens and the window stays open. Without a cost, DoRelive runs only from the purchase
        // callback.
        if (cost != null)
        {
            //扣除钻石
            if (GameSession.ConsumeMoneyInGame(cost))
            {
                isDiamandRelive = true;
                DoRelive();
            }
        }
        else
        {
            SDKManager.instance.BuyAndroidItem("REBORN", 2.0f, () =>
            {
                DoRelive();
            });
        }
    }

    public void DoRelive()
    {
        // The player is revived and the countdown popup opened before this window is destroyed;
        // the isDiamandRelive value set in RelieveBtnEvent picks the label sent to AccountBtn.
        PlayerSession.GetInstance().Revive();
        UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
        DestroyWindow();
        GameSession.AddLuckDrawCondition_3();
        if (isDiamandRelive)
        {
            AccountManager.getInstance().AccountBtn("宝石复活成功");
        }
        else
        {
            AccountManager.getInstance().AccountBtn("付费复活成功");
        }
        if (PK.GetInstance() != null || PKRobat.GetInstance() != null)
        {
            // The stored count starts at 1 on the first PK revive and then grows by one each time,
            // feeding the cap in RelieveBtnEvent.
            if (!PlayerPrefs.HasKey("reliveCount"))
            {
                PlayerPrefs.SetInt("reliveCount", 1);
            }
            else
            {
                PlayerPrefs.SetInt("reliveCount", PlayerPrefs.GetInt("reliveCount") + 1);
            }
        }
    }

    IEnumerator doHtlIn()
    {
        // Only y is interpolated, and x and z keep the values read here; t grows by
        // Time.fixedDeltaTime each frame and the curve's output blends y from the saved start to
        // htlEndPos.
        Vector3 nowPos = htlBgTrans.localPosition;
        yield return null;
        float t = 0f;
        while (true)
        {
            yield return null;
            t += Time.fixedDeltaTime;

            float moveLerp = curveForHtlMoving.Evaluate(t);

            nowPos.y = Mathf.Lerp(htlStartPos.y, htlEndPos.y, moveLerp);

            htlBgTrans.localPosition = nowPos;

            if (t > curveForHtlMoving.length)
            {
                break;
            }
        }
    }
}
