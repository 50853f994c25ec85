/*
 * Pause popup that, when opened, closes the item power-up view, pauses music and turns sound
 * effects off if they were on. Continue shows the countdown popup and restores audio. Back2Main
 * restores audio, plays music 13000002, restarts the session and returns to the main menu. Either
 * way the popup destroys itself.
 */
using UnityEngine;
using DG.Tweening;
using lanrivio;

public class PausePopView : UIBaseWindow
{
    public GameObject ContinueGame;
    public GameObject Back2Main;


    /// <summary>
    /// Records that effects were on when pausing, so revertMusicAndEffect re-enables effects only
    /// if the pause turned them off.
    /// </summary>
    bool needrevert = false;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(Back2Main).onClick += back2main;
        EventTriggerListener.Get(ContinueGame).onClick += continueGame;
    }

    void continueGame(GameObject go)
    {
        
        OpenResumeTimeView();
        ClosePop();

    }

    void back2main(GameObject go)
    {
        AudioController.Instance.PlayMusic(13000002);
        revertMusicAndEffect();
        ClosePop();
        ChangeHeroSelectModel.getInstance().heroInfo.BackHomeAni();
        PlayerSession.GetInstance().ReStartGame();
        // All windows are hidden before the main menu is shown, so no game popup stays on screen.
        UIPopManager.HidAllWindow();
        UIPopManager.ShowWindow(WindowID.WindowID_MainMenuView);
        GameSession.AfterBackHome(1);
    }
    public override void HideWindow(System.Action action = null)
    {
        base.HideWindow(action);
    }

    void ClosePop()
    {
        this.DestroyWindow();
    }

    void revertMusicAndEffect()
    {
        if (AudioController.Instance.IsMusicOn())
            AudioController.Instance.ResumeMusic();
        if(needrevert)
            AudioController.Instance.EnableEffect();
    }

    void pauseMusicAndDisEffectIfNeeded()
    {
        if (AudioController.Instance.IsMusicOn())
            AudioController.Instance.PauseNowMusic();
        if (AudioController.Instance.IsEffectOn())        
        {
            needrevert = true;
            AudioController.Instance.DisableEffect();
        }
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewClose);
        pauseMusicAndDisEffectIfNeeded();
    }

    public void OpenResumeTimeView()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
        // Audio comes back when the countdown opens, not when play resumes.
        revertMusicAndEffect();
    }
}
