/*
 * Post-run screen for the mileage box. On show it records trial completion, reports score and
 * stars to tasks, adds the run distance to the mileage chain and animates the progress. A key
 * marker moves across seven sections of the current level's target, while a counter counts down
 * the remaining distance. When the key animation ends and the target was reached, the box
 * animation plays and the box popup opens one second later. The home button is blocked while
 * either animation flag is set, and hidden while a box is opening.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using lanrivio;

public class MileageBoxView : BaseView
{
    public Image[] icons;
    public Image iconEnd;
    public Transform keys;
    public Text countText;
    public Sprite sprite_Green;
    public Sprite sprite_Red;

    [Space(30)]
    public Transform boxButton;
    [Space(30)]
    public Transform homebutton;
    public L_TweenerController baoxiangAinmation;

    private int total;
    private int oldProgress;
    private int progress;
    private int preP;
    private int textTemp = 1;
    private bool isAnimationKey;
    private int oldIndex;
    private int nowIndex;
    private int nextIndex;
    private bool isAnimationText;
    private int nowProgress;
    private int animationTotal;
    private PlayerSession playersession;
    private MileageBoxModel mleageBoxModel;
    int meiWeiFenCount = 0;
    int deFenCount = 0;
    int xingxingCount = 0;


    void OnDestory()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].sprite = null;
        }
        iconEnd.sprite = null;
        sprite_Green = null;
        sprite_Red = null;
    }

    protected override void Awake()
    {
        base.Awake();
        mleageBoxModel = Facade.getInstance().GetModuleModel<MileageBoxController, MileageBoxModel>();
        playersession = PlayerSession.GetInstance();
    }

    protected override void Start()
    {
        base.Start();
        EventTriggerListener.Get(homebutton.gameObject).onClick += BackHomeEvent;
    }

    public override void OnShow()
    {
        base.OnShow();

        CheckTryPlay();
        CallLanriVioBackHome();
        isAnimationKey = true;
        isAnimationText = true;

        TaskWhenOver();
        Facade.getInstance().GetModule<TaskController>().CheckReplaceOnceTask();

        if (mleageBoxModel == null) mleageBoxModel = Facade.getInstance().GetModuleModel<MileageBoxController, MileageBoxModel>();

        // With the feature off or all levels done, no animation runs, so both flags are cleared to
        // let the home button work.
        if (mleageBoxModel.IsMileage == 0)
        {
            isAnimationKey = false;
            isAnimationText = false;
            return;
        }
        else if (mleageBoxModel.NowMileageLevel > Facade.getInstance().GetModule<MileageBoxController>().disRule.Length - 1)
        {

            countText.text = "本轮已结束！";
            isAnimationKey = false;
            isAnimationText = false;
            return;
        }
        total = Facade.getInstance().GetModule<MileageBoxController>().GetNowLevelRule();
        // progress is the stored distance plus this run's total, computed before
        // AddNowMileageDistance stores the same sum in the model.
        oldProgress = mleageBoxModel.NowMileageDistance;
        if (playersession == null) playersession = PlayerSession.GetInstance();
        // The int cast drops any fractional part of the run distance.
        int nowadd = (int)playersession.GetPlayerTotalRunDistance;

        progress = oldProgress + nowadd;

        Facade.getInstance().GetModule<MileageBoxController>().AddNowMileageDistance(nowadd);

        ResetData();

        // Coroutines started by name are stopped first, so showing the view again does not run two
        // copies.
        StopCoroutine("MoveKeyAnimation");
        StartCoroutine("MoveKeyAnimation");
        StopCoroutine("MoveTextAnimation");
        StartCoroutine("MoveTextAnimation");
    }


    public void OnDisable()
    {
        if (RulesAndroidSet.HasPopUIRule(1))
        {
            RulesAndroidSet.RuleSet.PopABagView(1);
        }
    }

    private void CheckTryPlay()
    {
        if (!homebutton.gameObject.activeSelf)
        {
            homebutton.gameObject.SetActive(true);
        }

        ViewBaseData viewBaseData = ViewBaseData.getInstance();
        // A hero clothes trial comes first, and a pet trial is checked only when no hero trial is
        // flagged. The clothes id is cleared after use, but the pet id is not.
        if (viewBaseData.nowIsTryPlayHero)
        {
            if (viewBaseData.nowTryPlayHeroClothesId != 0)
            {
                Facade.getInstance().GetModule<ClothesController>().setTryPlayOK(viewBaseData.nowTryPlayHeroClothesId);

                viewBaseData.nowTryPlayHeroClothesId = 0;
            }
            else
            {
                Debug.Log("nowTryPlayHeroClothesId = 0 when show MieageBoxView");
            }
        }
        else if (viewBaseData.nowIsTryPlayPet)
        {
            if (viewBaseData.nowTryPlayPetId != 0)
            {
                Facade.getInstance().GetModule<PetController>().setTryPlayOK(viewBaseData.nowTryPlayPetId);

            }
            else
            {
                Debug.Log("nowTryPlayPetId = 0 when show MieageBoxView");
            }
        }
    }

    private void ResetData()
    {
        iconEnd.gameObject.SetActive(false);
        // preP is one seventh of the target. Example: total 2940 gives preP 420 and textTemp 14,
        // and oldProgress 1000 gives oldIndex 2.
        preP = (int)(total / 7f);
        textTemp = (int)(total / 200f);
        // A target under 200 would give a step of 0, and the countdown loop would never end, so
        // the step is at least 1.
        if (textTemp == 0) textTemp = 1;

        if (preP <= 0)
        {
            oldIndex = 0;
        }
        else
        {
            // Capped at 6, the last section index.
            oldIndex = (int)(oldProgress / preP);
            if (oldIndex > 6)
            {
                oldIndex = 6;
            }
        }

        keys.SetSiblingIndex(oldIndex);
        nowIndex = oldIndex;
        // preP is nonzero here, because OnShow reaches this only with a level inside disRule,
        // whose smallest target of 2940 gives 420.
        nextIndex = (int)(progress / preP);
        if(nextIndex > 6)
        {
            nextIndex = 6;
        }

        // With no finished section yet, every icon is red; otherwise the icons before the starting
        // section are green.
        if (nextIndex == 0)
        {
            for (int i = 0; i < icons.Length; i++)
            {
                icons[i].sprite = sprite_Red;
            }
        }
        else
        {
            for (int i = 0; i < icons.Length; i++)
            {
                if (i < oldIndex)
                {
                    icons[i].sprite = sprite_Green;
                }
                else
                {
                    icons[i].sprite = sprite_Red;
                }
            }
        }

        // The counter shows the remaining distance. animationTotal is where it stops, floored at 0
        // when this run reaches the target. Example: total 2940, old progress 1000 and a run of
        // 2500 count down from 1940 to 0.
        nowProgress = total - oldProgress;
        countText.text = nowProgress.ToString();
        animationTotal = total - progress;
        if (animationTotal < 0)
        {
            animationTotal = 0;
        }
    }

    IEnumerator MoveKeyAnimation()
    {
        isAnimationKey = true;

        yield return new WaitForSeconds(0.2f);

        // The starting section turns green only if the key is going to move past it.
        if(nowIndex < nextIndex && nowIndex >= 0 && nowIndex < 6 && nextIndex != 0)
        {
            icons[nowIndex].sprite = sprite_Green;
        }
        // The key moves one sibling slot every 0.5 seconds, and the section it lands on turns
        // green only if the key will move on from it.
        while (nowIndex < nextIndex)
        {
            nowIndex++;
            keys.SetSiblingIndex(nowIndex);
            yield return new WaitForSeconds(0.5f);
            if (nowIndex < nextIndex) icons[nowIndex].sprite = sprite_Green;
        }
        if (nowIndex >= 7)
        {
            iconEnd.gameObject.SetActive(true);
            keys.SetSiblingIndex(7);
        }
        isAnimationKey = false;
        // OpenBoxEvent runs at the end of every key animation, but it opens a box only when the
        // model status is 1.
        OpenBoxEvent(null);
        StopCoroutine("MoveKeyAnimation");
    }

    IEnumerator MoveTextAnimation()
    {
        isAnimationText = true;

        yield return new WaitForSeconds(0.2f);
        // Steps by textTemp once per frame and can overshoot, so the exact end value is set
        // afterwards. Example: from 1940 in steps of 14, the loop stops at -6 and the text is then
        // set to 0.
        while (nowProgress > animationTotal)
        {
            nowProgress -= textTemp;
            countText.text = nowProgress.ToString();
            yield return null;
        }
        countText.text = animationTotal.ToString();
        isAnimationText = false;
        StopCoroutine("MoveTextAnimation");
    }

    private void OpenBoxEvent(GameObject go)
    {
        // Requires a finished key animation and a ready box; the home button is hidden until the
        // box popup closes.
        if (mleageBoxModel.IsMileage == 1 && !isAnimationKey && mleageBoxModel.NowMileageStatue == 1)
        {
            homebutton.gameObject.SetActive(false);
            baoxiangAinmation.RestUITweener();
            CancelInvoke("DoOpenBox");
            Invoke("DoOpenBox", 1.0f);
        }
    }

    void DoOpenBox()
    {
        // The level advances before the popup opens, and the home button comes back through the
        // popup's afterClose callback.
        Facade.getInstance().GetModule<MileageBoxController>().OpenBoxFinish();
        Queue<BoxTypeEnum> boxTypes = new Queue<BoxTypeEnum>();
        boxTypes.Enqueue(BoxTypeEnum.DistanceBox);
        UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop, boxTypes);
        BaoxiangView.GetInstance().afterClose = () => homebutton.gameObject.SetActive(true);
        baoxiangAinmation.StopUITwenner();
        baoxiangAinmation.transform.localScale = Vector3.one;
    }

    private void BackHomeEvent(GameObject go)
    {
        // Going home waits until both animations have finished.
        if (!isAnimationText && !isAnimationKey)
        {
            DOBackHome();
        }
    }

    void DOBackHome()
    {
        Back2MainUtil.Back2Main();
        ViewBaseData.getInstance().CheckPopRule();
        UIPopManager.ShowWindow(WindowID.WindowID_MainMenuView);
    }

    void CallLanriVioBackHome()
    {
    }

    void TaskWhenOver()
    {
        // Both score counters take the same session score. Together with the stars, they go to
        // three task events and are then processed together by DoTaskEvent.
        meiWeiFenCount = deFenCount = GameSession.selfScore;
        xingxingCount = GameSession.selfStar;
        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(1, 0, meiWeiFenCount);
        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(2, 0, deFenCount);
        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(18, 0, xingxingCount);
        Facade.getInstance().GetModule<TaskController>().DoTaskEvent();
    }
}
