/*
 * Plays a popup showing that the player's score record or group rank went up, using sliding player
 * cards, swinging lights and a FantasyController screen effect. SetData stores the player's old
 * entry and, if one is given, the player who was overtaken. It then lays out both cards and picks
 * the icon set; HasUpEvent is true when either entry is present. Enabling the view starts
 * myAnimation, which waits one frame, then one second for the effect, then runs three phases in
 * order: slide the cards, play a sound and stop the particles, then refresh the cards to the new
 * ranks and slide them apart. As a duty-chain step, AddressMyDuty dispatches Open only when there
 * is something to show, closing sets canEnterNext, and OnDisable restores the card positions and
 * shuts the effect down.
 */
using System.Collections;
using System.Collections.Generic;
using lanrivio;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class RankOrHisScoreUpView : BaseView, RankOrHisScoreUpViewRemote, IDutyChain
{
    public interface IPrepareRankOrHisUpUI
    {
        void SetRankOrHisUI(int tempScore);

        void DoWhenClose();
    }

    /// <summary>
    /// Key passed to StubUtil.OpenStub with icon_S_R_Set in SetData: the score-up key when no
    /// overtaken player is given, the rank-up key otherwise.
    /// </summary>
    const string openScoreUpIcon = "10";
    const string openRankUpIcon = "01";

    public RankPlayerUI uiForMe;
    public RankPlayerUI uiForOther;
    public GameObject Zhipian;
    public Transform lightLeft;
    public Transform lightRight;
    public GameObject[] icon_S_R_Set;
    public Text desc;


    /// <summary>
    /// Original card positions, captured on the first SetData and restored in OnDisable;
    /// Vector3.zero means not yet captured, so a card whose original position is exactly zero is
    /// read again on every call.
    /// </summary>
    private Vector3 uiForMeOriV = Vector3.zero;
    private Vector3 uiForOtherV = Vector3.zero;
    private DKSocialPlayer meWithOldScore;
    private DKSocialPlayer otherWithOldScore;

    /// <summary>
    /// Current Euler angles of the two lights; only z changes, stepping by the deltas each frame
    /// and reversing at the limits in LateUpdate.
    /// </summary>
    private Vector3 _vlightLeft;
    private Vector3 _vlightRight;
    private float _vleftDelta = -0.5f;
    private float _vrightDelta = 0.5f;
    public int frameSpeed = 1;
    /// <summary>
    /// My rank before the new score, set in SetData and subtracted from the new rank in
    /// animation_P3 to count the places gained.
    /// </summary>
    private RankEnum oldRankInGroup;
    /// <summary>
    /// canEnterNext tells the duty chain this step is over: it is set at once when there is nothing
    /// to show, otherwise when the popup closes. hasDutyDone marks that AddressMyDuty has run.
    /// ResetDutyFinish clears both.
    /// </summary>
    private bool canEnterNext = false;
    private bool hasDutyDone = false;
        
     /// <summary>
     /// Factor set pushed to FantasyController at the start of myAnimation; SetData overwrites
     /// _ScreenOffY with my card's y divided by 40 so the effect starts where the card is.
     /// </summary>
     private Dictionary<string, float> dic = FantasyController.Dic("_ParticleExp",0.07, "_MagicNumber1",6.36,
         "_MagicNumber2",10,"_MagicNumber3",200,"_MagicNumber4",12,"_MagicNumber5",1,"_MagicNumber6",1,
         "_MagicNumber7",2,"_MagicNumber8",15,"_MagicNumber9",1,"_MagicNumber10",0,"_MagicNumber11",1,
         "_MagicNumber12",1,"_MagicNumber13",1,"_ScreenOffX",99.67,"_ScreenOffY",0d,"_ScreenOffZ",-3.3);


    protected override void Awake()
    {
        base.Awake();
    }


    public override void OnShow()
    {
        base.OnShow();
    }


    protected override void OnEnable()
    {
        base.OnEnable();
        // Each enable starts a fresh run; dic is read after one frame and the player fields after
        // the one-second wait, so SetData has to have run by then.
        StartCoroutine(myAnimation());
    }

    private void LateUpdate()
    {
        // The left light swings on z between -30 and 10 at 0.5 per frame; starting from 0 it takes
        // 60 frames to reach -30, then the delta flips to +0.5.
        _vlightLeft.z += _vleftDelta;
        lightLeft.localRotation = Quaternion.Euler(_vlightLeft);
        if (_vlightLeft.z <= -30)
        {
            _vleftDelta *= -1;
        }
        else if (_vlightLeft.z >= 10)
        {
            _vleftDelta *= -1;
        }

        // The right light mirrors the left one between -10 and 30, starting upward.
        _vlightRight.z += _vrightDelta;
        if (_vlightRight.z >= 30)
        {
            _vrightDelta *= -1;
        }
        else if (_vlightRight.z < -10)
        {
            _vrightDelta *= -1;
        }

        lightRight.localRotation = Quaternion.Euler(_vlightRight);
    }

    private IEnumerator myAnimation()
    {
        yield return null;
        // The factors are set and the effect is drawn to a render texture first; after one second
        // it switches to the screen and the card animation begins.
        FantasyController.Instance.SetFantasyFactor(dic);
        FantasyController.Instance.SetFantasy2RenderTexture();
        yield return new WaitForSeconds(1);
        FantasyController.Instance.SetFantasy2Screen();
        yield return StartCoroutine(animation_P1());
        yield return StartCoroutine(animation_P2());
        yield return StartCoroutine(animation_P3());
    }

    private IEnumerator animation_P1()
    {
        yield return null;
        // Targets: my card moves up until its y is at least -80, and the other card moves down
        // until its y is at most 80.
        float metoY = -80f;
        float othertoY = 80f;
        if (otherWithOldScore != null) //开始排名
        {
            Transform uiOther = uiForOther.transform;
            Vector3 startOV = uiOther.localPosition;

            Transform uiMe = uiForMe.transform;
            Vector3 startMV = uiMe.localPosition;

            // The step is fixed from the frame time when the phase starts, so the cards move a
            // constant amount per frame, not per second; frameSpeed must be positive or the loop
            // never ends.
            float delta = Time.deltaTime * frameSpeed;
            // Both cards keep moving until both have passed their targets, so whichever arrives
            // first overshoots.
            while (uiOther.localPosition.y > othertoY || uiMe.localPosition.y < metoY)
            {
                yield return null;
                startOV.y -= delta;
                startMV.y += delta;
                // The screen effect follows my card at y/40; for example, y -80 gives -2.
                FantasyController.Instance.SetFantasyFactor("_ScreenOffY", startMV.y / 40);
                uiOther.localPosition = startOV;
                uiMe.localPosition = startMV;
            }
        }
        else
        {
            Transform uiMe = uiForMe.transform;
            Vector3 startMV = uiMe.localPosition;

            float delta = Time.deltaTime * frameSpeed;
            while (uiMe.localPosition.y < metoY)
            {
                yield return null;
                startMV.y += delta;
                uiMe.localPosition = startMV;
                FantasyController.Instance.SetFantasyFactor("_ScreenOffY", startMV.y / 40);
            }
        }
    }

    private IEnumerator animation_P2()
    {
        AudioController.Instance.PlayEffect(new int[] { 13000091 });
        yield return null;
        Zhipian.GetComponent<ParticleSystem>().Stop();
    }

    private IEnumerator animation_P3()
    {
        // PlayerSelf is read here as the state after the new score, so both cards switch from
        // their old ranks to the new ones.
        DKSocialPlayer meWithNewScore = DKSocialPlayer.PlayerSelf;
        uiForMe.SetPlayerRank(meWithNewScore.MyRankInGroup1, RankView.RankViewType.MyRank, null, false);
        ((IPrepareRankOrHisUpUI)uiForMe).DoWhenClose();
        uiForMe.UpdateUI();
        desc.text = "新纪录" + DKSocialPlayer.PlayerSelf.WeekTopScore;

        if (otherWithOldScore != null) 
        {
            // The overtaken player is now shown one place below my new rank; for example, new rank
            // value 3 puts them at 4.
            uiForOther.SetPlayerRank((RankEnum)((int)meWithNewScore.MyRankInGroup1+1), RankView.RankViewType.MyRank, null, false);
            ((IPrepareRankOrHisUpUI)uiForOther).DoWhenClose();
            uiForOther.UpdateUI();
            // Replaces the record text with the places gained, old rank minus new rank; for
            // example, old 7 and new 4 gives 3.
            desc.text = "排名上升" + ((int)oldRankInGroup-(int)meWithNewScore.MyRankInGroup1) + "名";
        }

        desc.gameObject.SetActive(true);

        yield return null;
        // The second slide pushes the cards apart: mine up to y 150, the other down to -150, using
        // the same fixed per-frame step.
        float metoY = 150f;
        float othertoY = -150f;
        if (otherWithOldScore != null) //开始排名
        {
            Transform uiOther = uiForOther.transform;
            Vector3 startOV = uiOther.localPosition;

            Transform uiMe = uiForMe.transform;
            Vector3 startMV = uiMe.localPosition;

            float delta = Time.deltaTime * frameSpeed;
            while (uiMe.localPosition.y < metoY || uiOther.localPosition.y > othertoY)
            {
                yield return null;
                startOV.y -= delta;
                startMV.y += delta;
                FantasyController.Instance.SetFantasyFactor("_ScreenOffY", startMV.y / 40);
                uiOther.localPosition = startOV;
                uiMe.localPosition = startMV;
            }
        }
        else
        {
            Transform uiMe = uiForMe.transform;
            Vector3 startMV = uiMe.localPosition;

            float delta = Time.deltaTime * frameSpeed;

            while (uiMe.localPosition.y < metoY)
            {
                yield return null;
                startMV.y += delta;
                uiMe.localPosition = startMV;
                FantasyController.Instance.SetFantasyFactor("_ScreenOffY", startMV.y / 40);
            }
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void OnClose()
    {
        base.OnClose();
        extraWhenClose(null);
    }

    private void OnDisable()
    {
        // Clearing both players makes HasUpEvent false until the next SetData.
        meWithOldScore = null;
        otherWithOldScore = null;
        uiForMe.transform.localPosition = uiForMeOriV;
        uiForOther.transform.localPosition = uiForOtherV;
        ((IPrepareRankOrHisUpUI)uiForMe).DoWhenClose();
        ((IPrepareRankOrHisUpUI)uiForOther).DoWhenClose();
        // Shuts the effect down in the reverse order of how myAnimation brought it up.
        FantasyController.Instance.SetFantasy2RenderTexture();
        FantasyController.Instance.SetFantasyFactor();
        FantasyController.Instance.DisactiveFantasy();
    }

    public override void AddMyController()
    {
        Facade.getInstance().AddModule<RankOrHisScoreUpViewController>();
    }


    /// <summary>
    /// set data
    /// </summary>
    /// <param name="myNewScore">your new score is=X</param>
    /// <param name="meWithOldScore">if x can make you reach the rank free say x0</param>
    /// <param name="otherWithOldScore">and was passed by other already say x1(x0!=x1)</param>
    public void SetData(int myNewScore,DKSocialPlayer meWithOldScore,DKSocialPlayer otherWithOldScore)
    {
        if (uiForMeOriV == Vector3.zero)
        {
            uiForMeOriV = uiForMe.transform.localPosition;
        }
        if (uiForOtherV == Vector3.zero)
        {
            uiForOtherV = uiForOther.transform.localPosition;
        }

        desc.gameObject.SetActive(false);
        this.meWithOldScore = meWithOldScore;
        this.otherWithOldScore = otherWithOldScore;
        
        // Without my old entry my card is hidden; with it, the card shows the old rank but the new
        // score passed to SetRankOrHisUI.
        if (this.meWithOldScore != null)
        {
            oldRankInGroup = meWithOldScore.MyRankInGroup1;
            uiForMe.SetPlayerRank(meWithOldScore.MyRankInGroup1, RankView.RankViewType.MyRank, null, false);
            uiForMe.UpdateUI();
            IPrepareRankOrHisUpUI _uiForMe = uiForMe;
            _uiForMe.SetRankOrHisUI(myNewScore);
            // Starts the effect's y offset at my card's original y divided by 40.
            dic["_ScreenOffY"] = uiForMeOriV.y/40f;
            uiForMe.gameObject.SetActive(true);
        }
        else
        {
            uiForMe.gameObject.SetActive(false);
        }

        // With an overtaken player, both cards are shown and the rank-up icon key is used.
        if (this.otherWithOldScore != null)
        {
            uiForOther.SetPlayerRank(otherWithOldScore.MyRankInGroup1, RankView.RankViewType.MyRank, null, false);
            uiForOther.UpdateUI();
            IPrepareRankOrHisUpUI _uiForOther = uiForOther;
            _uiForOther.SetRankOrHisUI(otherWithOldScore.WeekTopScore);
            uiForOther.gameObject.SetActive(true);
            StubUtil.OpenStub(icon_S_R_Set, openRankUpIcon);
        }
        else
        {
            // Score-only case: my card moves to the other card's original y at x 0, the effect
            // offset follows it, and the other card is hidden.
            StubUtil.OpenStub(icon_S_R_Set, openScoreUpIcon);
            Vector3 v = uiForMe.transform.localPosition;
            v.y = uiForOtherV.y;
            v.x = 0;
            dic["_ScreenOffY"] = v.y/40f;
            uiForMe.rectTransform().anchoredPosition = v;
            uiForOther.gameObject.SetActive(false);
          
        }
    }


    public bool HasUpEvent()
    {
        return this.meWithOldScore != null || this.otherWithOldScore != null;
    }

    public IEnumerator AddressMyDuty()
    {
        yield return null;
        // Opening the view is left to the Open event; when there is nothing to show, the chain may
        // advance at once.
        if (HasUpEvent())
        {
            GlobalEvent.Dispatch(RankOrHisScoreUpViewController.RankOrHisScoreUpViewEnum.Open);
        }
        else
        {
            canEnterNext = true;
        }

        hasDutyDone = true;
    }

    private void extraWhenClose(GameObject go)
    {
        // Lets the duty chain move on once the popup has closed.
        canEnterNext = true;
    }


    public bool EnterNextChain()
    {
        return canEnterNext;
    }

    public bool HasDutyFinish()
    {
        return hasDutyDone;
    }

    public void ResetDutyFinish()
    {
        hasDutyDone = false;
        canEnterNext = false;
    }
}
