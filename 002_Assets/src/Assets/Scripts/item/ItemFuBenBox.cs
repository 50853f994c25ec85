/*
 * Runs a spinning reward box on the track. DoStart hides all four box models, records the starting
 * z, and lets CreateBox pick one type and show its model. Each DoUpdate turns the box. When the
 * player reaches it, GetBox grants the reward for the stored boxType, hides that model and plays
 * the burst effect. Once the box is collected and the player is 30 units past the recorded start,
 * the item deactivates itself.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemFuBenBox : Item
    {
		public Transform deFen;
		public Transform diJiBox;
		public Transform zhongJiBox;
		public Transform gaoJiBox;
		public Transform victoryShadow;
		
		public ParticleSystem baoxiangEffect;//宝箱出现的特效
		
		private int difficult = 0;//0为简洁模式，1位专家模式
		private bool bGetBaoXiang = false;
		private BoxTypeEnum boxType = BoxTypeEnum.None;
		private float current_z = 0f;
		private int[] baoXiangArray = { 
            1,1,1, 
            2,2,
            3,3,3,
            4,4
        };
		
		
		public override void DoOnEnable()
		{
			base.DoOnEnable();
		}
		
		public override void DoStart()
		{
			base.DoStart();
			deFen.gameObject.SetActive(false);
			diJiBox.gameObject.SetActive(false);
			zhongJiBox.gameObject.SetActive(false);
			gaoJiBox.gameObject.SetActive(false);
			
			boxType = BoxTypeEnum.None;
			// The cleanup check in DoUpdate measures its 30-unit distance from this starting z.
			current_z = transform.position.z;
			CreateBox();
		}
		
		
		public override void DoUpdate()
		{
			base.DoUpdate();
			// The box spins unless the game is paused with HP above zero, so a pause caused by HP
			// reaching zero still spins it. At a fixedDeltaTime of 0.02 it turns 2.4 degrees per
			// update.
			if (!(bPause && !bHPZero))
            	transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y + Time.fixedDeltaTime * 120, 0);//使宝箱转起来
			
			// The z window widens with playerRunSpeed so a faster player still lands inside it: at
			// a speed of 0.3 it is 0.5 units. bGetBaoXiang makes the reward fire only once.
			if (Mathf.Abs(transform.position.z - tPlayerPosition.z) < (0.2f + playerRunSpeed)
				&& Mathf.Abs(transform.position.x - tPlayerPosition.x) < 1f
				&& Mathf.Abs(transform.position.y - (tPlayerPosition.y + 0.2f)) < 3f && !bGetBaoXiang) {
				bGetBaoXiang = true;
				GetBox ();
                playerSession.PlayExpression(1);
			}

			if (bGetBaoXiang && current_z + 30f < tPlayerPosition.z) {	
				SetDeActive();
			}
		}

		void PlayBaoXiangEffect() {
			baoxiangEffect.gameObject.SetActive (true);
			baoxiangEffect.Play ();
		}
		
		void GetBox()
		{	
			// During the guide, CreateBox always made a GaoJiBox. Collecting it ends the guide
			// both on the map and in the player session.
			if (mapController.GetBSceneGuide ()) {//拿到宝箱的情况下有引导
				mapController.SceneGuideEnd ();//如果解锁宝箱则结束引导
				playerSession.DoSceneGuideEnd();//引导结束
			}

			victoryShadow.gameObject.SetActive (false);
			
			// A boxType of None, left when CreateBox drew an id outside 1 to 4, grants nothing
			// here.
			switch (boxType) {
                case BoxTypeEnum.DeFen:
                {   
                    AudioController.Instance.PlayEffect(new int[]{13000032});
                    
                    // The score box adds a flat 1000 and shows the same value as Tiaozi. Unlike
                    // the three chest cases below, it does not set IsGetAbox.
                    playerSession.AddBiaoxian(1000);
                    playerSession.Tiaozi = (int)1000;
                    deFen.gameObject.SetActive (false);
                    PlayBaoXiangEffect();
                    break;
                }

                case BoxTypeEnum.DiJiBox:
                {
                    AudioController.Instance.PlayEffect(new int[]{13000033});
                    
                    playerSession.AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.DiJiBox);
                    diJiBox.gameObject.SetActive (false);
                    playerSession.IsGetAbox = true;
                    PlayBaoXiangEffect();
                    break;
				}

                case BoxTypeEnum.ZhongJiBox:
                {
                    AudioController.Instance.PlayEffect(new int[]{13000033});
                    
                    playerSession.AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.ZhongJiBox);
                    zhongJiBox.gameObject.SetActive (false);
                    playerSession.IsGetAbox = true;
                    PlayBaoXiangEffect();
                    break;
				}

                case BoxTypeEnum.GaoJiBox:
                {
                    AudioController.Instance.PlayEffect(new int[]{13000033});
                    
                    playerSession.AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.GaoJiBox);
                    gaoJiBox.gameObject.SetActive (false);
					playerSession.IsGetAbox = true;
                    PlayBaoXiangEffect();
                    break;
                }
			}
		}
		
		
		void MoveBox() {//宝箱
			base.gameObject.AddComponent<FuBenBaoXiangEffect>();
		}

		public override void DoOnDisable()
		{
			base.DoOnDisable();
		}
		
		void CreateBox()
		{
			if (mapController.GetBSceneGuide ()) {//如果是宝箱引导那么宝箱出金币
				gaoJiBox.gameObject.SetActive (true);
				boxType = BoxTypeEnum.GaoJiBox;
				return;
			}
			
            int baoxiangId = 0;
			// Draws up to four ids. A pass stops early only when its first draw is 1; otherwise a
			// second draw overwrites it and the next pass draws again. So id 1 gets extra chances,
			// and otherwise the kept value is the fourth draw.
			for (int cout = 0; cout < 2; cout++) {
				baoxiangId = inGameScript.GetFuBenBaoXiangNum ();
				if (baoxiangId != 1) {
					baoxiangId = inGameScript.GetFuBenBaoXiangNum ();
				} else {
					break;
				}
			}
			switch (baoxiangId)
			{
			  case 1:
				  {
					  deFen.gameObject.SetActive(true);
					  boxType = BoxTypeEnum.DeFen;
					  break;
				  }
			  case 2:
				  {
					  diJiBox.gameObject.SetActive(true);
					  boxType = BoxTypeEnum.DiJiBox;
					  break;
				  }
			  case 3:
				  {
					  zhongJiBox.gameObject.SetActive(true);
					  boxType = BoxTypeEnum.ZhongJiBox;
					  break;
				  }
			  case 4:
				  {
					  gaoJiBox.gameObject.SetActive(true);
					  boxType = BoxTypeEnum.GaoJiBox;
					  break;
				  }
			
			}		
		}
    }
}
