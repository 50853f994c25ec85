/*
 * Holds references to the play-screen views. After the base Awake, it makes itself the shared
 * ViewBaseData.instance. OnGUI draws debug buttons that dispatch the views' show events through
 * GlobalEvent.
 */
using UnityEngine;

public class PlayUIMainViewData : ViewBaseData
{
    public ItemPowerUpView ItemPowerUp;
    public ResumeTimeView ResumeTime;
    public HeroRebornView HeroReborn;

    public GameFinishView GameFinish;

    protected override void Awake()
    {
        base.Awake();
        // Assigned after base.Awake, so this object is the final value of the shared instance.
        ViewBaseData.instance = this;
    }

    private void OnGUI()
    {
        // Draws six buttons, function0 to function5. Index 3 has no case, so that button does
        // nothing.
        for (int i = 0; i <= 5; i++)
        {
            if (GUILayout.Button("function" + i))
            {
                switch (i)
                {
                    case 0:
                        GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewShow,new object[]{});
                        break;
                    case 1:
                        GlobalEvent.Dispatch(ResumeTimeViewController.ResumeTimeViewEnum.ResumeTimeViewEnumShow,new object[]{});
                        break;
                    case 2:
                        GlobalEvent.Dispatch(PauseAndResumeViewController.PauseAndResumeViewEnum.PauseAndResumeViewShow,new object[]{});
                        break;
                    case 4:
                        GlobalEvent.Dispatch(HeroRebornViewController.HeroRebornViewEnum.HeroRebornViewShow, new object[] { });
                        break;
                    case 5:
                        GlobalEvent.Dispatch(GameFinshViewController.GameFinishViewEnum.GameFinishViewShow, new object[] { });
                        break;
                }
            }
        }
    }

    private struct playerUIEnum
    {
        public const string ItemPowerUp = "ItemPowerUpView";
        public const string ResumeTime = "ResumeTimeView";
        public const string PauseAndResume = "PauseAndResumeView";
        public const string HeroReborn = "HeroRebornView";
        public const string GameFinish = "GameFinishView";
    }

}
