/*
 * Makes the pet summon follow the player. Each fixed step it picks a target a little above the
 * player and to one side of them. The side is decided by the wall-hit x while a wall hit is
 * active, and by the player's x otherwise. It then eases toward that target, copying the player's
 * rotation only in the XiaGu state. The reset methods move the summon relative to the FuBen or
 * AwardMoment positions reported by InGameScript.
 */
using UnityEngine;

namespace lanrivio{
    public class SummonAnimatorController : MonoBehaviour {

        public PetEnum petType;
    
        /// <summary>
        /// These offsets define the follow target: 0.2 to the side, 0.6 up and 0.1 ahead of the
        /// player.
        /// </summary>
        private float aimPostion_x=0.2f;
        private float aimPostion_y=0.6f;
        private float aimPostion_z=0.1f;

        private Vector3 endPositon;
        private Vector3 playerPosition;
        private float fWallHit_X;

        private PlayerController playerController;

        void OnEnable(){
            // Caching here means FixedUpdate relies on the PlayerController instance already
            // existing when this component is enabled.
            playerController=PlayerController.GetInstance();
        }

        public void ResetFuBenSummonPos_X(){
            // The x position becomes the distance from the reference x, with its sign kept to show
            // the side. For example, x 5 against reference 3 gives 2, and x 1 gives -2. The y
            // position becomes relative to the reference y, and z is unchanged.
            if (transform.position.x > InGameScript.GetInstance().GetFuBenPos().x)
            {
                transform.position = new Vector3(Mathf.Abs(transform.position.x - InGameScript.GetInstance().GetFuBenPos().x),
                        transform.position.y - InGameScript.GetInstance().GetFuBenPos().y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(-Mathf.Abs(transform.position.x - InGameScript.GetInstance().GetFuBenPos().x),
                        transform.position.y - InGameScript.GetInstance().GetFuBenPos().y, transform.position.z);
            }
        }

        public void ResetAwardMomentSummonPos_X(){
            // Uses the same side-preserving mapping as ResetFuBenSummonPos_X, with the AwardMoment
            // position as the reference.
            if (transform.position.x > InGameScript.GetInstance().GetAwardMomentPos().x)
            {
                transform.position = new Vector3(Mathf.Abs(transform.position.x - InGameScript.GetInstance().GetAwardMomentPos().x),
                        transform.position.y - InGameScript.GetInstance().GetAwardMomentPos().y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(-Mathf.Abs(transform.position.x - InGameScript.GetInstance().GetAwardMomentPos().x),
                        transform.position.y - InGameScript.GetInstance().GetAwardMomentPos().y, transform.position.z);
            }
        }

        public void ResetSummonPos_Y(){
            // Lowers the summon by four units in world space.
            transform.position=new Vector3(transform.position.x,transform.position.y-4,transform.position.z);
        }

        void FixedUpdate(){
            playerPosition = playerController.GetPlayerPositon();
            if(playerController.GetWallHit()){
                fWallHit_X=playerController.GetWallHit_X();
                // During a wall hit, the side is judged against the wall's x, so the summon stays
                // on its own side of the wall.
                if(transform.position.x>fWallHit_X)
                    endPositon=playerPosition+new Vector3(aimPostion_x,aimPostion_y,aimPostion_z);
                else{
                    endPositon=playerPosition+new Vector3(-aimPostion_x,aimPostion_y,aimPostion_z);
                }
            }else{
                if(playerController.GetBInXiaGu()){
                    // Copying the player's rotation keeps the summon facing the same way in the
                    // XiaGu state. Otherwise the rotation is reset to zero.
                    transform.localEulerAngles=playerController.tPlayerRotation.localEulerAngles;
                    if(transform.position.x>playerPosition.x)
                       endPositon=playerPosition+new Vector3(aimPostion_x,aimPostion_y,aimPostion_z);
                    else{
                        endPositon=playerPosition+new Vector3(-aimPostion_x,aimPostion_y,aimPostion_z);
                    }

                }else{
                     transform.localEulerAngles=Vector3.zero;

                    if(transform.position.x>playerPosition.x)
                       endPositon=playerPosition+new Vector3(aimPostion_x,aimPostion_y,aimPostion_z);
                    else{
                        endPositon=playerPosition+new Vector3(-aimPostion_x,aimPostion_y,aimPostion_z);
                    }
                }

            }
            
            // Each step closes a fraction of the remaining gap: deltaTime*5 on x and y, and twice
            // that on z. At a 0.02 fixed step, that is 10% of the remaining distance on x and y
            // and 20% on z, so depth catches up faster.
            transform.position=new Vector3(
                Mathf.Lerp(transform.position.x,endPositon.x,Time.deltaTime*5f),
                Mathf.Lerp(transform.position.y,endPositon.y,Time.deltaTime*5f),
                Mathf.Lerp(transform.position.z,endPositon.z,Time.deltaTime*10f)
            );
        }

    }
}
