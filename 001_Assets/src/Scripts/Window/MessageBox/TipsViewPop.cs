/*
 * Short toast window showing the MessageBoxInfo content. When no callback is given, after 0.8
 * seconds it fades the background and text while moving the background down, then destroys itself.
 * Each enable stops a running fade and restores position and full opacity, so a reused window
 * starts fresh.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class TipsViewPop : UIBaseWindow
{
	public Text UI_Content;

	private bool isClose = false;
	
	MessageBoxInfo info;

	public Image bgImage;
	Vector3 startPos;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		startPos = bgImage.transform.localPosition;
	}

	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable();

		// Stopping by name matches the start by name in InvokeClose.
		StopCoroutine ("AlphaIEnum");
				
		bgImage.transform.localPosition = startPos;
		bgImage.color = new Color(bgImage.color.r,bgImage.color.g,bgImage.color.b,1);
		UI_Content.color = new Color(UI_Content.color.r,UI_Content.color.g,UI_Content.color.b,1);

		UpdateData();
	}


	public void UpdateData()
	{
		if(this.ShowArgs == null || this.ShowArgs.Length <= 0) return;
		info = (MessageBoxInfo)this.ShowArgs[0];
		UI_Content.text = info.content;

		CancelInvoke ("InvokeClose");
		if (info.callback == null) {
			Invoke ("InvokeClose", 0.8f);
		}

	}

	private void InvokeClose()
	{
		StartCoroutine ("AlphaIEnum");
	}

	IEnumerator AlphaIEnum()
	{
		yield return null;
		float a = 1;
		while(a >= 0){
			// At 1.5 per second the fade lasts about two thirds of a second, while the image moves
			// 2 units down each frame.
			a -= Time.deltaTime * 1.5f;
			bgImage.color = new Color(bgImage.color.r,bgImage.color.g,bgImage.color.b,a);
			UI_Content.color = new Color(UI_Content.color.r,UI_Content.color.g,UI_Content.color.b,a);

			bgImage.transform.localPosition -= new Vector3(0f,2,0f);
			yield return null;
		}
		DestroyWindow();
		
	}
}
