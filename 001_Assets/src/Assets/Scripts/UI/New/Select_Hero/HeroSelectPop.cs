/*
 * Window with a hero page and a pet page: each tab button shows its own page and hides the other,
 * and the close button destroys the window. The three click handlers are attached once, in
 * InitWindowOnStart.
 */
using UnityEngine;

/// <summary>
/// 选英雄 / 选宠物窗口（WindowID_HeroSelect），两页 SelectHeroWindow、SelectPetWindow 选定后关闭它
/// </summary>
public class HeroSelectPop : UIBaseWindow
{
    public GameObject heroWindow;
    public GameObject petWindow;
    public GameObject heroBtn;
    public GameObject petBtn;
    public GameObject closeBtn;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(heroBtn).onClick += ShowHeroWindow;
        EventTriggerListener.Get(petBtn).onClick += ShowPetWindow;
        EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
    }

    void ShowHeroWindow(GameObject go)
    {
        petWindow.SetActive(false);
        heroWindow.SetActive(true);
    }

    void ShowPetWindow(GameObject go)
    {
        heroWindow.SetActive(false);
        petWindow.SetActive(true);
    }

    void CloseEvent(GameObject go)
    {
        DestroyWindow();
    }
}
