/*
 * InitShowBagUI takes params, so callers may pass any number of buttons, even none.
 */
using UnityEngine;

/// <summary>
/// 主界面上显示哪些礼包按钮的规则
/// </summary>
public interface IShowBagRule
{
    void InitShowBagUI(params GameObject[] bagBtns);

    void ShowBagUIAtMostTwo();
}
