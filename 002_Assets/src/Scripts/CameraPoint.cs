/*
 * Trigger marker that fires once when the player passes it in z, then sets camera and player modes
 * according to pointType. InitData arms it. bSetCameraFinish starts true, so the marker does
 * nothing until InitData is called, and it disarms itself as soon as it fires. bStart chooses
 * whether a water slope mode is entered or left.
 */
using UnityEngine;

namespace lanrivio
{
    public class CameraPoint : MonoBehaviour
    {
        /// <summary>
        /// Selects which branch LateUpdate runs; the default Null matches no case, so the marker
        /// only disarms itself.
        /// </summary>
        public CameraPointType pointType = CameraPointType.Null;

        //是否开启
        public bool bStart = false;

        /// <summary>
        /// Cached in OnEnable, so the PlayerController singleton must exist before this object is
        /// enabled.
        /// </summary>
        private PlayerController playerController;

        /// <summary>
        /// True means disarmed.
        /// </summary>
        private bool bSetCameraFinish = true;

        private void OnEnable()
        {
            playerController = PlayerController.GetInstance();
        }

        public void InitData()
        {
            this.bSetCameraFinish = false;
        }

        /// <summary>
        /// Runs in LateUpdate so the comparison uses the player position after this frame's
        /// movement. The test is strict: the marker fires on the first frame the player's z is
        /// greater than its own.
        /// </summary>
        private void LateUpdate()
        {
            if (bSetCameraFinish == false)
            {
                if (this.transform.position.z < playerController.GetPlayerPositon().z)
                {
                    // Disarms before dispatching, so each InitData call yields one firing.
                    bSetCameraFinish = true;

                    switch (this.pointType)
                    {
                        case CameraPointType.Water_ShangPo:
                            CameraController.GetInstance().SetBWater_ShangPo(bStart);
                            playerController.SetBInWaterShangPo(bStart);

                            if (bStart)
                            {
                                playerController.SetPlayerShangPoAngle_X();
                            }
                            else
                            {
                                playerController.SetPlayerNormalAngle_X();
                            }

                            break;

                        case CameraPointType.Water_XiaPo:
                            CameraController.GetInstance().SetBWater_XiaPo(bStart);
                            playerController.SetBInWaterXiaPo(bStart);

                            if (bStart)
                            {
                                playerController.SetPlayerXiaPoAngle_X();
                            }
                            else
                            {
                                playerController.SetPlayerNormalAngle_X();
                            }
                            break;

                        case CameraPointType.Water_End:
                            CameraController.GetInstance().SetBWater_End(bStart);
                            // Passes true regardless of bStart, unlike the camera call above it.
                            playerController.SetBInWaterEnd(true);

                            break;

                        case CameraPointType.Step_Start:
                            playerController.SetBInStep(true);
                            CameraController.GetInstance().SetBStep_Start(true);
                            break;

                        case CameraPointType.Step_End:
                            // Resets the swipe direction before the step mode is cleared on camera
                            // and player.
                            SwipeControls.GetInstance().ResetSwipeDirection();
                            CameraController.GetInstance().SetBStep_Start(false);
                            playerController.SetBInStep(false);
                            break;
                        case CameraPointType.XiaGu_Start:
                            playerController.SetBInXiaGu(true);
                            // Clears the buffered XiaGu camera samples in CheckPointsMain so the
                            // delayed camera starts from fresh samples.
                            CheckPointsMain.GetInstance().ResetCameraPos_XiaGu();
                            break;
                        case CameraPointType.XiaGu_End:
                            playerController.SetBInXiaGu(false);
                            SwipeControls.GetInstance().ResetSwipeDirection();
                            break;

                        default:
                            break;
                    }
                }
            }
        }
    }
}
