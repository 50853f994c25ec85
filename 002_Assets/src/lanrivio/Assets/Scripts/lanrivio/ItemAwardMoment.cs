/*
 * Pickup that starts the award moment. It spins each step, and when the player reaches it, it sets
 * the award position, counts a task, and switches the player, map, fog and camera into that mode.
 * It then collects itself through GetItemDaoJu. DoOnEnable limits how often it appears, using the
 * last spawn z kept in InGameScript.
 */
using UnityEngine;

namespace lanrivio {
	class ItemAwardMoment : Item {
		
		public Transform tRotateChild;
		private bool bRotateChild = false;
		
		public override void DoOnEnable(){
			base.DoOnEnable();
			if(tRotateChild != null){
				bRotateChild = true;
			}
			
			// nRandow runs from 30 to 100, so each >= 50 check keeps 51 of 71 values, about 72%.
			// The first item needs z above 200 when none is recorded; later items must be 500 or
			// more further on. For example, with the last item at 300, an item at 700 is removed.
			int nRandow = Random.Range(30, 101);
			if (inGameScript.GetLastCreateShiTouPaiPos_Z() == 0 && (this.transform.position.z > 200.0f))
			{
				if(nRandow >= 50){
					inGameScript.SetLastCreateShiTouPaiPos_Z(this.transform.position.z);
				}else{
					this.SetDeActive();
				}
			}
			else 
			{
		        // 如果两个石头牌相距离500米，则可以生成，否则不生成
				if( (this.transform.position.z - inGameScript.GetLastCreateShiTouPaiPos_Z()) >= 500.0f)
				{
					if(nRandow >= 50){
						inGameScript.SetLastCreateShiTouPaiPos_Z(this.transform.position.z);
					}else{
						this.SetDeActive();
					}
				}else{
					this.SetDeActive();
				}
			}
		}
		
		public override void DoUpdate(){
			base.DoUpdate();
			
			if(bPause && !this.bHPZero){
				
			}else{
				//rotate
				if(bRotateChild){
					this.tRotateChild.localEulerAngles = new Vector3(0,tRotateChild.localEulerAngles.y + Time.fixedDeltaTime*120,0);
				}else{
					this.transform.localEulerAngles = new Vector3(0,this.transform.localEulerAngles.y+Time.fixedDeltaTime*120,0);
				}
			}
			
			//物品位置在玩家附近时
			if(Mathf.Abs(this.transform.position.z - tPlayerPosition.z) < 0.2f + playerRunSpeed
				&& Mathf.Abs(this.transform.position.x - tPlayerPosition.x) < 0.36f && Mathf.Abs(this.transform.position.y - (tPlayerPosition.y+0.2f)) < 0.6f
				)
			{
				inGameScript.SetAwardMomentPos(new Vector3(this.transform.position.x,this.transform.position.y+0.5f,0));
				playerSession.AddTaskCount(TaskType.TASK_EnterSpaceTimes, 1);
				playerController.AwardMomentStart();//更新时空属性
				mapController.CreateAwardMomentMapTile();
				if(VolumetricCloudsParticleController.GetInstance() != null)
					VolumetricCloudsParticleController.GetInstance().SetFogActive(false);
				CameraController.GetInstance().SetAwardMomentFarClipPlane();//调整相机视野
				//销毁石头牌
				GetItemDaoJu();
			}
		}
		
		public override void DoOnDisable(){
			base.DoOnDisable();
		}
	}
}
