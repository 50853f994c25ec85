/*
 * Level-up popup: shows the new player level at once, then after one second scrambles in a
 * score-bonus line over one second using DOTween; the multiplier equals the level, so level 3
 * yields "得分加成:3倍".
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UpgradeLevelPop : UIBaseWindow {	
		
	public Text levelText;
	public Text defenjiachengText;
	public GameObject closeBtn;
	
	public override void InitWindowOnEnable ()
	{
		base.InitWindowOnEnable ();
		EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
		levelText.text = GameSession.GetPlayerInfo().level + string.Empty;
		defenjiachengText.text = string.Empty; 
		Invoke("DoInvoke",1.0f);
	}
	
	void DoInvoke()
	{
		string text = "得分加成:"+GameSession.GetPlayerInfo().level + "倍";
		defenjiachengText.DOText(text, 1.0f, true, ScrambleMode.All, null);			
	}
	
	void CloseEvent(GameObject sender)
	{			
		DestroyWindow();
	}
}
