/*
 * Matchmaking screen. On start it shows the player's name and hero icon, saves the robot's state,
 * lets the robot pick its outfit, and starts a coroutine. The coroutine waits while the robot
 * reports isWaiting, then shows the opponent's name and sprite and a three-second countdown drawn
 * from the sprites array. It then writes back the saved state, starts the battle and closes the
 * window. Cancelling destroys the robot and the window.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
/// <summary>
/// 加载匹配页面
/// </summary>
public class PKWaitView : UIBaseWindow
{
    //玩家头像和名字
    public Image playerImg;
    public Text playerName;
    //对手头像和名字
    public Image opponentImg;
    public Text opponentName;
    //关闭按钮
    [SerializeField]
    GameObject CloseBtn;

    //加载匹配文字
    public Text pkInfo;
    //倒计时头像
    public Image readyImg;
    //圆环转动效果
    public Transform findTrans;

    //玩家信息
    SavePlayerInfo playerInfo;

    private int _state;

    //图片池倒计数使用
    public Sprite[] sprites = new Sprite[4];

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        //绑定点击事件
       EventTriggerListener.Get(this.CloseBtn).onClick += CancelFindAndCloseView;
       //加载玩家的头像和名字
       playerInfo = GameSession.GetPlayerInfo();
       playerName.text = playerInfo.playerName;
       var c2 = HeroLoader.RectHeroIcon(XmlSaveGameData.gameData.selectedHeroId).GetComponent<Image>();
       playerImg.sprite = c2.sprite;
       Destroy(c2.gameObject);
       if (PKRobat.GetInstance() != null)
       {
           // The state is saved here and written back just before StartBattleRightNow, so the
           // robot starts with the mode chosen in PKView.
           _state = PKRobat.GetInstance().state;
           PKRobat.GetInstance().SetRobatClothID();
           StartCoroutine(StartReadyGame());
       }
       //显示圆环
       findTrans.gameObject.SetActive(true);
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns></returns>
    private IEnumerator StartReadyGame()
    {
        yield return null;
        while (PKRobat.GetInstance() != null && PKRobat.GetInstance().isWaiting)
        {
            yield return null;
        }
        //先显示Ready的图片文字
        readyImg.gameObject.SetActive(true);
        float timer = 0.0f;
        opponentName.text = PKRobat.GetInstance().name;
        //用Sprite送过去
        opponentImg.sprite = PKRobat.GetInstance().GetRobatCloth();
        pkInfo.gameObject.SetActive(false);
        findTrans.gameObject.SetActive(false);
        while (timer < 3)
        {
            timer += Time.deltaTime;
            // Example: timer 0.5 gives index 3, 1.2 gives 2 and 2.9 gives 1, and the frame that
            // pushes timer past 3 gives 0, so sprites needs four entries.
            int i = 3 - (int)timer;
            readyImg.sprite = sprites[i];  
            readyImg.SetNativeSize();
            yield return null;
        }
        if (PKRobat.GetInstance() != null)
        {
            //过场动画结束，开始启动机器人，开始倒数
            PKRobat.GetInstance().state = _state;
            PKRobat.GetInstance().StartBattleRightNow();
        }
        //播发动画结束
        DestroyWindow();
    }
    /// <summary>
    /// 关闭寻找界面
    /// </summary>
    /// <param name="sender"></param>
    public void CancelFindAndCloseView(GameObject sender)
    {
        if(PKRobat.GetInstance()!=null)
        {
            PKRobat.GetInstance().DestoryPKRobat();
        }
        this.DestroyWindow();
    }
}
