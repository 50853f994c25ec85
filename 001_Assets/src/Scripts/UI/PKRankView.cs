using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// PK排行榜: the leaderboard the PK server answers (PK keeps it)
/// </summary>
public class PKRankView : UIBaseWindow
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    public Text rankText;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(closeBtn).onClick = CloseRankView;
    }
    void Update()
    {
        if (PK.GetInstance() != null)
        {
            rankText.text = PK.GetInstance().msg;
        }
    }
    public void CloseRankView(GameObject sender)
    {
        this.DestroyWindow();
    }
}
