/*
 * Slide-in banner. It starts at local x 600 and moves 10 units left each fixed update until x
 * reaches 0 (60 steps). It holds there for about 5 seconds, then slides on past -1000 and destroys
 * the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lanrivio;

public class StartGameTaskTipsPop : UIBaseWindow {

	public Transform moveTrans;
	public override void InitWindowOnEnable(){
		base.InitWindowOnEnable ();

		StopCoroutine ("moveIenum");
		StartCoroutine ("moveIenum");

	}
	IEnumerator moveIenum(){
		moveTrans.localPosition = new Vector3 (600, moveTrans.localPosition.y, moveTrans.localPosition.z);
		float keepTime = 5f;//保持5秒
		yield return null;
		while(true){
			yield return new WaitForFixedUpdate ();
			if (moveTrans.localPosition.x > 0) {
				moveTrans.localPosition -= new Vector3 (10,0,0);
			} else {
				// The hold timer only counts down once the banner has reached x ≤ 0.
				keepTime -= Time.deltaTime;
			}
			if (keepTime < 0) {
				moveTrans.localPosition -= new Vector3 (10,0,0);
			}
			if (moveTrans.localPosition.x < -1000) {
				break;
			}
		}
		DestroyWindow (null);
	}
}
