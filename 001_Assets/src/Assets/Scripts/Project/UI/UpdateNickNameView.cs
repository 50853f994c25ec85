/*
 * The nickname-change dialog. It checks the typed name, asks for confirmation, then saves the name
 * either for free the first time or for a paid price after that. Checks run in order and stop at
 * the first failure: empty, wrong characters, too long, banned word. The banned words are loaded
 * once in InitWindowOnStart. Both the free and paid confirm callbacks end in BuyOK, which uploads
 * and saves the name and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
public class UpdateNickNameView : UIBaseWindow
{
    public Text inputText;
    public GameObject closeButton;
    public GameObject sureButton;
    string[] mywords;
    // Use this for initialization
    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        LoadCheckNameString();
        EventTriggerListener.Get(closeButton).onClick += CloseButtonHandler;
        EventTriggerListener.Get(sureButton).onClick += SureButtonHandler;

    }

    private void  CloseButtonHandler(GameObject go)
    {
        DestroyWindow(null);
    }
    private void SureButtonHandler(GameObject go)
    {
        // Only the character check trims the text. The length check, the banned-word check and the
        // saved name all use the raw input.
        if (inputText == null || inputText.text == null || inputText.text.Length <= 0)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "不能为空!"}  });
            return;
        }
        if (!IsNormalStr(inputText.text.Trim()))
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "请输入中文或字母！" } });
            return;
        }
        if (CheckStringLength(inputText.text, 12))
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "输入长度错误！" } });
            return;
        }
        if (CheckKeyword(inputText.text))
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "非法字符！" } });
            return;
        }

        // A missing key reads as 1, so the first change is free. DoFree stores 0, so later changes
        // go through DoBuy.
        int firstUpdateNick = EncryptedPlayerPrefs.GetInt("xyy2_FirstUpdateNick", 1);
        if (firstUpdateNick == 1)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定|取消", content = "首次修改昵称免费!" , callback = DoFree } });
        }
        else
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定|取消", content = "是否花费5宝石修改昵称?" , callback = DoBuy } });
        }
        

    }
    bool IsNormalStr(string str) 
    {
        // Accepts only CJK unified ideographs in the range U+4E00 to U+9FA5 and ASCII letters,
        // with at least one character. "李a" passes, while "abc1" or a name with an inner space
        // fails.
        Regex regex = new Regex(@"^[\u4e00-\u9fa5a-zA-Z]+$"); 
        System.Text.RegularExpressions.Match match = regex.Match(str);
    
        if (!match.Success)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// The purchase is tried only when NetWorkProxy.instance.paraseData is true and type is 0.
    /// Every other case shows the 尚未注册 alert. The consume call is given item 3000002 and an amount
    /// of 5.
    /// </summary>
    void DoBuy(int type, params object[] arges)
    {
        if (NetWorkProxy.instance.paraseData && type == 0)
        {
            if (GameSession.ConsumeItemCount(new SaveItemCount(3000002, 5)))
            {
                BuyOK();
            }
            else
            {
                BuyFail();
            }

         } 
        else{
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "尚未注册！" } });
        }

    }
    /// <summary>
    /// Any type other than 0 leaves the free-change flag unchanged, so the free offer stays
    /// available.
    /// </summary>
    void DoFree(int type, params object[] arges)
    {
        if (type == 0)
        {
            EncryptedPlayerPrefs.SetInt("xyy2_FirstUpdateNick", 0);
            BuyOK();
        }
    }
    /// <summary>
    /// Uploads the name, refreshes the profile label if the profile view exists and shows a success
    /// alert. It then writes playerName into the saved player info and closes this window.
    /// </summary>
    void BuyOK()
    {
        UploadProxy.GetInstance().DoUploadName(inputText.text);
        if (UserInfoView.instance != null) UserInfoView.instance.UpdateNickName();
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "修改成功！" } });
        GameSession.GetPlayerInfo().playerName = inputText.text;
        GameSession.SavePlayerInfoData(GameSession.GetPlayerInfo());
        this.CloseButtonHandler(null);
        
    }
    void BuyFail()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定|取消", content = "宝石不足！" ,callback = callBackToShop} });
    }
    /// <summary>
    /// A choice of 0 opens the shop's recharge page and leaves this window open. Any other choice
    /// destroys this window.
    /// </summary>
    void callBackToShop(int i, params object[] args)
    {
        if (i == 0)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_ShopView, new object[] { ShopView.chongzhiPopId });
        }
        else
        {
            this.CloseButtonHandler(null);
        }
    }
    //加载屏蔽词库
    void LoadCheckNameString() {

        // The asset is the comma-separated list under Resources at BanWords/banWords. Splitting
        // keeps empty entries, for example after a trailing comma, and CheckKeyword skips them.
        TextAsset bindata = Resources.Load("BanWords/banWords") as TextAsset;
        string text = bindata.text;
        mywords = text.Split(',');

    }
    /// <summary>
    /// Plain substring match, so a banned word anywhere inside the name rejects it.
    /// </summary>
    bool CheckKeyword(string strText)
    {
        //传入要比较的字符串 ，检查是否有屏蔽词库中的词
        for (int i = 0; i < mywords.Length; i++)
        {
            if (!string.IsNullOrEmpty(mywords[i]) && strText.Contains(mywords[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when the name is too long. With a limit of 12, a MyMathUtil length of 13
    /// returns true and the error is shown, and 12 passes.
    /// </summary>
    bool CheckStringLength(string str, int i)
    {
        int wordLength = MyMathUtil.GetTextLength(str);
        if (wordLength <= i)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
