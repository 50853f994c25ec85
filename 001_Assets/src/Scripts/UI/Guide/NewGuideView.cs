/*
 * Runs the first-play tutorial overlay on top of the scene's PlayerSession. Awake registers
 * StartGuide and ComleteGuideAndEnd as session callbacks. Each visible guide event then shows the
 * next entry of guidanceWords and either slides a hand sprite with a rotated arrow for a swipe or
 * pulses it in place for a tap. The hand coroutines share notFinish and time, and every starter
 * calls StopAllCoroutines first, so only one runs at a time. Skipping, or a session end after a 3
 * s delay, saves the finished flag and shows a star box popup with one fixed reward; once that
 * popup closes, the game restarts into the main UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using lanrivio;
using DKPro;
public class NewGuideView : BaseView,GuideSetRemote,NewGuideViewRemote
{
	
	[SerializeField]
	private Transform handOp;
	
	[SerializeField]
	private Text dialogText;
	
	[SerializeField]
	private GameObject dialogRoot;
	
	[SerializeField]
	private Transform arrowGo_defaultLeft;
	
	[SerializeField]
	private GameObject startBtn;
	
	[SerializeField]
	private PetCD petCD;

	[SerializeField]
	private GameObject skipBtn;

	public enum GameGuideState
	{
		hasnotFinish,
		hasFinish
	}

	/// <summary>
	/// A missing key reads as 0, so the guide counts as unfinished until newGameGuideFinish stores
	/// 1.
	/// </summary>
	public static bool IsNewGameGuideFinish ()
	{
		return !(EncryptedPlayerPrefs.GetInt ("newGameGuide", 0) == 0);
	}
	
	private static void newGameGuideFinish ()
	{
		AccountManager.getInstance ().AccountNewGuideEnd ();
		EncryptedPlayerPrefs.SetInt ("newGameGuide", 1);
	}

    int CLICK2StartPetPowerIndex = 18;

    int CLICK2SendPetAttackIndex = 19;

    /// <summary>
    /// getNextMessage hands these out strictly in order, one per visible guide event, so their
    /// order must match the order in which the session raises those events; the trailing numbers
    /// mark indices.
    /// </summary>
    string[] guidanceWords = new string[]{
		"一天,美羊羊突然来到了一个神秘的地方,她感觉到在路的尽头有一个神秘的声音在召唤她",
		"<color=\"red\">向右滑动</color>,避开障碍物",//1
		"<color=\"red\">向左滑动</color>,避开障碍物",
		"<color=\"red\">向左滑动</color>,避开障碍物",
		"<color=\"red\">向右滑动</color>,避开障碍物",
		"<color=\"red\">向下滑动</color>,避开障碍物",//5
		"<color=\"red\">向下滑动</color>,避开障碍物",
		"<color=\"red\">向上滑动</color>,角色可以跳起跃过障碍物",
		"<color=\"red\">向上滑动</color>,角色可以跳起跃过障碍物",
		"<color=\"red\">向上滑动角</color>,色可以跳起跃过坍塌路段，高级角色还可以在空中使用<color=\"red\">二段跳哦</color>",
		"<color=\"red\">向上滑动</color>,角色可以跳到高处",//10
		"<color=\"red\">向上滑动</color>,角色可以跳到高处",
		"空中滑动，角色可以在<color=\"red\">空中移动</color>",
		"踩到<color=\"red\">跳板</color>,角色可以高高跳起",
		"踩到<color=\"red\">跳板</color>也可以掉过前方高大的障碍物",
		"前方好像被高大的障碍物堵住了去路",//15
		"踩到<color=\"red\">跳板</color>也可以掉过前方高大的障碍物",
		"<color=\"red\">炸弹</color>可以炸开前方的障碍物",
		"<color=\"red\">双击屏幕</color>或者<color=\"red\">点击启动按钮</color> 消耗一个召唤铃铛可以让宠物变身",
		"变身后蓄满能量可以发动进攻,击败狼后有机会掉出<color=\"red\">道具</color>哦",
		"来到了悬崖边上,可以跳跃哦",//20
		"现在自由奔跑吧",
		"恭喜您到达神殿，引导结束。稍后便可打开宝箱"    
    };	
	
	private lanrivio.PlayerSession session;
	
	private Queue<GuideRemote> guideSet;
	
	private Vector3 handopDefaultPos;
	
	/// <summary>
	/// Stays false until the start-button step and then stays true, so taps on the pet widget do
	/// nothing before that step.
	/// </summary>
	private bool isAllowDoSummon = false;
	
	void Awake ()
	{
		// Saved so the tap step can put the hand back where the editor placed it after swipe steps
		// have moved it.
		handopDefaultPos = handOp.localPosition;
		
		GameSession.InitUseItemData();
		
		session = lanrivio.PlayerSession.GetInstance ();
		// Callbacks are registered only when session tests true; without them no guide step or end
		// reaches this view.
		if (session) {
			session.SetDoSceneGuideUI (StartGuide);
			session.SetDoSceneGuideEnd (ComleteGuideAndEnd);
		}
	
	}
	
	void Start ()
	{
		Invoke ("doStart", 0.1f);
		
		EventTriggerListener.Get (skipBtn).onClick = doSkip;
		// The pet cooldown widget doubles as the summon button for the guide.
		EventTriggerListener.Get (petCD.gameObject).onClick = doSummon;
	}

	void doSummon (GameObject go)
	{
		if (isAllowDoSummon) {
			lanrivio.PlayerSession.GetInstance ().DoSummonEvent ();
			SwipeControls.SetGuiDoubleClick ();
		}
	}
	
	void doStart (GameObject go)
	{
		AccountManager.getInstance ().AccountNewGuideStart ();
		lanrivio.AudioController.Instance.PlayMusic (13000004);
		go.SetActive (false);
		session.SceneGuideRun ();
		skipBtn.SetActive(true);
	}
	void doStart ()
	{
		doStart (startBtn);
	}

	void autoRunAndshowSkipBtn ()
	{
		session.SceneGuideRun ();
		skipBtn.SetActive(true);
	}

	void doSkip (GameObject go)
	{
		AccountManager.getInstance ().AccountNewGuideSkip ();
		// Stopping coroutines first also cancels a pending completeAfterDelay, so complete is not
		// reached a second time along that path.
		StopAllCoroutines ();
		complete ();
	}
	
	private int messageIndex = 0;
	
	/// <summary>
	/// Past the end it repeats the last entry and reports that entry's index; with 23 entries,
	/// messageIndex 23 yields entry 22 every time.
	/// </summary>
	string getNextMessage ()
	{
		if (messageIndex < guidanceWords.Length) {
			AccountManager.getInstance ().AccountNewGuideStepOp (messageIndex);
			return guidanceWords [messageIndex++];
		}
		
		
		AccountManager.getInstance ().AccountNewGuideStepOp (guidanceWords.Length - 1);
		return guidanceWords [guidanceWords.Length - 1];
	}


	/// <summary>
	/// Each swipe type calls the arrow method named for the opposite direction, and a false bView
	/// closes the overlay without using up a message.
	/// </summary>
	void StartGuide(GuideUIType uitype,bool bView)
	{
		if(bView==true){
			switch(uitype){
			case GuideUIType.GuideUIType_down:
				SetUpArrow(getNextMessage());
				break;
			case GuideUIType.GuideUIType_up:
				SetDownArrow(getNextMessage());
				break;
			case GuideUIType.GuideUIType_right:
				SetLeftArrow(getNextMessage());
				break;
			case GuideUIType.GuideUIType_left:
				SetRightArrow(getNextMessage());
				
				break;
			case GuideUIType.GuideUIType_noarrow:
				SetNoArrow(getNextMessage());
				break;
			case GuideUIType.GuideUIType_clickscreen:
				handOp.localPosition=handopDefaultPos;
				notFinish=false;
				SetArrowClick(getNextMessage());
				break;
			case GuideUIType.GuideUIType_crstartbtn:
				// World position is copied so the hand sits over the pet widget whatever the two
				// objects' parents are.
				handOp.position =petCD.transform.position;
				notFinish=false;
				SetArrowClick(getNextMessage());
				isAllowDoSummon=true;
				break;
			}
		}
		else{
			CloseUI();
		}
	}

    public void SetArrowClick(string dialogContent)
    {
        dialogText.text = dialogContent;
        dialogRoot.SetActive(true);
        doHandScale();
    }
    
    bool notFinish=true;
    float tTime=1;

    /// <summary>
    /// The coroutine starts only while the object is active, because Unity cannot start one on an
    /// inactive object; the scale is reset at once so a stopped pulse leaves no odd size.
    /// </summary>
    void doHandScale()
    {
        StopAllCoroutines();
        notFinish = true;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(scale());
        }
        handOp.localScale = Vector3.one;
    }

    float waitNextNotice=0.1f;
    /// <summary>
    /// Pulses between 0.8 and 1.2, with each half taking tTime/2 = 0.5 s. At time 0.25 the factor
    /// 2*0.25/1 = 0.5 gives a scale of 1.0, and the endpoints then swap. The tail runs only if
    /// notFinish is cleared while the loop is live.
    /// </summary>
    IEnumerator scale()
    {
        yield return null;
        handOp.gameObject.SetActive(true);
        Vector3 from = Vector3.one * 0.8f;
		Vector3 to = Vector3.one * 1.2f;
        while (notFinish)
        {
            time = 0;
            yield return null;
            while (time*2 < tTime)
            {
                time += Time.deltaTime;
                handOp.localScale = Vector3.Lerp(from, to, 2*time / tTime);
                yield return null;
            }
            Vector3 temp = from;
            from = to;
            to = temp;
            yield return null;
        }
        notFinish = false;
        handOp.localScale = Vector3.one;
        handOp.gameObject.SetActive(false);
    }


    public void SetRightArrow(string dialogContent)
    {
        dialogText.text = dialogContent;
        dialogRoot.SetActive(true);
        arrowGo_defaultLeft.localRotation = Quaternion.identity;
        Vector3 localRotation = Vector3.zero;
        localRotation.z = 180.0f;
        arrowGo_defaultLeft.localRotation = Quaternion.Euler(localRotation);
        arrowGo_defaultLeft.gameObject.SetActive(true);
        doShowHandOp(new Vector3(-170f, -170f, 0), new Vector3(170f, -170f, 0));
        
    }

    /// <summary>
    /// Assigning the endpoints after StartCoroutine works because the coroutine's first yield
    /// defers reading them to the next frame.
    /// </summary>
    private void doShowHandOp(Vector3 frompos, Vector3 topos)
    {
        StopAllCoroutines();
        notFinish = true;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(startMovehand());
        }
        fromPos = frompos;
        toPos = topos;
    }

    Vector3 fromPos;

    Vector3 toPos;

    float time;

    /// <summary>
    /// Slides from fromPos to toPos over tTime, then jumps back and repeats until stopped; at time
    /// 0.5 the hand is halfway.
    /// </summary>
    IEnumerator startMovehand()
    {
        yield return null;
        handOp.gameObject.SetActive(true);
        while (notFinish)
        {
            time = 0;
            yield return null;
            while (time < tTime)
            {
                time += Time.deltaTime;
                handOp.localPosition = Vector3.Lerp(fromPos, toPos, time / tTime);
                yield return null;
            }
            yield return null;
        }
        handOp.gameObject.SetActive(false);
    }

    public void SetLeftArrow(string dialogContent)
    {
        dialogText.text = dialogContent;
        dialogRoot.SetActive(true);
        arrowGo_defaultLeft.localRotation = Quaternion.identity;
        Vector3 localRotation = Vector3.zero;
        localRotation.z = 0.0f;
        arrowGo_defaultLeft.localRotation = Quaternion.Euler(localRotation);
        arrowGo_defaultLeft.gameObject.SetActive(true);
        doShowHandOp(new Vector3(170f, -170f, 0), new Vector3(-170f, -170f, 0));
        
    }

	public void SetUpArrow(string dialogContent)
	{
		dialogText.text = dialogContent;
		dialogRoot.SetActive(true);
		arrowGo_defaultLeft.localRotation = Quaternion.identity;
		Vector3 localRotation = Vector3.zero;
		localRotation.z = -90.0f;
		arrowGo_defaultLeft.localRotation = Quaternion.Euler(localRotation);
		arrowGo_defaultLeft.gameObject.SetActive(true);
		doShowHandOp(new Vector3(100f, -170f, 0), new Vector3(100f, 170f, 0));
		
	}

	public void SetDownArrow(string dialogContent)
	{
		dialogText.text = dialogContent;
		dialogRoot.SetActive(true);
		Vector3 localRotation = Vector3.zero;
		localRotation.z = 90.0f;
		arrowGo_defaultLeft.localRotation = Quaternion.Euler(localRotation);
		arrowGo_defaultLeft.gameObject.SetActive(true);
		doShowHandOp(new Vector3(100f, 170f, 0), new Vector3(100f, -170f, 0));
		
	}

    /// <summary>
    /// Changes only the dialog, leaving the arrow and hand as the previous step left them.
    /// </summary>
    public void SetNoArrow(string dialogContent)
    {
        dialogText.text = dialogContent;
        dialogRoot.SetActive(true);
    }
	
	public void StartGuide(List<GuideRemote> guideset)
	{
	}
	
	public void ComleteGuideAndEnd()
	{
		StartCoroutine(completeAfterDelay());
	}
	
	/// <summary>
	/// Waits 3 s before complete, keeping the current dialog on screen meanwhile.
	/// </summary>
	IEnumerator completeAfterDelay()
	{
		yield return new WaitForSeconds(3);
		complete ();
		yield return null;
	}
	
	/// <summary>
	/// The finished flag is stored before anything else, and the single reward row is queued at the
	/// same position as its box type. afterClose is hooked before this view hides. Hiding stops
	/// this object's coroutines, including the one that may have called here.
	/// </summary>
	void complete ()
	{
		newGameGuideFinish ();
		var arry= new string[]{"11001021", "StarBox", "clips", "3000101,5", "150", "沸羊羊碎片5个", "H"};
		
		
		DKLuckDraw dkld = new DKLuckDraw(arry);
		Queue<BoxTypeEnum> wings = new Queue<BoxTypeEnum>();
		Queue<DKLuckDraw> luckShow = new Queue<DKLuckDraw>();
		luckShow.Enqueue (dkld);
		wings.Enqueue (BoxTypeEnum.StarBox);			
		UIPopManager.ShowWindow (WindowID.WindowID_OpenBoxPop, new object[]{wings,luckShow});
		BaoxiangView.GetInstance ().afterClose = home;
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Runs after the reward popup closes: it reports the box opening, restarts the session game,
	/// reloads the main UI and reports entering it.
	/// </summary>
	void home ()
	{
		AccountManager.getInstance ().AccountNewGuideOpenBox ();
		lanrivio.PlayerSession.GetInstance ().ReStartGame ();
		ViewBaseData.getInstance ().ReloadMainUI ();
		AccountManager.getInstance ().AccountNewGuideEnterMain ();
	}
	
	/// <summary>
	/// Coroutines are not stopped here; the next step's starter stops them.
	/// </summary>
	public void CloseUI()
	{
		dialogRoot.SetActive(false);
		arrowGo_defaultLeft.gameObject.SetActive(false);
		handOp.gameObject.SetActive(false);
	}
}
