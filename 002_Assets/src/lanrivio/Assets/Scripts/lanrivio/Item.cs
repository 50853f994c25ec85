/*
 * Base behaviour for track objects, both pickups and obstacles, that the player runs past. UseItem
 * starts an object: it shows the effect, schedules the shadow, runs the DoOnEnable and DoStart
 * hooks, then sets bUseNow. Once bUseNow is set, FixedUpdate copies the player position, speed,
 * pause and HP state into fields each physics step before calling the subclass DoUpdate.
 * Subclasses detect contact in DoUpdate and call GetItemDaoJu or CollisionItemObtruct, which
 * update skills and session counters and end with SetDeActive. Grouped items are reused by
 * deactivating them and restoring their saved local position; all other items are destroyed.
 */
using UnityEngine;

namespace lanrivio {
	public class Item : MonoBehaviour {
		
		/// <summary>
		/// Flight path for items scattered by CollisionByAttack; itemY gives the curve for each
		/// value.
		/// </summary>
		public enum ItemExploreLineEnum
		{
			Line,
			Right1,
			Left1,
			Right2,
			Left2,
		}
		
		/// <summary>
		/// Singleton references fetched in Awake and used by every subclass.
		/// </summary>
		[HideInInspector]
		public InGameScript inGameScript;
		[HideInInspector]
		public PlayerController playerController;
		[HideInInspector]
		public PlayerSession playerSession;
		[HideInInspector]
		public SkillController skillController;
		[HideInInspector]
		public SummonController summonController;
		[HideInInspector]
		public MapController mapController;
		
		public int itemId;//初始id
		public bool bRepeat = true;//是否重复使用
		/// <summary>
		/// Links an item to the map tile whose randomMapTileId matches; CollisionByAttack gives its
		/// special drops this value plus 10000.
		/// </summary>
		public int mapTileRandomId;//地图随机块生成的所有可能随机id
		public ItemType itemType;//道具类型
		/// <summary>
		/// These four fields are refreshed at the start of each FixedUpdate while bUseNow is true,
		/// so DoUpdate overrides read values from the current step.
		/// </summary>
		[HideInInspector]
		public Vector3 tPlayerPosition;//玩家的位置
		[HideInInspector]
		public float playerRunSpeed;//玩家的速度
		[HideInInspector]
		public bool bPause = false;//暂停
		[HideInInspector]
		public bool bHPZero = false;//死亡
		public ParticleSystem particleEffect;//特效
		public Transform shadow;//影子
		public int jumpJinBiViewCount = 0;//展示道具的数量要求
		/// <summary>
		/// Grouped items start themselves from OnEnable and are recycled by SetDeActive instead of
		/// being destroyed.
		/// </summary>
		public bool bInGroup = false;//是否在组内
		/// <summary>
		/// When set, SetDeActive destroys the object even if it is grouped.
		/// </summary>
		[HideInInspector]
		public bool bFuBenMask = false;//判断是否是副本里面在遮罩里的障碍
		/// <summary>
		/// Gate for FixedUpdate: UseItem sets it last, and SetDeActive clears it for grouped items.
		/// </summary>
		private bool bUseNow = false;//现在时管用吗
		[HideInInspector]
		public bool bItemExplore_CiTieEffect = false;//探索道具effect
		private bool bGetItem = false;//是否拿到了道具
		[HideInInspector]
		public Transform mapParent;//道具是否属于Map的子物体
		/// <summary>
		/// Makes CollisionByAttack drop loot once per activation; DoOnEnable clears it.
		/// </summary>
		private bool bDiaoLuo = false;//是否掉落了
		private RaycastHit hitInfo;//射线检测结果
		/// <summary>
		/// Local position captured in Awake for grouped items and restored on each reuse.
		/// </summary>
		private Vector3 keepPosition;//保存位置信息
		
		/// <summary>
		/// Set on items scattered by CollisionByAttack; ItemExplore then runs each step until the
		/// arc ends.
		/// </summary>
		private bool bItemExplore = false;//是否设置了随机掉落道具
		private ItemExploreLineEnum itemExploreType = ItemExploreLineEnum.Line;//道具掉落的路径类型
		/// <summary>
		/// Progress along the arc: it grows by 3 per second, and the arc ends once it passes 0.9.
		/// </summary>
		private float fItemExploreSpeed = 0f;
		
		private float fItemExplore_X = 0f;
		private float fItemExplore_Y = 0f;
		/// <summary>
		/// World position at spawn; arc offsets are added to this point, not to the current
		/// position.
		/// </summary>
		private Vector3 vecBeforeExploreItemPos;
		
