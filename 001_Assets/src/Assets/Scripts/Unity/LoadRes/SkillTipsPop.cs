/*
 * Skill tooltip window. Awake records the arrow's authored x. Each enable reads a skillTipsMessage
 * from ShowArgs[0] and places the board at info.pos raised by 20 local units. The arrow flips to
 * the other side when the board's local x exceeds 120. The board then grows from 0 with an
 * accelerating scale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SkillTipsPop :UIBaseWindow{

	skillTipsMessage info;
	public Text tipsText;
	public RectTransform RectTipsBord;
	public RectTransform RectBoardPos;
	public GameObject closeBtn;
	float boardPosX;

    public override void InitWindowOnAwake()
    {
		base.InitWindowOnAwake ();
		// The value is captured once, so each flip mirrors around the authored x instead of
		// compounding across opens.
		boardPosX = RectBoardPos.localPosition.x;
    }
    public override void InitWindowOnEnable()
    {
		RectTipsBord.gameObject.SetActive (false);

		EventTriggerListener.Get (closeBtn).onClick += ClosePopEvent;

		base.InitWindowOnEnable ();
		// Without arguments the board stays hidden, since it was deactivated above.
		if(ShowArgs == null || ShowArgs.Length <= 0)return;
		info = (skillTipsMessage)ShowArgs[0];
		tipsText.text = info.tips;
		RectTipsBord.position = info.pos;
		RectTransform _rect = RectTipsBord.GetComponent<RectTransform>();
		_rect.localPosition += new Vector3 (0f,20f,0f);
		if (RectTipsBord.localPosition.x > 120f) {
			RectBoardPos.localPosition = new Vector3 (-boardPosX, RectBoardPos.localPosition.y, RectBoardPos.localPosition.z);
		} else {
			RectBoardPos.localPosition = new Vector3 (boardPosX, RectBoardPos.localPosition.y, RectBoardPos.localPosition.z);
		}

		// Restarting by name means a reopened tip never runs two scale animations on the same
		// board.
		StopCoroutine ("ScaleIEnum");
		StartCoroutine ("ScaleIEnum");
    }
	IEnumerator ScaleIEnum()
	{
		RectTipsBord.gameObject.SetActive (true);
		RectTipsBord.localScale = Vector3.zero;
		yield return null;
		float scale = 0f;
		float addSpeed = 1;
		// The growth speeds up by 50 per second. The loop ends on the first frame where scale
		// passes 1, leaving it slightly above 1.
		while (scale <= 1f) {
			addSpeed += Time.deltaTime * 50;
			scale += Time.deltaTime * addSpeed;
			RectTipsBord.localScale = new Vector3 (scale, scale, scale);
			yield return null;
		}
	}

	void ClosePopEvent(GameObject sender){
		HideWindow(null);
	}
}
