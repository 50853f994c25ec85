/*
 * Mirrors the pet summon cooldown from the PlayerSession onto a filled Image and labels the stock
 * of use item 3000007. A coroutine polls the session every frame. When the state switches to
 * released, it refreshes the label, records the remaining time as the total and shows the image.
 * While the state stays released it shrinks the fill, and otherwise it hides the image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using lanrivio;

public class PetCD : MonoBehaviour
{

	
	public Image SummonCd;
	
	[SerializeField]
	private Text SummonLeft;
	
	private lanrivio.PlayerSession session;
	private bool summonlastState;
	private float leftheight;
	
	private float summonTime;
	
	private bool summonnowState = true;
	private float summonTotalTime =1;
	
	void Awake ()
	{
		session = lanrivio.PlayerSession.GetInstance ();
	}
	
	void Start ()
	{
		try {
			
		    StartCoroutine (detectSummon ());
            SummonLeft.text = (Facade.getInstance ().GetModule<UseItemController> ().getUseItemById (3000007).localCount) + "";
        } catch {
		}
	}


	
	IEnumerator detectSummon ()
	{
		yield return null;
		
		while (session != null) {
			yield return null;
			
			summonlastState = summonnowState;
			summonnowState = session.GetSummonReleaseState ();
			if (summonnowState != summonlastState) {
				if (summonnowState) {
					SummonLeft.text = (Facade.getInstance ().GetModule<UseItemController> ().getUseItemById (3000007).localCount) + "";
					summonTotalTime = session.GetSummonRemainTime ();
					SummonCd.gameObject.SetActive (true);
				}
			} else if (summonnowState) {
				changeSummon ();
			} else {
				SummonCd.gameObject.SetActive (false);
			}
			
			yield return null;
		}
	}

	
	void changeSummon ()
	{
		summonTime = session.GetSummonRemainTime ();
		// Lerp clamps the ratio, so the fill stays within 0..1; 3 s left of a 6 s total gives 0.5.
		leftheight = Mathf.Lerp (0, 1, summonTime / summonTotalTime);
		SummonCd.fillAmount = leftheight;
	}
}
