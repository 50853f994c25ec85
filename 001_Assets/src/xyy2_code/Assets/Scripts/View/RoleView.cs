/*
 * Switches the role window between a hero tab and a pet tab, tracked by nowUiType as 1 for heroes
 * and 2 for pets. On each enable the tab may come from the first show argument. The window then
 * shows the matching sub-view and button, refreshes that tab's unlock info and sets the two
 * try-play markers from the clothes and pet controllers.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleView : BaseScrollView
{

    

    public HeroView heroView;
    public PetView petView;

    public MyButton toHeroButton;
    public MyButton toPetButton;
    public GameObject heroTryPlay;
    public GameObject petTryPlay;

    public static class ItemType
    {
        public const int PET = 2;
    }

    [HideInInspector]
    public int nowUiType = 1;

    
    //初始化
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
       
        nowUiType = 1;

       
    }
    public override void InitWindowOnStart()
    {
        
        base.InitWindowOnStart();

        EventTriggerListener.Get(toHeroButton.gameObject).onClick += ToHeroHandler;
        EventTriggerListener.Get(toPetButton.gameObject).onClick += ToPetHandler;
        
    }

    private void afterclose(GameObject go)
    {
        GlobalEvent.Dispatch(GlobalEventName.CloseSkillView);
    }


    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        // The argument is cleared only after a successful parse, so a later enable without
        // arguments keeps the last chosen tab; a value that fails to parse logs the stack trace
        // and leaves nowUiType unchanged.
        if (ShowArgs != null && ShowArgs.Length > 0)
        {
            try{
                nowUiType= int.Parse(ShowArgs[0].ToString());
                ShowArgs = null;
            }catch(System.Exception e)
            {
                Debug.LogError(e.StackTrace);
            }
        }
       
        ShowSelectView();
        if (nowUiType == 1)
        {
            heroView.UpdateHeroUnlockInfo();
        }
        else
        {
            petView.UpdateUnlockInfo();
        }

        CheckTryPlayButton();
    }

    public override void OnClose()
    {
        base.OnClose();
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
    }

    void ShowNextView()
    {
       


    }


    void ToHeroHandler(GameObject go)
    {
        if (nowUiType == 1)
        {
            return;
        }
        nowUiType = 1;
        ShowSelectView();

    }
    void ToPetHandler(GameObject go)
    {

        if (nowUiType == 2)
        {
            return;
        }
        nowUiType = 2;
        ShowSelectView();
        // The pet view is opened for the hero currently held by the hero view.
        petView.OpenPet(heroView.hero);
    }

    void ShowSelectView()
    {
        // Any value other than 1 or 2 hides both sub-views.
        heroView.gameObject.SetActive(nowUiType == 1);
        toHeroButton.SelectThis(nowUiType == 1);
        petView.gameObject.SetActive(nowUiType == 2);
        toPetButton.SelectThis(nowUiType == 2);
    }

    public void CheckTryPlayButton(params object[] arges)
    {
        heroTryPlay.SetActive(Facade.getInstance().GetModule<ClothesController>().isHaveTryPlay());
        petTryPlay.SetActive(Facade.getInstance().GetModule<PetController>().isHaveTryPlay());
    }
}
