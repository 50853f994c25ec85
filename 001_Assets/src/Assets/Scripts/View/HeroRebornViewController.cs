/*
 * Declares the show and close events for HeroRebornView and passes them, with the view type, to
 * BaseController. HeroRebornView's GameViewStubRemote.Open dispatches the show event, and its
 * AddMyController registers this controller.
 */
using UnityEngine;
using lanrivio;

public class HeroRebornViewController : BaseController
{



    public enum HeroRebornViewEnum
    {
        /// <summary>
        /// 打开视图
        /// </summary>
        HeroRebornViewShow,
        /// <summary>
        /// 关闭视图
        /// </summary>
        HeroRebornViewClose,
    }

    public HeroRebornViewController()
        : base(typeof(HeroRebornView), HeroRebornViewEnum.HeroRebornViewShow,
        HeroRebornViewEnum.HeroRebornViewClose)
    {
    }

}
