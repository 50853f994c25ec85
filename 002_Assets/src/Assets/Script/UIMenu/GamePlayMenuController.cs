/*
 * Drives the in-game power-up HUD by polling PlayerSession rather than receiving events. OnEnable
 * starts one coroutine for each of four timed items, each polling every frame, plus a summon
 * coroutine that polls once a second. Each item poller keeps a last/now flag pair and passes it to
 * OnDetectStateChange, which claims or frees a slot in the parallel PowerRoots/CdBgs arrays,
 * notifies HRebornSkillUIRemote handlers on this GameObject, and starts or stops looping audio.
 * While a power stays active, its CdBgs image fills as the remaining time runs down, and powerMap
 * records which power owns each slot index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace lanrivio {

	public class GamePlayMenuController : MonoBehaviour
	{
	
		public Sprite Citie;
		public Sprite Wudi;
		public Sprite Meishi;
		public Sprite Hudun;
		/// <summary>
		/// PowerRoots[i] and CdBgs[i] form one slot, and OnDisable walks both with one index, so
		/// CdBgs needs at least as many entries as PowerRoots. An enabled PowerRoots image is what
		/// marks a slot as taken.
		/// </summary>
		public Image[] PowerRoots;
		public Image[] CdBgs;

		public Image SummonCd;
		//----------------------------------------------//

		private PlayerSession session;
		//记录所有点亮的道具UI信息
		private Dictionary<int,ItemPowerUIEnum> powerMap;

		//cd记录
		private float[] cdTimes;

		private PoolableAudioRemote citieLoopAudio;
		private PoolableAudioRemote wudiLoopAudio;
	
		//----------------------------------------------//
		bool citielastState = false;
		bool citienowState = false;
		bool hudunlastState = false;
		bool hudunowState = false;
		bool wudilastState = false;
		bool wudinowState = false;
		bool meiweilastState = false;
		bool meiweinowState = false;
		bool summonlastState = false;
		/// <summary>
		/// Starts true, so on the first enable a session reporting false looks like a change and
		/// SummonCd is only hidden on the next one-second tick. If summon is already active then,
		/// no rising edge is seen and changeSummon divides by the default summonTotalTime of 1.
		/// </summary>
		bool summonnowState = true;

		//------------------------------------------------//
		private float summonTotalTime = 1f;
		private float summonTime = 0f;
		private float leftheight = 0f;


		//------------------------------------------------//
		private enum ItemPowerUIEnum
		{
			ItemPowerUINONE = 0,
			ItemPowerUICiTie = 1,
			ItemPowerUIWuDi = 2,
			ItemPowerUIMeiWei = 3,
			ItemPowerUIHudun = 4,
			ItemPowerUIZhaDan = 5,
			Summon = 6
		}
	
		/// <summary>
		/// initValues must run before the pollers because they read session and powerMap;
		/// recreating powerMap here also drops slot ownership from an earlier enable.
		/// </summary>
		void OnEnable() {
			initValues();
			StartCoroutine(detectItemPowerup());
		}
		void OnDisable(){
			 // NONE stops both looping sounds at once.
			 doStopLoopPlay(ItemPowerUIEnum.ItemPowerUINONE);
			 StopAllCoroutines();
				for(int i = 0;i<PowerRoots.Length;++i){
					PowerRoots[i].enabled =false;
					CdBgs[i].enabled = false;
				}
				citielastState = citienowState = false;
				hudunlastState = hudunowState = false;
				wudilastState = wudinowState = false;
				meiweilastState = meiweinowState = false;
				summonlastState = summonnowState = false;
		}


		private void initValues() {
			session = PlayerSession.GetInstance();
			cdTimes = new float[PowerRoots.Length];
			powerMap = new Dictionary<int, ItemPowerUIEnum>();
		}
	
		 /// <summary>
		 /// The five pollers are started on this MonoBehaviour, so they keep running after this
		 /// starter coroutine ends, until StopAllCoroutines.
		 /// </summary>
		 IEnumerator detectItemPowerup(){
			StartCoroutine(detectCiTie());
			StartCoroutine(detectHuDun());
			StartCoroutine(detectWuDi());
			StartCoroutine(detectMeiWei());
			StartCoroutine (detectSummon());
			yield return null;
		}

		IEnumerator detectCiTie()
		{
			yield return null;
			// The first poll happens on the second frame after start. now is copied into last
			// before each read, so a change reaches OnDetectStateChange exactly once.
			while (true) {
				yield return null;
				citielastState = citienowState;
				citienowState = session.GetCiTieReleaseState ();
				OnDetectStateChange (citienowState, citielastState, ItemPowerUIEnum.ItemPowerUICiTie);
			}
		}


		IEnumerator detectHuDun()
		{
			yield return null;
			while (true) {
				yield return null;
				hudunlastState = hudunowState;
				hudunowState = session.GetHuDunReleaseState ();
				OnDetectStateChange (hudunowState, hudunlastState, ItemPowerUIEnum.ItemPowerUIHudun);
			}
		}


		IEnumerator detectWuDi()
		{
			yield return null;
			while (true) {
				yield return null;
				wudilastState = wudinowState;
				wudinowState = session.GetWuDiReleaseState ();
				OnDetectStateChange (wudinowState, wudilastState, ItemPowerUIEnum.ItemPowerUIWuDi);
			}
		}


		IEnumerator detectMeiWei()
		{
			yield return null;
			while (true) {
				yield return null;
				meiweilastState = meiweinowState;
				meiweinowState = session.GetMeiWeiReleaseState ();
				OnDetectStateChange (meiweinowState, meiweilastState, ItemPowerUIEnum.ItemPowerUIMeiWei);
			}
		}

		/// <summary>
		/// On a rising edge, stores the full summon time, shows the image and notifies handlers.
		/// While summon stays on, it updates the fill and stops both item loop sounds every tick. A
		/// falling edge does nothing itself; the image is hidden on the following tick.
		/// </summary>
		IEnumerator detectSummon()
		{
			while (true) {
				summonlastState = summonnowState;
				summonnowState = session.GetSummonReleaseState ();
				if(summonnowState != summonlastState)
				{
					if (summonnowState)
					{
						summonTotalTime = session.GetSummonRemainTime ();
						SummonCd.gameObject.SetActive(true);
						ExecuteEvents.Execute<HRebornSkillUIRemote>(gameObject, null, (x,y) => x.NoticeSummon());
						Debug.LogError("进入召唤状态");
					}
				}else
				{
					if(summonnowState)
					{
						changeSummon();
						doStopLoopPlay(ItemPowerUIEnum.ItemPowerUINONE);
					}
					else
					{
						SummonCd.gameObject.SetActive(false);
					}
				}
				yield return new WaitForSeconds (1.0f);
			}
		}

		void changeSummon()
		{
			summonTime = session.GetSummonRemainTime();
			// Mathf.Lerp clamps its third argument to 0..1, so with 5 of 20 seconds left the fill
			// is 0.25, and it never exceeds 1.
			leftheight = Mathf.Lerp(0,1,summonTime/summonTotalTime);
			SummonCd.fillAmount = leftheight;
		}

		/// <summary>
		/// A rising edge claims a slot, shows it, notifies and plays sound. A falling edge hides
		/// the slot and stops that power's loop. A steady on state only refreshes the cooldown
		/// fill, and a steady off state does nothing.
		/// </summary>
		void OnDetectStateChange(bool detectNowState,bool detectLastState,ItemPowerUIEnum detectType)
		{
			if (detectNowState != detectLastState) {
				int currentIndex = getRightPowerRoot(detectType);
				if (detectNowState) {
					PowerRoots [currentIndex].enabled = true;
					CdBgs [currentIndex].enabled = true;
					//发送给
					doNoticeHRebornSkillUIRemote (detectType);
					//特殊音效需要
					doSpecialPlayAudio (detectType);
				} else {
					PowerRoots [currentIndex].enabled = false;
					CdBgs[currentIndex].enabled = false;
					doStopLoopPlay(detectType);
				}
			} else {
				if(detectNowState){
					changeCdBgs(detectType);
				}
			}
		}


		//改变cd进度条
		void changeCdBgs(ItemPowerUIEnum power){
			int currentIndex = getRightPowerRoot (power);
			float currentRemainTime = getRemainTime (power);
			float currentMaxRemainTime = getMaxRemainTime (power);
			// The fill grows as time runs out: with 3 of 10 seconds left it is 1 - 0.3 = 0.7.
			CdBgs [currentIndex].fillAmount = 1 - currentRemainTime / currentMaxRemainTime; 
		}



		/// <summary>
		/// The first pass reuses a visible slot already mapped to this power. Only if there is
		/// none, the second pass claims the first hidden slot and sets its sprite and owner.
		/// Returns -1 when neither pass finds a slot.
		/// </summary>
		int getRightPowerRoot(ItemPowerUIEnum power){
			int currentFit = -1;
			for (int i = 0; i < PowerRoots.Length && currentFit==-1; ++i) {
				Image tmp = PowerRoots [i];
				if (tmp.enabled && isUIFixPowerType (i,power)) {
					currentFit = i;
				}
			}
			for (int i = 0;i<PowerRoots.Length && currentFit==-1; ++i) {
				Image image = PowerRoots [i];
				if (!image.enabled) {
					currentFit = i;
					image.sprite = getPowerSprite (power);
					powerMap[currentFit] = power;
				}
			}
			return currentFit;
		}
		Sprite getPowerSprite(ItemPowerUIEnum power){
			switch (power) {
			case ItemPowerUIEnum.ItemPowerUIHudun:
				return Hudun;
			case ItemPowerUIEnum.ItemPowerUIMeiWei:
				return Meishi;
			case ItemPowerUIEnum.ItemPowerUIWuDi:
				return Wudi;
			case ItemPowerUIEnum.ItemPowerUICiTie:
				return Citie;
			}
			// ZhaDan, Summon and NONE have no sprite.
			return null;
		}

		void doSpecialPlayAudio(ItemPowerUIEnum power){
			// Stopping any existing loop first keeps a repeated trigger from leaving an earlier
			// loop playing unreferenced.
			doStopLoopPlay (power);
			if (power == ItemPowerUIEnum.ItemPowerUICiTie) {
				AudioController.Instance.PlayEffect (new int[]{13000032});
				// Invoke finds the method by its string name, so renaming loopPlayCitie or
				// loopPlayWudi silently stops the loop from starting.
				Invoke ("loopPlayCitie", 0.05f);
			} else if (power==ItemPowerUIEnum.ItemPowerUIWuDi)
			{
			    AudioController.Instance.PlayEffect (new int[]{13000032});
				Invoke("loopPlayWudi", 0.05f);
			}
		}

		void loopPlayWudi(){
			// The reference is kept so doStopLoopPlay can stop this looping effect later; only the
			// first returned effect is used.
			wudiLoopAudio = AudioController.Instance.GetEffectWithReturn (new int[]{13000106})[0];
			wudiLoopAudio.SetLoopPlay ();
			wudiLoopAudio.Play ();
		}
		void loopPlayCitie(){
			citieLoopAudio = AudioController.Instance.GetEffectWithReturn (new int[]{13000104})[0];
			citieLoopAudio.SetLoopPlay ();
			citieLoopAudio.Play ();
		}

		void doStopLoopPlay(ItemPowerUIEnum power)
		{
			// NONE stops both loops, CiTie and WuDi stop only their own, and other values do
			// nothing. Fields are nulled so later stops are harmless.
			if (power == ItemPowerUIEnum.ItemPowerUINONE) {
				if (citieLoopAudio != null)
				{
					citieLoopAudio.Stop();
				}
				citieLoopAudio = null;
				if (wudiLoopAudio != null)
				{
					wudiLoopAudio.Stop();
				}
				wudiLoopAudio = null;
			}
			if (power == ItemPowerUIEnum.ItemPowerUICiTie)
			{
				if (citieLoopAudio != null)
				{
					citieLoopAudio.Stop();
				}
				citieLoopAudio = null;
			}
			if (power == ItemPowerUIEnum.ItemPowerUIWuDi)
			{
				if (wudiLoopAudio != null)
				{
					wudiLoopAudio.Stop();
				}
				wudiLoopAudio = null;
			}
        }
		//通知
		void doNoticeHRebornSkillUIRemote(ItemPowerUIEnum power){
			// ExecuteEvents.Execute targets only components on this same GameObject that implement
			// HRebornSkillUIRemote. Powers not listed send nothing.
			switch(power){
			case ItemPowerUIEnum.ItemPowerUIHudun:
				ExecuteEvents.Execute<HRebornSkillUIRemote>(gameObject, null, (x,y) => x.NoticeItemHudun());
				break;
			case ItemPowerUIEnum.ItemPowerUIMeiWei:
				ExecuteEvents.Execute<HRebornSkillUIRemote>(gameObject, null, (x,y) => x.NoticeItemMeiwei());
				break;
			case ItemPowerUIEnum.ItemPowerUICiTie:
				ExecuteEvents.Execute<HRebornSkillUIRemote>(gameObject, null, (x,y) => x.NoticeItemCitie());
				break;
			case ItemPowerUIEnum.ItemPowerUIWuDi:
				ExecuteEvents.Execute<HRebornSkillUIRemote>(gameObject, null, (x,y) => x.NoticeItemWudi());
				break;
			}
		}
		/// <summary>
		/// Same lookup as the first pass of getRightPowerRoot, but it never claims a slot; returns
		/// -1 when the power is not shown.
		/// </summary>
		int getRootWhereIsActive(ItemPowerUIEnum power){
			int currentFit = -1;
			for (int i = 0;i<PowerRoots.Length && currentFit==-1; ++i) {
				Image tmp = PowerRoots [i];
				if (tmp.enabled && isUIFixPowerType (i,power)) {
					currentFit = i;
				}
			}
			return currentFit;
		}

		bool isUIFixPowerType(int index,ItemPowerUIEnum power){
			// A slot that was never claimed matches no power.
			if (powerMap.ContainsKey (index)) {
				return powerMap [index] == power;
			}
			return false;
		}


		float getRemainTime(ItemPowerUIEnum detectType){
			switch (detectType) {
			case ItemPowerUIEnum.ItemPowerUICiTie:
				return session.GetCiTieRemainTime ();
			case ItemPowerUIEnum.ItemPowerUIHudun:
				return session.GetHuDunRemainTime ();
			case ItemPowerUIEnum.ItemPowerUIMeiWei:
				return session.GetMeiWeiRemainTime ();
			case ItemPowerUIEnum.ItemPowerUIWuDi:
				return session.GetWuDiRemainTime ();
			}
			// Other power types report zero remaining time.
			return 0f;
		}
		//获取当前道具持续时间
		float getMaxRemainTime(ItemPowerUIEnum detectType){
			switch (detectType) {
			case ItemPowerUIEnum.ItemPowerUICiTie:
				return session.GetCiTieReleaseTime ();
			case ItemPowerUIEnum.ItemPowerUIHudun:
				return session.GetHuDunReleaseTime ();
			case ItemPowerUIEnum.ItemPowerUIMeiWei:
				return session.GetMeiWeiReleaseTime ();
			case ItemPowerUIEnum.ItemPowerUIWuDi:
				return session.GetWuDiReleaseTime ();
			}
			// Falls back to 1 rather than 0 for other power types.
			return 1.0f;
		}
	   
	}
}
