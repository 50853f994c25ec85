/*
 * Door that sets up and runs the player's entry into a FuBen area. On enable it sets the map
 * controller's FuBen create distance from its own z. If inGameScript allows a FuBen here and none
 * has been created yet, it claims creation and records the FuBen position; otherwise it
 * deactivates. Each update then creates the sky when the player draws near and opens the door at 5
 * units. It triggers entry when the player is inside a box around enterDoorPoint, and tears the
 * FuBen down if the player passes without entering. After entry it switches the camera to the
 * FuBen view, and it hides the door once it is 15 units behind the player.
 */
using UnityEngine;

namespace lanrivio {
	public class ItemEnterDoor : Item {
		private bool bUpdate = false;
		private bool bEnter = false;
		private int iCreateFlag = 0;
		
		private int iFuBenTypeId = 0;
		public Transform enterDoorPoint;
		public Transform door;
		public DoorEffect doorEffect;
		
		bool bReadyEnter = false;
		public ItemEnterDoor ()
		{
		}
		
		public override void DoOnEnable() {
			base.DoOnEnable();
			iCreateFlag = 0;
			bReadyEnter = true;
			doorEffect.ViewDoor();
			// A z strictly inside (10, 60) gives 50 and inside (60, 110) gives 100; anything else,
			// including exactly 60, gives 0.
			if(transform.position.z > 10 && transform.position.z < 60) {
				mapController.SetFuBenCreateDistance(50f);
			}else if(transform.position.z > 60 && transform.position.z < 110) {
				mapController.SetFuBenCreateDistance(100f);
			}else {
				mapController.SetFuBenCreateDistance(0f);
			}
			bool allowCreateFuBen = inGameScript.GetAllowCreateFuBen(transform.position.z);
			if(!inGameScript.GetBHasCreateFuBen() && allowCreateFuBen) {
				
				inGameScript.SetBHasCreateFuBen(true);
				// The FuBen position and data are set only when the door is still ahead of the
				// player, but creation is claimed either way.
				if(transform.position.z > tPlayerPosition.z) {
					inGameScript.SetFuBenPos(new Vector3(transform.position.x - 0.35f, 
				                                     transform.position.y + 2f, 
				                                     transform.position.z));
					inGameScript.SetVectoryPos(new Vector3(0f, 0f, 0f));
					mapController.InitFuBenData();
				}
				// A flag of 1 tells DoUpdate that the sky is still to be created, which happens
				// only once.
				iCreateFlag = 1;
				bUpdate = false;
				bEnter = false;
			}else {
				SetDeActive();
			}
		}
		
		public override void DoUpdate() {
			base.DoUpdate();
			if(iCreateFlag == 1) {
				if(transform.position.z < tPlayerPosition.z + 85f) {	//当玩家距离提到85米时创建部本
					iCreateFlag = 0;
					door.gameObject.SetActive(true);
					if(mapController.GetCurrentFuBenFuBenType() == 1) {		//火山部本
						GameAssetPool.GetInstance().CreateFuBenSky(1, "Map/HuoShan/HuoShan_Sky", inGameScript.GetFuBenPos());
						iFuBenTypeId = 1;
					}
					if(mapController.GetCurrentFuBenFuBenType() == 2) {		//水晶部本
						iFuBenTypeId = 2;
						GameAssetPool.GetInstance().CreateFuBenSky(2, "Map/Shuijing/ShuiJing_Sky", inGameScript.GetFuBenPos());
					}
				}
			}
			if(!bUpdate) {
				// This runs once: with enterDoorPoint at z 100, the door opens when the player
				// passes z 95.
				if(bReadyEnter && (enterDoorPoint.position.z - 5) < tPlayerPosition.z) {
					bReadyEnter = false;
					doorEffect.OpenDoor();
					mapController.SetBReadyEnterFuBen(true);
					CameraController.GetInstance().ViewFuBenCamera(true);
				}
				// The box widens along z by playerRunSpeed on both sides; at speed 1 it spans from
				// the point minus 1.5 to the point plus 1.4.
				if(!bEnter && (enterDoorPoint.position.z - (0.5 + playerRunSpeed)) < tPlayerPosition.z && (enterDoorPoint.position.z + 0.4 + playerRunSpeed) > tPlayerPosition.z 
				   && (enterDoorPoint.position.y - 0.3) < tPlayerPosition.y && (enterDoorPoint.position.y + 2f) > tPlayerPosition.y 
				   && (enterDoorPoint.position.x - 0.7) < tPlayerPosition.x && (enterDoorPoint.position.x + 0.7) > tPlayerPosition.x) {
					bEnter = true;
					mapController.EnterFuBen();
					inGameScript.SetBEnterFuBen(true);
					CameraController.GetInstance().SetCamera_Y_ReadyEnterFuBen();
					CameraController.GetInstance().SetFuBenFog(iFuBenTypeId);
				}
				// If the player has passed the door without entering, the FuBen is destroyed, and
				// bUpdate stops these checks for good.
				if((transform.position.z + (0.1 + playerRunSpeed)) < tPlayerPosition.z && !bEnter) {
					mapController.SetBReadyEnterFuBen(false);
					mapController.DestoryFuBen();
					CameraController.GetInstance().ViewFuBenCamera(false);
					bUpdate = true;
				}
			}
			if(bEnter) {
				// This repeats every update once the player is 6 units past the door after
				// entering.
				if(transform.position.z + 6f < tPlayerPosition.z) {
					CameraController.GetInstance().SetCamera_Y_FuBen();
					CameraController.GetInstance().ViewFuBenTrue();
					CameraController.GetInstance().ViewFuBenCamera(false);
				}
			}
			if(door.transform.position.z + 15 < tPlayerPosition.z) {
				mapController.SetBReadyEnterFuBen(false);
				door.gameObject.SetActive(false);
			}
		}
		 
		public override void DoOnDisable() {
			base.DoOnDisable();
		}
	}
}
