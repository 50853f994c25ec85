/*
 * Grows a step object when its start-map step is reached. Each fixed step it checks the
 * StartMapCameraController flag for its configured step (step1, step2 or step3) and clears it. It
 * then scales jumpStep up until the x scale passes fScaleMax, and three seconds later snaps it
 * back to the scale recorded at Start.
 */
using UnityEngine;

namespace lanrivio{
    public class StartMapSetpAnimation : MonoBehaviour {

        public Transform jumpStep;
        public float speed=1f;
        private Vector3 startScale;
        public float fScaleMax=2f;

        /// <summary>
        /// Set true when this step's flag is consumed, and false once the maximum scale is passed.
        /// </summary>
        private bool bScale=false;
        public StartMapCameraPointEnum startMapStep = StartMapCameraPointEnum.none;

        void Start(){
            startScale=jumpStep.localScale;
        }

        void FixedUpdate(){
            if(startMapStep==StartMapCameraPointEnum.step1){
                // Clearing the shared flag here means only one StartMapSetpAnimation reacts to
                // each set. Any others configured for the same step miss it.
                if(StartMapCameraController.GetInstance().GetStep1()){
                     StartMapCameraController.GetInstance().SetStep1(false);
                     bScale=true;
                }
            }else if(startMapStep==StartMapCameraPointEnum.step2){
                if(StartMapCameraController.GetInstance().GetStep2()){
                     StartMapCameraController.GetInstance().SetStep2(false);
                     bScale=true;
                }
            }else if(startMapStep==StartMapCameraPointEnum.step3){
                if(StartMapCameraController.GetInstance().GetStep3()){
                     StartMapCameraController.GetInstance().SetStep3(false);
                     bScale=true;
                }
            }

            

            if(bScale){
                // All axes grow by speed units per second. Starting from scale 1 with speed 1 and
                // fScaleMax 2, the step grows for about one second.
                jumpStep.localScale+=new Vector3(Time.deltaTime,Time.deltaTime,Time.deltaTime)*speed;
                if(jumpStep.localScale.x>fScaleMax){
                    bScale=false;
                    // The reset is delayed by three seconds, so the enlarged step stays visible in
                    // the meantime.
                    Invoke("InvokeResetScale",3f);
                }
            }
        }

        void InvokeResetScale(){
            jumpStep.localScale=startScale;
        }
    }
}