		//开始随机位置
		private bool bRandomItemMoveFlag = false;
		/// <summary>
		/// Target for RandomItemMovePostion, set through SetEndPos before the flag is raised.
		/// </summary>
		private Vector3 endPos;
		/// <summary>
		/// Last positive player speed, used as the Lerp factor.
		/// </summary>
		private float speed;
		
		public int GetItemId(){
			return itemId;
		}

		/// <summary>
		/// Turning off also hides the particle effect; turning on does not show it, because UseItem
		/// handles that.
		/// </summary>
		public void SetBUseNow(bool b){
			bUseNow = b;
			if(!bUseNow && particleEffect != null) particleEffect.gameObject.SetActive(false);
		}
		
		public bool GetBUseNow(){
			return bUseNow;	
		}
		
		/// <summary>
		/// Order matters: the hooks reset state before bUseNow is set, so FixedUpdate never runs
		/// DoUpdate on stale flags. The effect is shown only when InGameScript has not stopped
		/// effects.
		/// </summary>
		public void UseItem(){
			this.gameObject.SetActive(true);
			
			if (particleEffect != null) {
				if(!inGameScript.BStopEffect){
					particleEffect.gameObject.SetActive(true);
					particleEffect.Play();
				}else{
					particleEffect.gameObject.SetActive(false);
				}
			}
			
			if(shadow != null)
				this.Invoke("InvokeViewShadow",0.5f);//阴影贴图
			DoOnEnable();
			DoStart();
			SetBUseNow(true);
		}
		
