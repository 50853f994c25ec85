/*
 * Acts as a trigger along the start map. While armed through bDetcet, it fires the first fixed
 * step in which the player's z is greater than this object's z, then disarms itself so it fires
 * only once per arming. The action depends on cameraPointType. The step points set the player's
 * start-map speed and call Jump3. Points step1 to step3 also raise the matching step flag on
 * StartMapCameraController, which StartMapSetpAnimation consumes to animate a step. The end point
 * turns off camera-point detection, re-enables the player's controls and shows the in-game UI.
 */
using UnityEngine;

namespace lanrivio{
    public class StartMapCameraPoint : MonoBehaviour {

        public StartMapCameraPointEnum cameraPointType = StartMapCameraPointEnum.none;
        [HideInInspector]
        public bool bDetcet = false;

        void FixedUpdate(){
            // The player must be strictly past the point on z. If the player stands exactly at the
            // point's z, nothing fires yet.
            if(bDetcet && transform.position.z < PlayerController.GetInstance().GetPlayerPositon().z){
                bDetcet = false;
                switch(cameraPointType){
                    case StartMapCameraPointEnum.start:
                        break;
                    case StartMapCameraPointEnum.step1:
                        PlayerController.GetInstance().GetAnimPlayer().JumpStartMap_Step1();
                        // From step1 onward, each step passes its own start-map speed: 0.2, 0.25,
                        // 0.25, 0.2 and then 0.15.
                        PlayerController.GetInstance().SetSpeedBInStartMap(0.2f);
                        PlayerController.GetInstance().GetAnimPlayer().Speed(1.0f);
                        PlayerController.GetInstance().SetBInStartMap(true);
                        // Jump3 receives the step's code (101 here; 102 to 105 on the later steps)
                        // and the player's current height, so the jump starts from where the
                        // player is.
                        PlayerController.GetInstance().Jump3(101, PlayerController.GetInstance().tPlayer.position.y); 
                        // This flag stays set until a StartMapSetpAnimation configured for step1
                        // reads it and clears it.
                        StartMapCameraController.GetInstance().SetStep1(true);
                        break;
                    case StartMapCameraPointEnum.step2:
                        PlayerController.GetInstance().SetSpeedBInStartMap(0.25f);
                        PlayerController.GetInstance().Jump3(102, PlayerController.GetInstance().tPlayer.position.y);
                        StartMapCameraController.GetInstance().SetStep2(true);
                        break;
                    case StartMapCameraPointEnum.step3:
                        PlayerController.GetInstance().SetSpeedBInStartMap(0.25f);
                        PlayerController.GetInstance().Jump3(103, PlayerController.GetInstance().tPlayer.position.y);
                        StartMapCameraController.GetInstance().SetStep3(true);
                        break;
                    case StartMapCameraPointEnum.step4:
                        PlayerController.GetInstance().SetSpeedBInStartMap(0.2f);
                        PlayerController.GetInstance().Jump3(104, PlayerController.GetInstance().tPlayer.position.y);
                        break;
                    case StartMapCameraPointEnum.step5:
                        PlayerController.GetInstance().SetSpeedBInStartMap(0.15f);
                        PlayerController.GetInstance().Jump3(105, PlayerController.GetInstance().tPlayer.position.y);
                        CameraController.GetInstance().SetNormalFog();
                        break;
                    case StartMapCameraPointEnum.end:
                        // Turning off detection first stops the other points from reacting once
                        // the start map has ended.
                        StartMapCameraController.GetInstance().DetectCameraPoint(false);
                        SwipeControls.GetInstance().ResetSwipeDirection();
                        PlayerController.GetInstance().SetControlsEnabled(true);
                        PlayerController.GetInstance().SetBInStartMap(false);
                        PlayerSession.GetInstance().DoPlayGameUI();
                        // Invoke finds the method by its name as a string, so renaming
                        // DoShowItemUI would silently stop the item UI from appearing one second
                        // later.
                        Invoke("DoShowItemUI", 1);
                        SwipeControls.GetInstance().SetBAllowDoubleClick(true);
                        InGameScript.GetInstance().ViewHP();
                        PlayerSession.GetInstance().SetStartMapStepCameraPointDetced(false);
                        CameraController.GetInstance().SetBSwitchFalse();
                        break;
                    case StartMapCameraPointEnum.anim_run:
                        PlayerController.GetInstance().GetAnimPlayer().RunNormal();
                        break;
                    case StartMapCameraPointEnum.jumpStartMap_Step1:
                        break;
                    case StartMapCameraPointEnum.jumpStartMap_Step2:
                        PlayerController.GetInstance().GetAnimPlayer().JumpStartMap_Step2();
                        break;
                    case StartMapCameraPointEnum.jumpRound2:
                        PlayerController.GetInstance().GetAnimPlayer().JumpRound2();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reached only through the delayed Invoke in the end case.
        /// </summary>
        private void DoShowItemUI(){
            PlayerSession.GetInstance().DoUseItemGroupUI();
        }

    }
}
