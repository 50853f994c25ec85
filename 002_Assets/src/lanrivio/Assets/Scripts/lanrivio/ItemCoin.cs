/*
 * Collectible that scores on contact. Each physics step it starts spinning once it is within 50
 * units ahead of the player, then picks how it reaches the player: items scattered by ItemExplore
 * fly straight in, active CiTie or WuDi pull in nearby items, and otherwise a narrow contact box
 * is checked. GetItem deactivates the item and applies score, counters and sound by itemType;
 * bGetItemCoin prevents a second collection in the same activation.
 */
using UnityEngine;

namespace lanrivio {
	public class ItemCoin : Item 
	{
		private bool bStartRotate = false;//开始旋转了
		private bool bGetItemCoin = false;
		/// <summary>
		/// Lerp factor for attraction: it grows by 5% of run speed each step, and Mathf.Lerp clamps
		/// it, so at run speed 0.5 the item reaches the player after 40 steps.
		/// </summary>
		private float fMoveSpeed = 0f;
		
		public override void DoOnEnable(){
			base.DoOnEnable();
			bStartRotate = false;
			bGetItemCoin = false;
			// Only BaoGuo shows its particle effect on activation.
			if(this.itemType == ItemType.BaoGuo){
				//播放出现宝果粉尘特效
				if(this.particleEffect!= null){
					this.particleEffect.gameObject.SetActive(true);
					this.particleEffect.Play();	
				}	
			}
		}
		
		public override void DoStart(){
			base.DoStart();
		}
		
		public override void DoUpdate(){
			base.DoUpdate();
			if(bGetItemCoin == true)
				return;
			//判断是否开始旋转了
			if(!bStartRotate && (this.transform.position.z - 50f) < tPlayerPosition.z){
				bStartRotate = true;
			}
			
			if(bStartRotate){
				if(bPause && !this.bHPZero){
					
				}else{
					this.transform.localEulerAngles = new Vector3(0,this.transform.localEulerAngles.y+Time.fixedDeltaTime*120,0);
				}
			}
				
			if(skillController.GetCiTieReleaseStatus() || skillController.GetWuDiReleaseStatus() || bItemExplore_CiTieEffect){
				if(bItemExplore_CiTieEffect){//随机掉落道具的效果
					//跟随玩家，直线飞行过去
					fMoveSpeed += (playerRunSpeed)*0.05f;
					this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x,tPlayerPosition.x,fMoveSpeed),
						Mathf.Lerp(this.transform.position.y,tPlayerPosition.y,fMoveSpeed),
						Mathf.Lerp(this.transform.position.z,tPlayerPosition.z,fMoveSpeed));
					// Collected within 0.35 of a point 0.2 above the player, or once it has passed
					// the player on z.
					if(	Vector3.Distance(this.transform.position,tPlayerPosition + new Vector3(0,0.2f,0)) < 0.35f
						|| (this.transform.position.z < tPlayerPosition.z)
						)
					{
						GetItem();
					}
				}
				else//自动吸附果粒
				{
					// The pull only acts within 5 units on z and 2 on y; items farther away are
					// not moved by it.
					if(Mathf.Abs(this.transform.position.z - tPlayerPosition.z) < 5.0f
						&& Mathf.Abs(this.transform.position.y - tPlayerPosition.y) < 2f
						)
					{
						fMoveSpeed += (playerRunSpeed)*0.05f;
						this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x,tPlayerPosition.x,fMoveSpeed),
							Mathf.Lerp(this.transform.position.y,tPlayerPosition.y,fMoveSpeed),
							Mathf.Lerp(this.transform.position.z,tPlayerPosition.z,fMoveSpeed));
					}
					
					if( Vector3.Distance(this.transform.position,tPlayerPosition + new Vector3(0,0.2f,0)) < 0.35f
						|| (this.transform.position.z < tPlayerPosition.z)
						)
					{
						GetItem();
					}
				}
			}else{//正常情况下
				//物品位置在玩家附近时
				if( Mathf.Abs(this.transform.position.z - tPlayerPosition.z) < 0.2f + playerRunSpeed
					&& Mathf.Abs(this.transform.position.x - tPlayerPosition.x) < 0.3f
					&& Mathf.Abs(this.transform.position.y - (tPlayerPosition.y+0.2f)) < 0.6f
					){
					GetItem();
				}
			}
			
		}
		
		/// <summary>
		/// SetDeActive runs first, yet the switch still executes, because Destroy is deferred to
		/// the end of the frame and deactivating does not stop this method. Snack types give 10
		/// points and update the level and overall counters; BaoGuo gives 100 and its own effect,
		/// with no counters.
		/// </summary>
		private void GetItem(){
			bGetItemCoin = true;
			
			//关闭物品功能
			this.SetDeActive();
			
			//特效
			EffectController.GetInstance().PlayCoinEffect();
			
			bStartRotate = false;
			
			//判断道具类型
			switch(itemType){
				case ItemType.BingQiLin:
					//添加表现值
					playerSession.AddBiaoxian(10);
					playerSession.Tiaozi = 10;
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_BingQiLin_Count(1);
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_BingQiLin_Count(1);
					playerSession.AddCollect_All_BingQiLin_Count(1);
					
					ItemCoinAudioSys.IwantAudio();
				
				break;
				case ItemType.DanGao:
					playerSession.Tiaozi = 10;
					playerSession.AddBiaoxian(10);
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_DanGao_Count(1);
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_DanGao_Count(1);
					playerSession.AddCollect_All_DanGao_Count(1);
					
					ItemCoinAudioSys.IwantAudio();
				break;
				case ItemType.JiangBing:
					playerSession.AddBiaoxian(10);
					playerSession.Tiaozi = 10;
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_JiangBing_Count(1);
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_JiangBing_Count(1);
					playerSession.AddCollect_All_JiangBing_Count(1);
					
					ItemCoinAudioSys.IwantAudio_One();
				break;
				case ItemType.TianTianQuan:
					playerSession.AddBiaoxian(10);
					playerSession.Tiaozi = 10;
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_TianTianQuan_Count(1);
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_TianTianQuan_Count(1);
					playerSession.AddCollect_All_TianTianQuan_Count(1);
					
					ItemCoinAudioSys.IwantAudio();
				break;
				case ItemType.YuBingGan:
					playerSession.AddBiaoxian(10);
					playerSession.Tiaozi = 10;
					if(inGameScript.GetLevelType() == LevelTypeEnum.FuBen) 
						playerSession.AddCollect_FuBen_YuBingGan_Count(1);
					if(inGameScript.GetLevelType() == LevelTypeEnum.Normal) 
						playerSession.AddCollect_Normal_YuBingGan_Count(1);
					playerSession.AddCollect_All_YuBingGan_Count(1);
					
					ItemCoinAudioSys.IwantAudio();
				break;
				case ItemType.BaoGuo:
					playerSession.AddBiaoxian(100);
					playerSession.Tiaozi = 100;
					//播放音效
					ItemCoinAudioSys.IwantadvancedAudio();
					EffectController.GetInstance().PlayEatBaoGuoEffect();
					break;
			}
		}
		
		public override void DoOnDisable(){
			base.DoOnDisable();
			StopCoroutine("RotateItemIEnumerator");
		}
	}
}
