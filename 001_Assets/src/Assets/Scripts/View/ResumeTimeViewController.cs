/*
 * Declares ResumeTimeView's open and close events and binds them, with the view type, through
 * BaseController.
 */
using UnityEngine;

public class ResumeTimeViewController : BaseController {

    public enum ResumeTimeViewEnum
    {

        /// <summary>
        /// 打开视图
        /// </summary>
        ResumeTimeViewEnumShow,
        /// <summary>
        /// 关闭视图
        /// </summary>
        ResumeTimeViewEnumClose,

    }


    public ResumeTimeViewController()
        : base(typeof(ResumeTimeView), ResumeTimeViewEnum.ResumeTimeViewEnumShow, ResumeTimeViewEnum.ResumeTimeViewEnumClose)
    {

    }
}
