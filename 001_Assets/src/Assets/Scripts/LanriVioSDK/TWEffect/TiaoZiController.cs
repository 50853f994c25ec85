/*
 * Shows pooled floating score popups for the exact score values 10, 100, 1000, 2000 and 5000.
 * Start registers ShowTiaoZi with PlayerSession and seeds each pool with its scene template, so
 * the template itself is the first instance reused. ShowTiaoZi picks a pool by score and
 * reactivates that pool's first inactive instance. If none is inactive, it clones the template
 * until the pool's cap is reached. Any other score does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using lanrivio;

public class TiaoZiController : MonoBehaviour {
	/// <summary>
	/// Scene templates, one per score value; each is also the first entry of its pool and the
	/// parent under which its clones are placed.
	/// </summary>
	public TiaoZi_lanrivio tiaoziMin;
	public TiaoZi_lanrivio tiaoziMidum;
	public TiaoZi_lanrivio tiaoziMax;
	public TiaoZi_lanrivio tiaozi2000;
	public TiaoZi_lanrivio tiaozi5000;

	/// <summary>
	/// An entry counts as free while its GameObject is inactive; ShowTiaoZi caps this pool at 10
	/// and each of the others at 5.
	/// </summary>
	private List<TiaoZi_lanrivio> tiaoziMinList = new List<TiaoZi_lanrivio>();
	private List<TiaoZi_lanrivio> tiaoziMidumList = new List<TiaoZi_lanrivio>();
	private List<TiaoZi_lanrivio> tiaoziMaxList = new List<TiaoZi_lanrivio>();
	private List<TiaoZi_lanrivio> tiaozi2000List = new List<TiaoZi_lanrivio>();  //2000
	private List<TiaoZi_lanrivio> tiaozi5000List = new List<TiaoZi_lanrivio>(); //5000

	void Start(){
		// ShowTiaoZi receives scores only after this registration in Start has run.
		PlayerSession.GetInstance().SetDoTiaoZiEvent(new PlayerSession.DoTiaoZi(ShowTiaoZi));
		tiaoziMinList.Add(tiaoziMin);
		tiaoziMidumList.Add(tiaoziMidum);
		tiaoziMaxList.Add(tiaoziMax);
		tiaozi2000List.Add(tiaozi2000);
		tiaozi5000List.Add(tiaozi5000);
	}

	void ShowTiaoZi(int score){
		// Scores are matched exactly; 50 or 150 fall through every branch and show nothing.
		if(score == 10){
			bool isbreak = false;
			for(int i = 0; i < tiaoziMinList.Count; i++){
				// activeSelf is checked, so an instance counts as free only once it has itself
				// been deactivated.
				if(!tiaoziMinList[i].gameObject.activeSelf){
					tiaoziMinList[i].score = score;
					tiaoziMinList[i].gameObject.SetActive(true);
					isbreak = true;
					break;
				}
			}
			// A clone is made only when every instance is busy; once ten exist and all are active,
			// the popup is dropped.
			if(!isbreak && tiaoziMinList.Count < 10){
				TiaoZi_lanrivio prefab = Instantiate(tiaoziMin);
				// SetParent keeps world position, so the clone is then reset to the parent's local
				// origin and unit scale.
				prefab.transform.SetParent(tiaoziMin.transform.parent);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				tiaoziMinList.Add(prefab);
				// The score is set before SetActive(true), so it is already in place when Unity
				// runs the object's OnEnable.
				prefab.score = score;
				prefab.gameObject.SetActive(true);
			}
		}else if(score == 100){
			bool isbreak = false;
			for(int i = 0; i < tiaoziMidumList.Count; i++){
				if(!tiaoziMidumList[i].gameObject.activeSelf){
					tiaoziMidumList[i].score = score;
					tiaoziMidumList[i].gameObject.SetActive(true);
					isbreak = true;
					break;
				}
			}
			// With five 100 popups active (the template plus four clones), a sixth request is
			// dropped until one of them deactivates.
			if(!isbreak && tiaoziMidumList.Count < 5){
				TiaoZi_lanrivio prefab = Instantiate(tiaoziMidum);
				prefab.transform.SetParent(tiaoziMidum.transform.parent);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				tiaoziMidumList.Add(prefab);
				prefab.score = score;
				prefab.gameObject.SetActive(true);
			}
		}else if(score == 1000){
			bool isbreak = false;
			for(int i = 0; i < tiaoziMaxList.Count; i++){
				if(!tiaoziMaxList[i].gameObject.activeSelf){
					tiaoziMaxList[i].score = score;
					tiaoziMaxList[i].gameObject.SetActive(true);
					isbreak = true;
					break;
				}
			}
			if(!isbreak && tiaoziMaxList.Count < 5){
				TiaoZi_lanrivio prefab = Instantiate(tiaoziMax);
				prefab.transform.SetParent(tiaoziMax.transform.parent);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				tiaoziMaxList.Add(prefab);
				prefab.score = score;
				prefab.gameObject.SetActive(true);
			}
		}else if(score == 2000){
			bool isbreak = false;
			for(int i = 0; i < tiaozi2000List.Count; i++){
				if(!tiaozi2000List[i].gameObject.activeSelf){
					tiaozi2000List[i].score = score;
					tiaozi2000List[i].gameObject.SetActive(true);
					isbreak = true;
					break;
				}
			}
			if(!isbreak && tiaozi2000List.Count < 5){
				TiaoZi_lanrivio prefab = Instantiate(tiaozi2000);
				prefab.transform.SetParent(tiaozi2000.transform.parent);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				tiaozi2000List.Add(prefab);
				prefab.score = score;
				prefab.gameObject.SetActive(true);
			}
		}else if(score == 5000){
			bool isbreak = false;
			for(int i = 0; i < tiaozi5000List.Count; i++){
				if(!tiaozi5000List[i].gameObject.activeSelf){
					tiaozi5000List[i].score = score;
					tiaozi5000List[i].gameObject.SetActive(true);
					isbreak = true;
					break;
				}
			}
			if(!isbreak && tiaozi5000List.Count < 5){
				TiaoZi_lanrivio prefab = Instantiate(tiaozi5000);
				prefab.transform.SetParent(tiaozi5000.transform.parent);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				tiaozi5000List.Add(prefab);
				prefab.score = score;
				prefab.gameObject.SetActive(true);
			}
		}
	}


}
