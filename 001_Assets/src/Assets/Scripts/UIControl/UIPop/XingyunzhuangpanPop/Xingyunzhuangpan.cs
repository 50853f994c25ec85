/*
 * Lucky-wheel window. Each enable shows the money view, checks whether a draw is allowed, picks
 * the next prize in advance and fills the prize slots. A click spins the pointer coroutine to the
 * prize's angle; SavePrize then grants the prize, shows XingyunPrizeTips, clears the prize and
 * checks again. A physical prize needs a server answer through LoginProxy, delivered to Resoult,
 * before a spin can start. bTest skips the allowance check and the draw count, and uses the test
 * prize lookup.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class Xingyunzhuangpan : UIBaseWindow {
	
	/// <summary>
	/// Set while enabled so GetInstance can reach the open wheel; null otherwise.
	/// </summary>
	private static Xingyunzhuangpan instance;
				
	[Header("测试抽奖")]
	[SerializeField]public bool bTest = false;

	public GameObject closeBtn;
	public GameObject luckdrawBtn;
	public Transform zhizhen;
	public XingyunPrizeTips xingyunPrizeTips;
	public Text taskTips;
	public Text luckDrawTimes;

	public GameObject phoneBtn;
	
	private XingYunPrizeIcon prize;
	
	/// <summary>
	/// Result of GameSession.bAllowLuckDraw from the last detected call; it gates LuckDrawEvent
	/// outside test mode.
	/// </summary>
	private bool bAllowLuckDraw;

	[Space(10)]
	public Image btnGray;
	public Text butTextGray;
	
	[Space(10)]
	[Header("数量列表")]
	[SerializeField] public List<Text> textList;
	
	[Header("奖励图片列表")]
	[SerializeField] public List<RectTransform> iconList;
	
	/// <summary>
	/// True once the prize can be spun: at once for a non-physical prize, and after Resoult for a
	/// physical one.
	/// </summary>
	private bool bInitData = false;

	public static Xingyunzhuangpan GetInstance()
	{
		return instance;
	}

	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();
		EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
		EventTriggerListener.Get(luckdrawBtn).onClick += LuckDrawEvent;
		EventTriggerListener.Get (phoneBtn).onClick += OpenUpdateTelPop;
	}
		
	public override void InitWindowOnEnable ()
	{		
		instance = this;
		taskTips.text = string.Empty;
		base.InitWindowOnEnable ();
		UIPopManager.ShowWindow (WindowID.WindowID_MoneyView);
		detected ();
		showCount ();

	}

	void OnDisable()
	{
		instance = null;
	}

	private void showCount()
	{
		List<XingYunPrizeIcon> showlist = HeroLoader.GetXingYunPrizeIconListByQuDaoId(GameSession.qudaoId);
		int index=0;
		// Slots are filled in list order, so textList and iconList need at least as many entries
		// as there are prizes; a non-empty desc replaces the "x" count label.
		foreach (XingYunPrizeIcon temp in showlist) {
			if (temp.desc != string.Empty) {
				textList[index].text = temp.desc;
			}else{
				textList[index].text = "x" + temp.prize.count;
			}
			
			foreach(Transform t in iconList[index])
			{			
				GameObject.Destroy(t.gameObject);
			}
		 
			RectTransform newIcon = Instantiate (Resources.Load<RectTransform> (temp.prizeIconUrl)) as RectTransform;
						
			newIcon.SetParent (iconList [index]);
			newIcon.localPosition = Vector3.zero;
			newIcon.localScale = Vector3.one;
			newIcon.sizeDelta = iconList [index].sizeDelta;
			newIcon.gameObject.SetActive (true);
			index++;
		}
	}
		
	private void detected(){
		bAllowLuckDraw = GameSession.bAllowLuckDraw ();	
		GameSession.RedPointEvent (PointTypeEnum.luckdraw, GameSession.bAllowLuckDraw ());
						
		if ((bAllowLuckDraw == true || bTest == true))
		{		
			InitData();
			// A null material removes the gray look; the gray material from _setup marks the
			// button as unavailable.
			btnGray.material = null;
			butTextGray.material = null;			
		}
		else
		{				
			btnGray.material = _setup.GetInstance().grayMaterial;			
			butTextGray.material = _setup.GetInstance().grayMaterial;			
		}	
		RefreshTaskTips ();
	}
		
	private void RefreshTaskTips(){
		
		string tips = string.Empty;
		string time = "0";
		// Sets the tip for the next draw; time shows draws left as 5 minus draws done, so 2 done
		// shows "3". Any other count leaves the tip empty and shows "0".
		switch (GameSession.GetLuckDrawTimes()) {
		case 0:
			time = "5";
			tips = "每日首次转盘抽奖免费";
			break;
		case 1:
			tips = "第二次抽奖任务:进行2次无尽模式";
			time = "4";
			break;
		case 2:
			tips = "第三次抽奖任务:奔跑中获得1个宝箱";
			time = "3";
			break;
		case 3:
			tips = "第四次抽奖任务:成功通过1次副本";
			time = "2";
			break;	
			
		case 4:
			tips = "第五次抽奖任务:复活1次";
			time = "1";
			break;
		case 5:
			tips = "请明天再来参加转盘抽奖活动哦:）";
			time = "0";
			break;	
		default:
			break;
		}
	
		taskTips.text = tips;
		luckDrawTimes.text = time;
	}
		
		public override void HideWindow (System.Action action = null)
		{
			base.HideWindow (action);
			StopCoroutine ("MoveZhiZhenIEnum");		
		}

		private void CloseEvent(GameObject sender)
		{
			// Closing is refused while the pointer spins; the money view is released before the
			// window is destroyed.
			if (bInCircle == true)
				return;
			UIPopManager.HidWindowById (WindowID.WindowID_MoneyView);
			DestroyWindow();
		}
				
		private void InitData ()
		{			
			bInitData = false;

			if(bTest){
				prize = HeroLoader.GetXingYunPrizeIconByQuDaoIdForTest(GameSession.qudaoId);
			}else{
				prize = HeroLoader.GetXingYunPrizeIconByQuDaoId(GameSession.qudaoId);
			}
			
			
			
			if (prize.isShiWuJiangLi == 1) {

				LoginProxy.GetInstance ().RequestLuckDraw (prize.prize.itemId.ToString ());
			} else {
				bInitData = true;
			}
		}
		
		public void Resoult (bool b)
		{
			// false replaces the physical prize with the first configured prize; either outcome
			// allows the spin.
			if (b == false) {
				//替换成钻石
				prize = HeroLoader.xingYunPrizeIconList[0];						
				Debug.Log ("实物替换");
			}
			bInitData = true;
		}
			
		
		void LuckDrawEvent(GameObject sender)
		{
			//防止被刷奖品
			if(bTest){
				if( true == bInCircle){
					return;
				}
			}else{
				
				if((bAllowLuckDraw == false) || true == bInCircle){
					
					return;
				}
			}
			
			
			
			// prize is cleared after each spin, so a new one is picked here; for a physical prize
			// the spin waits for Resoult and a later click.
			if(prize == null)
			{
				InitData();
			}
			
			if(bInitData == false)
			{
				return;
			}
			
			if(bTest == false)
			{
				// The draw is counted when the spin starts, before the prize is granted.
				GameSession.AddLuckDrawTimes();
			}
				
			// The string form is needed so that StopCoroutine can stop a coroutine started by
			// name.
			StopCoroutine("MoveZhiZhenIEnum");
			StartCoroutine("MoveZhiZhenIEnum");
		}

		bool bInCircle = false;
		IEnumerator MoveZhiZhenIEnum()
		{
			bInCircle = true;
			
			yield return null;
			//圈数
			var fZ = zhizhen.localEulerAngles.z + 360 * UnityEngine.Random.Range(5, 10);
			
			var tempZ = fZ;
			while (true)
			{
				// Each step covers a Time.deltaTime*0.75 share of the remaining gap, slowing near
				// the target. For example, going from 2520 toward 90 with a 0.02 s step moves
				// about 36 degrees first. The loop ends within 1 degree of the target.
				tempZ = Mathf.Lerp(tempZ, prize.angle, Time.deltaTime*0.75f);
				
				zhizhen.localEulerAngles = new Vector3(0, 0, tempZ);
				if (Mathf.Abs(tempZ - prize.angle) < 1.0f)
				{
					break;
				}
				yield return new WaitForFixedUpdate();
			}
			bInCircle = false;
			
			SavePrize();
		}

		void SavePrize()
		{
			
			GameSession.ProductItemCount (prize.prize);
			xingyunPrizeTips.ShowPrize (prize);
			prize = null;
			detected ();
			
		}
		
		private void OpenUpdateTelPop(GameObject sender){
			if(true == bInCircle)return;
			UIPopManager.ShowWindow (WindowID.WindowID_UpdateTel);
		}
		
	}