		/// <summary>
		/// Casts 2 units down from 0.2 above the item, hitting layer 9 only; on a hit the shadow
		/// sits 0.02 above the hit point, otherwise it is hidden.
		/// </summary>
		private void InvokeViewShadow(){
			if(Physics.Raycast(this.transform.position + new Vector3(0,0.2f,0),Vector3.down,out hitInfo,2.0f,1 << 9)
				)
			{
				shadow.position = new Vector3(shadow.position.x,hitInfo.point.y + 0.02f,shadow.position.z);
				shadow.gameObject.SetActive(true);
			}else{
				shadow.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Only grouped items start themselves; other items need an explicit UseItem, as
		/// CollisionByAttack does after taking one from the pool.
		/// </summary>
		void OnEnable(){
			//如果是组内的物品，则显示
			if(bInGroup){
				UseItem();
			}
		}
	
		/// <summary>
		/// keepPosition is stored here, before any movement, so every reuse returns a grouped item
		/// to its placed spot.
		/// </summary>
		void Awake () {
			inGameScript = InGameScript.GetInstance();
			playerController = PlayerController.GetInstance();
			playerSession = PlayerSession.GetInstance();
			skillController = SkillController.GetInstance();
			summonController = SummonController.GetInstance();
			mapController = MapController.GetInstance();
			if(bInGroup){
				keepPosition = this.transform.localPosition;
			}
		}
		
		/// <summary>
		/// Hook run by UseItem after DoOnEnable; empty here.
		/// </summary>
		public virtual void DoStart(){
			
		}
		
		/// <summary>
		/// Resets the per-activation guards; overrides must call base, or the pickup and drop
		/// guards stay set.
		/// </summary>
		public virtual void DoOnEnable(){
			bGetItem = false;//OnEnable设置为false，奇怪就是OnDisable无法做到，所以啊，如果不走OnDisable，但是走了OnEnable怎么破
			bDiaoLuo = false;
			//如果组内的就重置位置信息
			if(bInGroup){
				this.transform.localPosition = keepPosition;
			}
		}
		
		void FixedUpdate () {
			if(bUseNow){
				//通知物品，玩家现在的位置信息
				tPlayerPosition = playerController.GetPlayerPositon();
				playerRunSpeed = playerController.GetRealSpeed();
				bPause = inGameScript.IsGamePaused();
				bHPZero = inGameScript.IsPlayerHPZero();
				
				// Despawns once the item is more than 50 units behind the player on z; for
				// example, item z 100 and player z 151 triggers SetDeActive.
				if(this.transform.position.z + 50f < tPlayerPosition.z){
					SetDeActive ();
				}
				
				//call物品类的Update方式,执行各个物品自己的Update
				DoUpdate();
					
				// Movement animations run after DoUpdate, so subclass contact checks see the
				// position from the previous step.
				if(bRandomItemMoveFlag){
					RandomItemMovePostion();
				}
				
				if(bItemExplore){
					ItemExplore();
				}
				
			}
		}
		
		public virtual void DoUpdate(){
			
		}
		
		/// <summary>
		/// Destroy takes effect after the current frame's update, so code after a call to this
		/// method still runs.
		/// </summary>
		public void SetDeActive(){
			if(bFuBenMask == true){
				Destroy(this.gameObject);
				return;
			}
			//设置特效
			if (particleEffect != null) particleEffect.gameObject.SetActive(false);
			if(bInGroup){
				SetBUseNow(false);
				this.gameObject.SetActive(false);
				this.transform.localPosition = keepPosition;
			}else{
				Destroy(this.gameObject);
				return;
			}
		}
		
		/// <summary>
		/// Sounds are skipped in auto-run. The skill and task counter follow itemType; types not
		/// listed only get the eat effect. The method always ends with SetDeActive.
		/// </summary>
		public void GetItemDaoJu(){
			if(bGetItem == false) bGetItem = true;
			EffectController.GetInstance().PlayEatDaoJuEffect();
			switch(itemType){
				case ItemType.DaoJu_ChuiZi:
					skillController.ReleaseWuDi();
					playerSession.AddTaskCount(TaskType.TASK_WuDiTimes,1);
					break;
				case ItemType.DaoJu_CiTie:
					skillController.ReleaseCiTie();
					playerSession.AddTaskCount(TaskType.TASK_CiTieTimes,1);
					break;
				case ItemType.DaoJu_HuDun:
					if(!inGameScript.bAutoRun)	AudioController.Instance.PlayEffect(new int[]{13000032});
					skillController.ReleaseHuDun();
					playerSession.AddTaskCount(TaskType.TASK_HuDunTimes,1);
					break;
				case ItemType.DaoJu_ShanDian:
					if(!inGameScript.bAutoRun)	AudioController.Instance.PlayEffect(new int[]{13000032});
					skillController.ReleaseMeiWeiJiangLin();
					playerSession.AddTaskCount(TaskType.TASK_ShanDianTimes,1);
					break;
				case ItemType.DaoJu_ZhaDan:
					skillController.InitExplosion(true);
					if(!inGameScript.bAutoRun)	AudioController.Instance.PlayEffect(new int[]{13000105});
					playerSession.PlayExpression(1);
					break;
				case ItemType.DaoJu_ShiTouPai:
					if(!inGameScript.bAutoRun)	AudioController.Instance.PlayEffect(new int[]{13000032});
					playerSession.AddCollect_All_ShiTouPai_Count(1);
					break;
				case ItemType.DaoJu_MuTouPai:
					if(!inGameScript.bAutoRun)	AudioController.Instance.PlayEffect(new int[]{13000032});
					playerSession.AddCollect_All_MuTouPai_Count(1);
					playerSession.AddTaskCount(TaskType.TASK_YangPaiCount,1);
					break;
			}
			SetDeActive();
		}
		
		/// <summary>
		/// Collision_X sets the drop's x; y and z come from this obstacle.
		/// </summary>
		public void CollisionByAttack(float Collision_X){
			if(bDiaoLuo) return;
			bDiaoLuo = true;
			
			// Only the five listed obstacle types can yield a special drop; a result of 0 or less,
			// or any other type, scatters normal items instead.
			int iDropItemId = 0;
			switch(itemType){
				case ItemType.Obs_ChuiZiLang:
					iDropItemId = RandomItemId.GetInstance().GetChuiZiLangRandomId();
					break;
				case ItemType.Obs_FeiLang:
					iDropItemId = RandomItemId.GetInstance().GetFeiLangRandomId();
					break;
				case ItemType.Obs_JiTuiLang:
					iDropItemId = RandomItemId.GetInstance().GetJiTuiLangRandomId();
					break;
				case ItemType.Obs_MianBaoLang:
					iDropItemId = RandomItemId.GetInstance().GetMianBaoLangRandomId();
					break;
				case ItemType.Obs_YuPaiLang:
					iDropItemId = RandomItemId.GetInstance().GetYuPaiLangRandomId();
					break;
			}
			if(iDropItemId > 0){
				//发出掉落音效
				AudioController.Instance.PlayEffect(new int[]{13000118});
				
				Item mItem = GameAssetPool.GetInstance().CreateItemById(iDropItemId);
				mItem.transform.position = new Vector3(Collision_X,this.transform.position.y,this.transform.position.z);
				// The drop gets a tile id offset by 10000, but it is added to the item list of
				// each tile that matches this obstacle's own id.
				mItem.mapTileRandomId = 10000 + this.mapTileRandomId;
				mItem.UseItem();
				
				//添加item到所属地图块
				for(int i = 0; i < mapController.mapTileArray.Length; ++i)
				{
					if(mapController.mapTileArray[i].randomMapTileId == this.mapTileRandomId){
						mapController.mapTileArray[i].itemList.Add(mItem);
					}
				}
				
				//寻找这个道具应该在地图的哪个Y坐标上
				if(Physics.Raycast(new Vector3(Collision_X,this.transform.position.y,this.transform.position.z) + new Vector3(0,1.5f,5f),
					Vector3.down,out hitInfo,1.6f,1 << 9)
					)
				{
					mItem.SetEndPos(hitInfo.point);
				}else{
					mItem.SetEndPos(new Vector3(Collision_X,this.transform.position.y,this.transform.position.z));
				}
				mItem.SetBRandomItemMoveFlagTrue();
			}else{
				// The integer Random.Range excludes its maximum, so 2 to 5 items drop.
				int randIntNum = Random.Range(2,6);
				for(int i = 0; i < randIntNum; ++i){
					iDropItemId = RandomItemId.GetInstance().GetNormalRandomId();
					Item mItem = GameAssetPool.GetInstance().CreateItemById(iDropItemId);
					mItem.transform.position = new Vector3(Collision_X,this.transform.position.y,this.transform.position.z);
					mItem.UseItem();
					mItem.bItemExplore = true;
					mItem.vecBeforeExploreItemPos = mItem.transform.position;
					// Paths spread the items symmetrically: for example, 3 drops get Left1, Line
					// and Right1, 4 drops use Left1/Right1 plus the wider Left2/Right2 pair, and 5
					// drops add Line to those four.
					if(randIntNum == 2){
						if(i == 0) mItem.itemExploreType = Item.ItemExploreLineEnum.Left1;
						if(i == 1) mItem.itemExploreType = Item.ItemExploreLineEnum.Right1;
					}
					if(randIntNum == 3){
						if(i == 0) mItem.itemExploreType = Item.ItemExploreLineEnum.Left1;
						if(i == 1) mItem.itemExploreType = Item.ItemExploreLineEnum.Line;
						if(i == 2) mItem.itemExploreType = Item.ItemExploreLineEnum.Right1;
					}
					if(randIntNum == 4){
						if(i == 0) mItem.itemExploreType = Item.ItemExploreLineEnum.Left1;
						if(i == 1) mItem.itemExploreType = Item.ItemExploreLineEnum.Right1;
						if(i == 2) mItem.itemExploreType = Item.ItemExploreLineEnum.Left2;
						if(i == 3) mItem.itemExploreType = Item.ItemExploreLineEnum.Right2;
					}
					if(randIntNum == 5){
						if(i == 0) mItem.itemExploreType = Item.ItemExploreLineEnum.Left1;
						if(i == 1) mItem.itemExploreType = Item.ItemExploreLineEnum.Right1;
						if(i == 2) mItem.itemExploreType = Item.ItemExploreLineEnum.Left2;
						if(i == 3) mItem.itemExploreType = Item.ItemExploreLineEnum.Right2;
						if(i == 4) mItem.itemExploreType = Item.ItemExploreLineEnum.Line;
					}
				}
			}
		}
		
		/// <summary>
		/// Inside FixedUpdate, Time.deltaTime equals the fixed step, so at 0.02 s progress rises
		/// 0.06 per step and the arc ends after about 16 steps; bItemExplore_CiTieEffect then lets
		/// ItemCoin pull the item to the player.
		/// </summary>
		private void ItemExplore(){
			fItemExploreSpeed += Time.deltaTime*3.0f;
			itemY(itemExploreType, fItemExploreSpeed);
			this.transform.position = vecBeforeExploreItemPos + new Vector3(fItemExplore_X,fItemExplore_Y,0);
			if(fItemExploreSpeed > 0.9f){
				bItemExplore = false;
				bItemExplore_CiTieEffect = true;
			}
		}
		
		/// <summary>
		/// Line rises straight up from 0.5. The four side paths share one parabola that peaks about
		/// 0.76 above its start near x 0.49 and then falls; Right1/Left1 start at 0.15 and drift
		/// 0.7 sideways per unit, while Right2/Left2 start at 0.6 and drift 0.5.
		/// </summary>
		private void itemY(Item.ItemExploreLineEnum type,float x){
			switch(type){
				case Item.ItemExploreLineEnum.Line:
					fItemExplore_Y = x + 0.5f;
					fItemExplore_X = 0;
					break;
				case Item.ItemExploreLineEnum.Right1:
					fItemExplore_Y = -3.2338f*x*x  + 3.1402f*x  +  0.15f;
					fItemExplore_X = x*0.7f;
					break;
				case Item.ItemExploreLineEnum.Left1:
					fItemExplore_Y = -3.2338f*x*x  + 3.1402f*x  +  0.15f;
					fItemExplore_X = -x*0.7f;
					break;
				case Item.ItemExploreLineEnum.Right2:
					fItemExplore_Y = -3.2338f*x*x  + 3.1402f*x  +  0.6f;
					fItemExplore_X = x*0.5f;
					break;
				case Item.ItemExploreLineEnum.Left2:
					fItemExplore_Y = -3.2338f*x*x  + 3.1402f*x  +  0.6f;
					fItemExplore_X = -x*0.5f;
					break;
			}		
		}
		
		public void SetBRandomItemMoveFlagTrue(){
			bRandomItemMoveFlag = true;
		}
		
		public void SetEndPos(Vector3 pos){
			this.endPos = pos;
		}
		
		/// <summary>
		/// Vector3.Lerp clamps its factor, so once speed reaches 1 the item snaps to endPos, and
		/// while speed is 0 it does not move. Movement stops once z is within 0.2 of endPos or past
		/// it.
		/// </summary>
		private void RandomItemMovePostion(){
			if(playerRunSpeed > 0){
				speed = playerRunSpeed;
			}
			this.transform.position = Vector3.Lerp(this.transform.position,endPos,1*speed);
			if(this.transform.position.z + 0.2f > endPos.z){
				//设置到位置后，暂时关闭活动功能
				bRandomItemMoveFlag = false;
			}
		}
		
		//碰撞item障碍物
		public void CollisionItemObtruct(){
			if(bGetItem == false) bGetItem = true;
			// Obs_ChuiZiLang scores 1000 and the other listed obstacles 100, set into Tiaozi and
			// added through AddBiaoxian; FuBen and Normal levels each bump their own counter plus
			// the overall one.
			switch(itemType){
				case ItemType.Obs_ChuiZiLang:
					playerSession.Tiaozi = 1000;
					playerSession.AddBiaoxian(1000);
					//判断玩家是否无敌
					if( (skillController.GetWuDiReleaseStatus() || skillController.GetHuDunReleaseStatus())
						|| skillController.ReleaseExplosion()
						)
					{
						playerSession.BigLangDown = true;
					}
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_ChuiZiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_ChuiZiLang_Count( 1 );
					playerSession.AddCollect_All_ChuiZiLang_Count( 1 );
					break;
				case ItemType.Obs_FeiLang:
					playerSession.Tiaozi = 100;
					playerSession.AddBiaoxian(100);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_FeiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_FeiLang_Count( 1 );
					playerSession.AddCollect_All_FeiLang_Count( 1 );
					break;
				case ItemType.Obs_HongTaiLang:
					playerSession.AddBiaoxian(100);
					playerSession.Tiaozi = 100;
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_HongTaiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_HongTaiLang_Count( 1 );
					playerSession.AddCollect_All_HongTaiLang_Count( 1 );
					break;
				case ItemType.Obs_HuiTaiLang:
					playerSession.Tiaozi = 100;
					playerSession.AddBiaoxian(100);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_HuiTaiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_HuiTaiLang_Count( 1 );
					playerSession.AddCollect_All_HuiTaiLang_Count( 1 );
					break;
				case ItemType.Obs_JiTuiLang:
					playerSession.Tiaozi = 100;
					playerSession.AddBiaoxian(100);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_JiTuiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_JiTuiLang_Count( 1 );
					playerSession.AddCollect_All_JiTuiLang_Count( 1 );
					break;
				case ItemType.Obs_MianBaoLang:
					playerSession.Tiaozi = 100;
					playerSession.AddBiaoxian(100);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_MianBaoLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_MianBaoLang_Count( 1 );
					playerSession.AddCollect_All_MianBaoLang_Count( 1 );
					break;
				case ItemType.Obs_YuPaiLang:
					playerSession.Tiaozi = 100;
					playerSession.AddBiaoxian(100);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_YuPaiLang_Count( 1 );
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_YuPaiLang_Count( 1 );
					playerSession.AddCollect_All_YuPaiLang_Count( 1 );
					break;
			}
			// Types not listed are still deactivated.
			SetDeActive();
		}
		
		/// <summary>
		/// Empty hook overridden by subclasses.
		/// </summary>
		public virtual void DoOnDisable(){
			
		}
	}
}
