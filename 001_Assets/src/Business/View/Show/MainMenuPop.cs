using UnityEngine;

/// <summary>
/// 主界面上的开始游戏按钮；ShowPrizeController 在奖励飞行动画期间隐藏它
/// </summary>
public class MainMenuPop : MonoBehaviour
{
    public GameObject startGameBtn;
}
