/// <summary>
/// 选英雄 / 选宠物窗口（WindowID_HeroSelect），两页 SelectHeroWindow、SelectPetWindow 选定后关闭它
/// </summary>
public class HeroSelectPop : UIBaseWindow
{
}
