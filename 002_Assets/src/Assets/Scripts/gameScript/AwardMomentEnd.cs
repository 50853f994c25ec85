/*
 * Marks the end of an award-moment section and restores normal play in steps as the player moves
 * past it on z. At 46 units past, it resets the camera, lane, player height and map-tile height
 * and removes the award sky. At 50 it triggers an explosion, and at 53 it ends the award moment
 * and restores fog and far clip. Start registers the end position plus 50 with InGameScript.
 * OnEnable re-arms all steps except the explosion, which fires once per component lifetime.
 */
using UnityEngine;

namespace lanrivio
{
    public class AwardMomentEnd : MonoBehaviour
    {
        private PlayerController playerController;

        private CameraController cameraController;

        private bool bUpdate = false;

        private bool bResetPos = false;

        private bool bSky = false;

        private bool bExplosion = false;

        void OnEnable()
        {
            bUpdate = true;
            bResetPos = false;
            bSky = false;
        }

        void Start()
        {
            playerController = PlayerController.GetInstance();
            cameraController = CameraController.GetInstance();

            InGameScript.GetInstance().SetAwardMomentEndPos_Z(transform.position.z + 50f);
        }

        void Update()
        {
            // bExplosion is never reset, unlike the other flags, so re-enabling does not repeat
            // this.
            if (!bExplosion && transform.position.z + 50f < playerController.GetPlayerPositon().z)
            {
                bExplosion = true;
                SkillController.GetInstance().InitExplosion(true);
            }

            if (bUpdate)
            {
                // 48 + 5 puts this step 53 units past the end, after the 46-unit reset below has
                // already run.
                if (transform.position.z + 48f + 5f < playerController.GetPlayerPositon().z)
                {
                    playerController.AwardMomentEnd();
                    cameraController.SetNormalFog();
                    cameraController.SetNormalFarClipPlane();
                    // The bool cast is Unity's object check, so this is skipped when no cloud
                    // controller exists.
                    if((bool)VolumetricCloudsParticleController.GetInstance()) VolumetricCloudsParticleController.GetInstance().SetFogActive(true);
                    bUpdate = false;
                }
            }

            if (!bResetPos && transform.position.z + 46f < playerController.GetPlayerPositon().z)
            {
                bResetPos = true;
                cameraController.ResetAwardMomentCameraPos();
                playerController.ResetAwardMomentLanePosition(InGameScript.GetInstance().GetAwardMomentPos().x);
                // Centres x at 0 and subtracts the award-moment y offset. Example: an offset of 20
                // takes the player from y 25 to 5. The same offset is removed from the current map
                // tile below, so both return to normal height together.
                playerController.transform.position = new Vector3(0f, playerController.transform.position.y - InGameScript.GetInstance().GetAwardMomentPos().y, playerController.transform.position.z);
                playerController.ResSetPreContactPointY(InGameScript.GetInstance().GetAwardMomentPos().y);
                SummonController.GetInstance().ResetAwardMomentSummonPos_X();
                MapController.GetInstance().GetCurrentMapTile().transform.position = new Vector3(0f, MapController.GetInstance().GetCurrentMapTile().transform.position.y - InGameScript.GetInstance().GetAwardMomentPos().y, MapController.GetInstance().GetCurrentMapTile().transform.position.z);
            }

            if (!bSky && transform.position.z + 46f < playerController.GetPlayerPositon().z)
            {
                bSky = true;
                GameAssetPool.GetInstance().DestoryAwardMomentSky();
            }

        }

        void OnDisable()
        {
           
        }
    }
}
