/*
 * Drives the loading screen: it applies a saved low-resolution setting, shows a random tip, and
 * animates a progress bar that two coroutines push from 0 to 1 in random steps rather than by real
 * load progress. Update clamps that value each frame and mirrors it to the text, image, slider and
 * player session. Once the bar is full, the bar and tip are hidden and the enter button is shown.
 * A separate coroutine attaches the button's click handler only after the loading controller
 * reports the main and recharge data ready. An interstitial ad is requested at start and played if
 * the request succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using lanrivio;
using DKPro;
using System.Collections;

public class LoadingPro : MonoBehaviour {
    public Text progressText;
    public Image progressImage;
    public Slider slider;
    public GameObject EnterMenuBtn;
    [SerializeField]
    private GameObject ProcessBar;
    public Text tipText;
    /// <summary>
    /// Native screen size, cached in PlayerPrefs on first run so later scaling starts from the
    /// stored size rather than from an already reduced resolution.
    /// </summary>
    private int screenWide = 0;
    private int screenHigh = 0;
    public Transform heroselectmodel;
    /// <summary>
    /// Displayed progress in 0..1; updatePrograss only raises it toward fakeprocess, and Update
    /// clamps it.
    /// </summary>
    private float viewProcess;
    private float fakeprocess;

    string[] tips = {
		"喜羊羊正在路上,马上就到了",
		"懒羊羊还在睡觉呢,估计一时半会儿醒不来",
		"沸羊羊:作为一名流浪的诗人,为什么总是得不到大家的欣赏呢?",
		"美羊羊:救命啊！喜羊羊快想想办法吧",
		"美羊羊:你们……羞羞脸！偷看人家!",
		"慢羊羊:这是我的最新发明",
		"懒羊羊:我有可爱的外表,惹人怜爱的表情,一旦有事,一定会有人来救我的",
		"灰太狼:我会回来的",
		"喜羊羊:喜羊羊快跑是不会消耗您的流量的，放心奔跑吧",
		"小香香:不过,我不能白要你的围巾,给,这是我最喜欢的玩具,你要好好对待它哦",
		"Tip:连续完成5天每日任务,可以获得大奖哦",
		"Tip:连续签到7天,可获得稀有角色暖羊羊哦",
		"Tip:顺利通过上古秘境便有机会获得上古秘宝",
		"Tip:奔跑一定的距离,就能开启距离宝箱",
		"小灰灰:懒哥哥!你们又来我家玩啦",
        "Tip:省电模式下的喜羊羊会跑的很慢"
    };

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, hence the &gt; 0 checks. Level 2 scales to
    /// 75% and level 3 to 60%; any other value leaves the resolution alone. For example, a cached
    /// 1920x1080 at level 3 becomes 1152x648 full screen.
    /// </summary>
    private void LowPhone() {
        if (PlayerPrefs.GetInt("ScreenWide") > 0) {
            screenWide = PlayerPrefs.GetInt("ScreenWide");
        } else {
            PlayerPrefs.SetInt("ScreenWide", Screen.width);
            screenWide = Screen.width;
        }
        if (PlayerPrefs.GetInt("ScreenHigh") > 0) {
            screenHigh = PlayerPrefs.GetInt("ScreenHigh");
        } else {
            PlayerPrefs.SetInt("ScreenHigh", Screen.height);
            screenHigh = Screen.height;
        }
        if (PlayerPrefs.GetInt("LowPhone") == 2) {
            Screen.SetResolution((int)(screenWide * 0.75f), (int)(screenHigh * 0.75f), true);
        } else if (PlayerPrefs.GetInt("LowPhone") == 3) {
            Screen.SetResolution((int)(screenWide * 0.6f), (int)(screenHigh * 0.6f), true);
        }
    }


    private void Start() {
        LowPhone();
        AudioController.Instance.PlayMusic(13000003);
        UpdateTips();
        progressText.text = "0%";
        progressImage.fillAmount = 0;
        slider.value = 0;
        // These coroutines are started by name, so the strings must match the method names
        // exactly.
        StartCoroutine("prograssIEnum");
        StartCoroutine("updatePrograss");
        StartCoroutine(addEnterMenuEvent());
        ManageAdRemoteSet.ChoosenOne.RequestAd(chapingRequesthandle);
    }

    IEnumerator addEnterMenuEvent() {
        yield return null;
        // Polls once per fixed step until all three data sets are ready. Until then, enterMenu is
        // not attached to the button from here, even if the button is already visible.
        while (
            !LoadingController.GetInstance().IsRechargeBagDataSafe()
            || !LoadingController.GetInstance().IsRechargeNormalDataSafe()
            || !LoadingController.GetInstance().IsMainDataSafe()) {
            yield return new WaitForFixedUpdate();
        }
        GameSession.LoadingFinished();
        EventTriggerListener.Get(EnterMenuBtn).onClick = enterMenu;
    }

	

	#region 点击界面时候回调： 
    private void enterMenu(GameObject go) {
        // Destroy takes effect at the end of the frame, so the calls below still run; it also ends
        // this object's coroutines.
        GameObject.Destroy(this.gameObject);
        heroselectmodel.gameObject.SetActive(true);
        GameSession.EnterMainMenu();
        PlayerSession.GetInstance().ClickUIEnterGame();
    }
    #endregion

    private void UpdateTips() {
        if (tips != null && tips.Length > 0) {
            // Integer Random.Range excludes its upper bound, so the index stays within
            // 0..Length-1.
            tipText.text = tips[UnityEngine.Random.Range(0, tips.Length)];
        } else {
            tipText.text = "省电模式下的游戏体验会有影响，省电模式下的游戏体验会有影响，省电模式下的游戏体验会有影响!";
        }
    }

    IEnumerator updatePrograss() {
        yield return null;
        //首先假的。
        
        while (viewProcess < 1) {
            yield return null;
            // Ratchets the shown value up to the fake value and never moves it down.
            if (viewProcess < fakeprocess) {
                viewProcess = fakeprocess;
            }
        }
    }

    IEnumerator prograssIEnum() {
        yield return null;
        float linjie = UnityEngine.Random.Range(0.65f, 0.85f);
        while (viewProcess < 1) {
            yield return null;
            // Adds fixedDeltaTime times a random 0..1 on each rendered frame. With a 0.02 step
            // this averages 0.01 per frame, about 100 frames to fill, so the fill speed depends on
            // frame rate.
            fakeprocess += Time.fixedDeltaTime  * UnityEngine.Random.Range(0, 1f);
        }

        // Waits for the end of the frame after the bar reaches 1, then swaps the bar and tip out
        // for the enter button.
        yield return new WaitForEndOfFrame();

        ProcessBar.SetActive(false);
        tipText.gameObject.SetActive(false);
        
        EnterMenuBtn.SetActive(true);
    }

	#region 广告展示 
	private void chapingRequesthandle(bool isSuccess) {
        if(isSuccess) {
            ManageAdRemoteSet.ChoosenOne.PlayAd(null);
        }else {
             
        }
    }
	#endregion

	private void updateFakebar() {
        progressImage.fillAmount = viewProcess;
        slider.value = viewProcess;
        viewProcess = Mathf.Clamp01(viewProcess);
        progressText.text = Mathf.Floor(viewProcess * 100) + "%";
    }

    private void Update() {
        // The value is clamped before display so overshoot from fakeprocess never shows above
        // 100%. Floor turns 0.456 into "45%", and the session receives the same value on a 0..100
        // scale.
        viewProcess = Mathf.Clamp01(viewProcess);
        progressImage.fillAmount = viewProcess;
        slider.value = viewProcess;
        progressText.text = Mathf.Floor(viewProcess * 100) + "%";
        lanrivio.PlayerSession.GetInstance().LoadingPrograss = viewProcess * 100;
    }

    
}
