/*
 * Plays player jump and run animations through the player's animation component. Every method
 * first checks GetBInStep, so nothing plays unless the player is on a step.
 */
using UnityEngine;

namespace lanrivio{
    public class StepAnimationController : MonoBehaviour {

        private void JumpNormal(){
             if(PlayerController.GetInstance().GetBInStep()){
                PlayerController.GetInstance().GetAnimPlayer().JumpNormal();
             }
        }
        private void JumpRotate(){
             if(PlayerController.GetInstance().GetBInStep()){
                PlayerController.GetInstance().GetAnimPlayer().JumpRotate();
             }
        }
        private void JumpRound(){
             if(PlayerController.GetInstance().GetBInStep()){
                PlayerController.GetInstance().GetAnimPlayer().JumpRound();
             }
        }
        private void RunNormal(){
             if(PlayerController.GetInstance().GetBInStep()){
                 PlayerController.GetInstance().GetAnimPlayer().RunNormal();
             }
        }
        private void JumpRandom(){
             if(PlayerController.GetInstance().GetBInStep()){
                 // The integer overload of Range excludes its upper bound, so 0, 1 and 2 are
                 // equally likely and every case below is covered.
                 int _count=UnityEngine.Random.Range(0,3);
                 switch(_count){
                     case 0:
                        JumpNormal();
                        break;
                     case 1:
                        JumpRotate();
                        break;
                     case 2:
                        JumpRound();
                        break;
                 }
             }
        }
    }
}
