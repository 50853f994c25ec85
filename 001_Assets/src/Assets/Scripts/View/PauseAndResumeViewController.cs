/*
 * Declares open and close events for a pause view. The constructor calls the parameterless base
 * and passes no view type or events, unlike the other controllers here.
 */
using UnityEngine;


public class PauseAndResumeViewController : BaseController
{

    public enum PauseAndResumeViewEnum
    {
        /// <summary>
        /// 打开视图
        /// </summary>
        PauseAndResumeViewShow,
        /// <summary>
        /// 关闭视图
        /// </summary>
        PauseAndResumeViewClose,
    }

    public PauseAndResumeViewController()
        : base()
    {

    }
}
