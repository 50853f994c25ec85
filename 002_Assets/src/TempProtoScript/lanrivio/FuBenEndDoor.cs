/*
 * Runs the end of a FuBen run from the player's z position relative to the door, checked every
 * frame. Once the door is less than 100 units ahead of the player it is shown, and thresholds past
 * the door then fire: 30 evaluates and records the pass, 40 shifts the scene back and does the
 * victory work, 42 opens the door, 50 restores the normal level state, and 55 hides the FuBen.
 * Flags make the 30, 40 and 42 steps one-shot, and OnEnable clears them so a re-enabled door can
 * run again. If the player jumps past several thresholds in one frame, they fire in code order,
 * not distance order.
 */
using UnityEngine;

namespace lanrivio
{
	public class FuBenEndDoor : MonoBehaviour {
		private bool bFinishCondition = false;
		private bool bFinishCreateVictory = false;
		private bool bOpen = false;
		private bool bViewDoor = false;
		private bool bResetPosition = false;
		private Vector3 tPlayerPosition = new Vector3();
        public DoorEffect2 doorEffect2;
        private PlayerController playerController = null;
        private CameraController cameraController = null;
        private InGameScript inGameScript = null;
        private PlayerSession playerSession = null;
        private GameAssetPool gameAssetPool = null;

		/// <summary>
		/// Clearing here lets a door that is disabled and enabled again repeat the whole sequence.
		/// </summary>
		void OnEnable()
		{
			bFinishCondition = false;
			bFinishCreateVictory = false;
			bOpen = false;
			bViewDoor = false;
			bResetPosition = false;
		}

        void Start()
        {
            playerController = PlayerController.GetInstance();
            cameraController = CameraController.GetInstance();
            inGameScript = InGameScript.GetInstance();
            playerSession = PlayerSession.GetInstance();
            gameAssetPool = GameAssetPool.GetInstance();
        }
		// Update is called once per frame
		void Update () {
			tPlayerPosition = PlayerController.GetInstance ().GetPlayerPositon ();
            // For example, door z 500 and player z 420 gives a gap of 80, which is under 100, so
            // the door is shown; a door behind the player never triggers.
            if(!bViewDoor && transform.position.z - tPlayerPosition.z < 100.0f
            && transform.position.z > tPlayerPosition.z) {
                bViewDoor = true;
                doorEffect2.ViewDoor();
            } 

			if (bViewDoor) {
                //视角变化
                if (transform.position.z + 50.0f < tPlayerPosition.z)
                {
                    cameraController.SetCamera_Y_Normal();
                    inGameScript.SetBInFuBen(false);
                    playerSession.SetEnterFuBen(false);
                    inGameScript.SetBHasCreateFuBen(false);
                    inGameScript.SetLevelType(LevelTypeEnum.Normal);
                    inGameScript.SetLastCreateFuBenPos_Z(transform.position.z + 50.0f);
                    inGameScript.SetLastFuBenEndPosition_Z(transform.position.z + 50.0f);
                    MaterialController.GetInstance().NormalLangMaterial();
                }

                //还原位置
                if (!bResetPosition
                && transform.position.z + 40.0f < tPlayerPosition.z)
                {
                    bResetPosition = true;
                    if (!MapController.GetInstance().GetBSceneGuide())
                    {
                        //天空
                        gameAssetPool.GetFuBenSky().transform.position = new Vector3(0.0f, gameAssetPool.GetFuBenSky().transform.position.y - inGameScript.GetFuBenPos().y, gameAssetPool.GetFuBenSky().transform.position.z);
                        //地图
                        MapController.GetInstance().GetCurrentMapTile().transform.position = new Vector3(0.0f, MapController.GetInstance().GetCurrentMapTile().transform.position.y - inGameScript.GetFuBenPos().y, MapController.GetInstance().GetCurrentMapTile().transform.position.z);
                        //动碰
                        SummonController.GetInstance().ResetFuBenSummonPos_X();
                        //角色跑道碰撞盒
                        playerController.ResetFuBenLanePosition(inGameScript.GetFuBenPos());
                        //角色
                        playerController.transform.position = new Vector3(0.0f, playerController.transform.position.y - inGameScript.GetFuBenPos().y, playerController.transform.position.z);
                        // Receives the same y offset the player was just moved down by.
                        playerController.ResSetPreContactPointY(inGameScript.GetFuBenPos().y);
                        //摄影机
                        cameraController.ResetFuBenCameraPos();
                    }
                }
                // At 42 units past the door, just after the 40 unit position reset.
                if(!bOpen && transform.position.z + 42.0f < tPlayerPosition.z) {
                    bOpen = true;
                    doorEffect2.OpenDoor();
                }

                // Also unguarded, so once the player is beyond 55 these run every frame.
                if (transform.position.z + 50.0f + 5.0f < tPlayerPosition.z)
                {
                    cameraController.ViewFuBenFalse();
                    gameAssetPool.SetFuBenActiveFalse();
                }

                //完成
                if (!bFinishCondition
                && transform.position.z + 30.0f < tPlayerPosition.z)
                {
                    bFinishCondition = true;
                    playerSession.CalculateFuBenCondition();
                    playerSession.PassThroughFuBen();
                }

                //胜利
                if (!bFinishCreateVictory 
                && transform.position.z + 40.0f < tPlayerPosition.z) 
                {
                    bFinishCreateVictory = true;
                    cameraController.SetFogView(false);
                    inGameScript.SetFinishFuBenCondition(false);
                    playerSession.AddTaskCount(TaskType.TASK_FuBenSuccessedTimes, 1);
                    cameraController.ChangeSkyBoxMaterial();
                }
			}
		}

		void OnDisable(){
			
			CancelInvoke ("Update");

		}
	}

}
