/*
 * Daily tip popup that adds a progress counter to the base tip view.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskDailyTipView : TaskTipsView
{
    public MyHpCountView taskProgress;
}
