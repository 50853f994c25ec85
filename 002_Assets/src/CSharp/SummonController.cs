/*
 * Runs the pet summon. InitSummon (load a prefab) or InitSummonInfo (use an existing child)
 * creates the summon and calls InitAttackItem, which builds the projectile pool; one of these must
 * run before any attack. SendAttack fires projectiles from that pool, using attackType to choose
 * straight shots or shots aimed at item1 and item2, and blocks repeat shots until cdTime has
 * passed since the last one. FixedUpdate grows a LineRenderer bar over the cooldown and moves a
 * small state machine from Null to Counting to CountEnd, which drives a looping countdown sound
 * and an end sound. Attack counts are stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio{
    public class SummonController : MonoBehaviour {

        /// <summary>
        /// Assigned in Awake, so GetInstance returns null before that and returns the most recently
        /// awoken instance if several exist.
        /// </summary>
        private static SummonController _instance;

        private string pet_BeiBao_Url;

        private int[] pet_SkillIdArray;

        private string pet_FeiDan_Url;

        public Transform parent;

        private GameObject summon;

        public SummonAttackType attackType = SummonAttackType.Null;

        public float cdTime=0f;

        public List<AttackItem> attackItemList=new List<AttackItem>();

        private PlayerController playerController;
        public LineRenderer cdlineRender;

        public GameObject summonObject;
        private SummonAnimatorController summonAnimatorController;

        /// <summary>
        /// InitPetInfo matches the numeric PetEnum value against these ids to find the backpack
        /// path, projectile path and skill ids.
        /// </summary>
        private  PetInfo[] petInfoArray = new PetInfo[]{
            new PetInfo(1001,"DaDa","BeiBao/dada_beibao","AttackItem/dada_feidan",new int[]{1,5}),
            new PetInfo(1002,"DanDan","BeiBao/dandan_beibao","AttackItem/dandan_feidan",new int[]{1}),
            new PetInfo(1003,"MeiMei","BeiBao/meimei_beibao","AttackItem/meimei_feidan",new int[]{2}),
            new PetInfo(1004,"NuanNuan","BeiBao/nuannuan_beibao","AttackItem/nuannuan_feidan",new int[]{2,1}),
            new PetInfo(1005,"XiXi","BeiBao/xixi_beibao","AttackItem/xixi_feidan",new int[]{2})
        };


        public static SummonController GetInstance(){
            return _instance;
        }

        void Awake(){
            _instance=this;
        }

        public string GetBeiBaoUrl(){
             return pet_BeiBao_Url;
        }

        public int[] GetSkillIdArray(){
            return pet_SkillIdArray;
        }

        /// <summary>
        /// Hides the cooldown bar and stops its countdown. It also deactivates every pooled
        /// projectile, so CreateAttackItem treats them as free again.
        /// </summary>
        public void ResetSummonController()
        {
            ViewBeiBaoCDProgress(false);
            if(attackItemList.Count>0){
                 for(int i=0;i<attackItemList.Count;i++){
                     if(attackItemList[i]!=null)
                       attackItemList[i].gameObject.SetActive(false);
                 }
            }

            
         }

        #region sound
        /// <summary>
        /// Created on first use by the PetCountingAudio property and reused afterwards.
        /// </summary>
        PoolableAudioRemote petCountingAudio = null;

        /// <summary>
        /// Time of the last attack. Both the cooldown check and the cooldown bar measure from it.
        /// </summary>
        float sendStartTime = 0f;
        /// <summary>
        /// Together these make the first attack after SetFirstAttackItemTrue go out once, after a
        /// delay, and skip the cooldown.
        /// </summary>
        bool bFirstAttackItem = false;
        bool bOnce = false;

        bool bStartCountDownCDProgress=false;
        float cdCountDownTime=0f;

        HPetCountDownEnum petAttackCdStatus = HPetCountDownEnum.HPetCountDown_Null;

        private bool bArrangeClear=false;

        private enum HPetCountDownEnum {
            HPetCountDown_Null = 0,
            HPetCountDown_Counting = 1,
            HPetCountDown_CountEnd = 2,
        }

        /// <summary>
        /// The looping sound is fetched, rooted and cached only when it is valid. If it is not
        /// valid, the placeholder is returned and the fetch is retried on the next access. While
        /// sound effects are off, the placeholder is returned even when a sound is cached.
        /// </summary>
        internal PoolableAudioRemote PetCountingAudio {
            get {
                if (petCountingAudio == null) {
                    PoolableAudioRemote lout = AudioController.Instance.GetEffectWithReturn(new int[1] { 13000109 })[0];
                    if (PoolableAudio.IsPoolableAudioValid(lout)) {
                        petCountingAudio = lout;
                        petCountingAudio.RootMe();
                        petCountingAudio.SetLoopPlay();
                    } else
                        return PoolableAudio.UselessOne;
                }
                if (AudioController.Instance.IsEffectOn())
                    return petCountingAudio;
                else
                    return PoolableAudio.UselessOne;
            }
        }

        void FixedUpdate(){
             if(bStartCountDownCDProgress){
                // The bar is updated before the status checks below, so a CountEnd reached in this
                // step is handled in the same step.
                CountDownCDProgress();
            }
            if (petAttackCdStatus == HPetCountDownEnum.HPetCountDown_Counting) {
                // The loop plays only while the summon release state holds, pauses while the game
                // is paused, and stops otherwise.
                if (PlayerSession.GetInstance().GetSummonReleaseState()) {
                    if (InGameScript.GetInstance().IsGamePaused()) {
                        PetCountingAudio.Pause();
                    } else
                        PetCountingAudio.Play();
                } else
                    PetCountingAudio.Stop();
            }

            if (petAttackCdStatus == HPetCountDownEnum.HPetCountDown_CountEnd) {
                AudioController.Instance.PlayEffect(new int[] { 13000110});
                if (PetCountingAudio != null)
                    PetCountingAudio.Stop();
                // Returning to Null means the next CountDownCDProgress call cannot reach CountEnd
                // again until the next attack. As a result, the end sound plays once per cooldown.
                resetPetAttackCdStatus();
            }
        }

        #endregion

        private void InitPetInfo(PetEnum petType){
             int petId=(int)petType;
             // The whole array is scanned, so if ids were duplicated the last match would win.
             // When no id matches, the fields keep their previous values.
             for(int i=0;i<petInfoArray.Length;i++){
                 if(petInfoArray[i].id==petId){
                   pet_BeiBao_Url=petInfoArray[i].BeiBaoUrl;
                   pet_FeiDan_Url=petInfoArray[i].feiDanUrl;
                   // The skill ids are copied, so the array returned by GetSkillIdArray is not the
                   // one stored in petInfoArray.
                   pet_SkillIdArray=new int[petInfoArray[i].skillIdArray.Length];
                   for(int j=0;j<petInfoArray[i].skillIdArray.Length;j++){
                       pet_SkillIdArray[j]=petInfoArray[i].skillIdArray[j];
                   }
                 }
             }
        }


        

       


        public void SetAttackType(SummonAttackType type){
            attackType=type;
        }

        public void SetCDTime(float _cdTime){
            cdTime=_cdTime;
        }



        void Start(){
            playerController = PlayerController.GetInstance();
        }

        /// <summary>
        /// Destroys any previous pool and starts a new pool holding a single projectile. In
        /// auto-run mode the projectile path is overwritten with a fixed one before loading.
        /// </summary>
        public void InitAttackItem(){
            if(attackItemList.Count>0){
                for(int j=0;j<attackItemList.Count;j++){
                    Destroy(attackItemList[j].gameObject);
                }
            }
            attackItemList.Clear();

            GameObject obj;
				if (InGameScript.GetInstance().bAutoRun == true){
					pet_FeiDan_Url ="AttackItem/dada_feidan"; 
				}
                obj = Instantiate(Resources.Load(pet_FeiDan_Url)) as GameObject;
                // The new projectile starts inactive so that CreateAttackItem sees it as
                // available.
                obj.SetActive (false);
                obj.transform.position = Vector3.zero;
                obj.transform.rotation = Quaternion.identity;
                obj.transform.parent = parent;
                AttackItem _attackItem = obj.GetComponent<AttackItem>();
                attackItemList.Add(_attackItem);
        }

        public void InitSummon(string url){
            // Requires a loadable prefab with a SummonAnimatorController, because the component is
            // used immediately.
            summon = Instantiate(Resources.Load(url)) as GameObject;
            summonAnimatorController=summon.GetComponent<SummonAnimatorController>();
            summonAnimatorController.enabled=true;
            summon.transform.position = Vector3.zero;
            summon.transform.rotation = Quaternion.identity;
            // The prefab is shrunk to 0.0035 of its size before it is parented under this object.
            summon.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            summon.transform.parent = transform;
            summon.SetActive(true);

            InitAttackItem();
        }

        public void InitSummonInfo(){
            // Requires a SummonAnimatorController somewhere under the chosen object, because it is
            // dereferenced next. Its petType selects the pet info.
            if(summonObject!=null)
                summonAnimatorController=summonObject.GetComponentInChildren<SummonAnimatorController>();
            else
                summonAnimatorController=gameObject.GetComponentInChildren<SummonAnimatorController>();
            summonAnimatorController.enabled=true;
            summon=summonAnimatorController.gameObject;
            InitPetInfo(summonAnimatorController.petType);
            InitAttackItem();
        }

        public void SetSummonView(bool b){
            summon.SetActive(b);
        }

        public void ResetFuBenSummonPos_X(){
            summonAnimatorController.ResetFuBenSummonPos_X();
        }

        public void ResetAwardMomentSummonPos_X(){
             summonAnimatorController.ResetAwardMomentSummonPos_X(); 
        }

        public void ResetSummonPos_Y(){
            summonAnimatorController.ResetSummonPos_Y(); 
        }

       


        /// <summary>
        /// Returns the first inactive pooled projectile. If every one is active, it clones the
        /// first pooled projectile and adds the clone to the pool, so the pool grows as needed but
        /// must never be empty.
        /// </summary>
        AttackItem CreateAttackItem()
        {
            for (int i = 0; i < attackItemList.Count; i++)
            {
                if (!attackItemList[i].gameObject.activeSelf)
                {
                    return attackItemList[i];
                }
            }

            string _objName = attackItemList[0].gameObject.name;
            GameObject _clone = Instantiate(attackItemList[0].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            // Restores the original name, which Instantiate would otherwise suffix.
            _clone.name = _objName;
            _clone.transform.parent = parent;
            AttackItem _temp_attackItem = _clone.GetComponent<AttackItem>();
            attackItemList.Add(_temp_attackItem);
            return _temp_attackItem;
        }

        private void SendAttackItem(Vector3 _startPositon, Vector3 _endPositon, float moveSpeed,SummonAttackType type,Item itemAim,int scale){
             AttackItem _attackItem = CreateAttackItem();
             _attackItem.transform.position= _startPositon;
             _attackItem.endPositon = _endPositon;
             _attackItem.gameObject.SetActive(true);
             _attackItem.SetBSend(true);
             _attackItem.SetMoveSpeed(moveSpeed);
             _attackItem.SetAttackType(type);
             _attackItem.SetItemAim(itemAim);
             // Only the x scale is multiplied, and it is multiplied from its current value.
             // Passing -1 mirrors the projectile horizontally.
             _attackItem.transform.localScale = new Vector3(_attackItem.transform.localScale.x * scale, _attackItem.transform.localScale.y, _attackItem.transform.localScale.z);
        }

        public void SetFirstAttackItemTrue(){
            bFirstAttackItem=true;
            bOnce=true;
        }

         /// <summary>
         /// The first call after SetFirstAttackItemTrue schedules DoSendAttack 0.2 seconds later.
         /// Further calls before that delayed send runs are ignored because bFirstAttackItem is
         /// still true. After that, calls fire directly, subject to the cooldown.
         /// </summary>
         public void SendAttack(){
            if(bOnce&&bFirstAttackItem){
                bOnce=false;
                Invoke("DoSendAttack",0.2f);
            }else{
                if(bFirstAttackItem)
                    return;
                DoSendAttack();
            }
         }

        private const string attackKey="HattackKey"; 
        const string attackCountKey="HattackCountKey";
        public static bool IsNeverAttackAfterPetSummon(){
            // GetInt returns 0 for a missing key, so this stays true until the first attack is
            // recorded.
            return(PlayerPrefs.GetInt(attackKey)==0);
        }
        public static int GetAttackCount()
        {
            if (PlayerPrefs.HasKey(attackCountKey))
                return PlayerPrefs.GetInt(attackCountKey);
            else
                return 0;
        }

        private void DoSendAttack(){
            if(!bFirstAttackItem){
                // Cooldown check. With cdTime 5 and the last attack at time 10, a call at time 13
                // gives 3, which is less than 5, so it returns without firing. The delayed first
                // attack skips this check.
                if (Time.time - sendStartTime < cdTime)
                    return;
            }
             if(IsNeverAttackAfterPetSummon()){
                PlayerPrefs.SetInt(attackKey, 1);
            }
            // A missing count key reads as 0, so the first attack stores 1.
            PlayerPrefs.SetInt(attackCountKey, PlayerPrefs.GetInt(attackCountKey) + 1);

            sendStartTime=Time.time;
            PlayerSession.GetInstance().SetSummonAttackTime(sendStartTime);
            PlayerSession.GetInstance().SetSummonCDTime(cdTime);
            bFirstAttackItem=false;

            // The bar is shown, and its countdown restarted, only if it is not already counting.
            if(!bStartCountDownCDProgress)
                ViewBeiBaoCDProgress(true);

            if(attackType==SummonAttackType.LineOnce||attackType==SummonAttackType.LineClear){
                // Fires a straight shot from 0.2 above the player to 60 units ahead, at three
                // times the player's real speed.
                SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0,0.2f,0),playerController.GetPlayerPositon()+new Vector3(0,0.2f,60),playerController.GetRealSpeed()*3,attackType,null,1);
            }

            if(attackType==SummonAttackType.LastAim1){
                Item _item1=GetItem1();
                // Aims at item1 only while it is in use and still ahead of the player. Otherwise
                // the shot falls back to a straight LineOnce shot.
                if(_item1!=null&&_item1.GetBUseNow()&&_item1.transform.position.z>playerController.GetPlayerPositon().z){
                  	SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0,0.2f,0),_item1.transform.position,playerController.GetRealSpeed()*3,attackType,_item1,1);
                }else{
                     SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0,0.2f,0),playerController.GetPlayerPositon()+new Vector3(0,0.2f,60),playerController.GetRealSpeed()*3,SummonAttackType.LineOnce,null,1);
                }
            }

            if(attackType==SummonAttackType.LastAim2){
                Item _item1=GetItem1();
                Item _item2=GetItem2();
                if(_item1!=null&&_item1.GetBUseNow()&&_item1.transform.position.z>playerController.GetPlayerPositon().z){
                    // Both shots start 0.4 above the player and travel at five times the player's
                    // speed. Straight fallbacks are offset 0.2 to the left or right. The second
                    // shot passes scale -1, so it is mirrored.
                    SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0,0.4f,0),GetItem1().transform.position,playerController.GetRealSpeed()*5,attackType,_item1,1);
                }else{
                    SendAttackItem(playerController.GetPlayerPositon()+new Vector3(-0.2f,0.4f,0),playerController.GetPlayerPositon()+new Vector3(-0.2f,0.4f,60),playerController.GetRealSpeed()*5,SummonAttackType.LineOnce,null,1);
                }
                if(_item2!=null&&_item2.GetBUseNow()&&_item2.transform.position.z>playerController.GetPlayerPositon().z){
                     SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0,0.4f,0),_item2.transform.position,playerController.GetRealSpeed()*5,attackType,_item2,-1);
                }else{
                    SendAttackItem(playerController.GetPlayerPositon()+new Vector3(0.2f,0.4f,0),playerController.GetPlayerPositon()+new Vector3(0.2f,0.4f,60),playerController.GetRealSpeed()*5,SummonAttackType.LineOnce,null,-1);
                }
                
            }

             if(attackType==SummonAttackType.ArrangeClear){
                 // Fires no projectile. Instead it raises a flag that GetArrangeClear reports for
                 // 0.1 seconds.
                 bArrangeClear=true;
                 Invoke("SetArrangeClearFalse",0.1f);
             }

             EffectController.GetInstance().StopBeiBaoCDEndEffect();
             // The cooldown effect is restarted with the current cdTime after any earlier end
             // effect has been stopped.
             EffectController.GetInstance().PlayBeiBaoCDEffect(cdTime);
        }


       
      /// <summary>
      /// Does nothing when there is no bar renderer, which also leaves the countdown flag
      /// unchanged. Otherwise it shows or hides the bar's parent and starts or stops the countdown.
      /// </summary>
      public void ViewBeiBaoCDProgress(bool b){
          if(cdlineRender!=null){
              cdlineRender.transform.parent.gameObject.SetActive(b);
              bStartCountDownCDProgress=b;
          }
      }

       private void resetPetAttackCdStatus() {
            this.petAttackCdStatus = HPetCountDownEnum.HPetCountDown_Null;
      }

      private void HPetCountDownEnum2Counting() {
            // Counting can only be entered from Null or Counting. That prevents a pending CountEnd
            // from being overwritten before FixedUpdate handles it.
            if (this.petAttackCdStatus == HPetCountDownEnum.HPetCountDown_Null
                        || this.petAttackCdStatus == HPetCountDownEnum.HPetCountDown_Counting) {
        this.petAttackCdStatus = HPetCountDownEnum.HPetCountDown_Counting;
                 }
      }

     private void HPetCountDownEnum2Countend(){
         if(petAttackCdStatus==HPetCountDownEnum.HPetCountDown_Counting){
             this.petAttackCdStatus=HPetCountDownEnum.HPetCountDown_CountEnd;
         }
     }


      private void CountDownCDProgress(){
          cdCountDownTime=Time.time-sendStartTime;
		 // The bar height rises linearly from 0 to 0.3 over cdTime. For example, with cdTime 5,
		 // after 2.5 seconds it is 0.15. If cdTime is 0, this branch is never taken, so the
		 // division never runs.
		 if(cdCountDownTime < cdTime) {
              cdlineRender.SetPosition(1,new Vector3(0,cdCountDownTime*0.3f/cdTime,0));
              HPetCountDownEnum2Counting();
      }else{
          // Once the cooldown has passed, the bar stays at full height. CountEnd is reached only
          // from Counting.
          cdlineRender.SetPosition(1,new Vector3(0,0.3f,0));
          HPetCountDownEnum2Countend();
          }
      }

      public bool GetArrangeClear(){
            return bArrangeClear;
      }

      void SetArrangeClearFalse(){
          bArrangeClear=false;
      }

       /// <summary>
       /// These are the targets for the LastAim attack types. DoSendAttack reads them through
       /// GetItem1 and GetItem2.
       /// </summary>
       public Item item1;
       public Item item2;
       public Item GetItem1(){
             return item1;
       }
       public Item GetItem2(){
             return item2;
       }
       public void SetItem1(Item item){
             item1=item;
       }
       public void SetItem2(Item item){
             item2=item;
       }
       public void SetItemAimNull(){
        item1=null;
        item2=null;
       }
    }
}
