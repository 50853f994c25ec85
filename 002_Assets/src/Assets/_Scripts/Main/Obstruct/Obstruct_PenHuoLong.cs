/*
 * Obstacle that starts its Animator once, when the player comes within fTriggerDistance scaled by
 * the player's real speed, and pulses isIdle true for 0.2 seconds. PlayPenHuoEffect shows the
 * particles and sets bCollisionJiGuang after jiguagnColliderSpaceTime. While that flag is set,
 * each update checks a small box in front of the obstacle. A player inside the box stumbles,
 * unless skillController reports GetWuDiReleaseStatus or GetHuDunReleaseStatus as true, and the
 * check turns off. Disabling hides the effect and re-arms the trigger.
 */
using UnityEngine;

namespace lanrivio
{
    public class Obstruct_PenHuoLong : ItemObstruction
    {
        public ParticleSystem penHuoEffect;
        public Transform jiguangCollider;
        public float fTriggerDistance = 30f;
        public float jiguagnColliderSpaceTime = 0.5f;

        private Animator anim;
        private int isIdle;
        private bool bTriggerMove = false;
        private bool bCollisionJiGuang = false;

        public override void DoOnEnable()
        {
            base.DoOnEnable();
            // Fetched on each enable; PlayAnimation relies on an Animator being present on this
            // object.
            anim = transform.GetComponent<Animator>();
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            if (bTriggerMove == false)
            {
                // The distance scales with GetRealSpeed. For example, 30 at a real speed of 2
                // fires 60 units ahead.
                if (transform.position.z < tPlayerPosition.z + fTriggerDistance * playerController.GetRealSpeed())
                {
                    bTriggerMove = true;
                    PlayAnimation();
                }
            }

            if (bCollisionJiGuang)
            {
                // Box: the player's z from 10 below this object's z up to it, x within 0.1 on
                // either side, and y from 0.1 below to 0.3 above.
                if(tPlayerPosition.z > transform.position.z - 10f &&
                    tPlayerPosition.z < transform.position.z &&
                    tPlayerPosition.x > transform.position.x - 0.1f &&
                    tPlayerPosition.x < transform.position.x + 0.1f &&
                    tPlayerPosition.y > transform.position.y - 0.1 &&
                    tPlayerPosition.y < transform.position.y + 0.3f)
                {
                    if(skillController.GetWuDiReleaseStatus())
                    {
                        // Returning early leaves bCollisionJiGuang set. A player still inside the
                        // box can be hit on a later update once both statuses are false.
                        return;
                    }

                    if(skillController.GetHuDunReleaseStatus())
                    {
                        return;
                    }

                    // Cleared first, so the stumble fires only once each time the check is armed.
                    bCollisionJiGuang = false;
                    inGameScript.CollidedWithObstacle();
                    WallCollider.GetInstance().DeactivateWallCollider();
                    playerController.ProcessStumble();
                }
            }
            
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
            ResetPenHuoLongEffect();
            // Resetting bTriggerMove lets a re-enabled obstacle trigger its animation again.
            bTriggerMove = false;
        }

        private void PlayAnimation()
        {
            anim.enabled = true;
            // The hash is recomputed on each trigger, and ResetIsIdle reuses the stored value 0.2
            // seconds later.
            isIdle = Animator.StringToHash("isIdle");
            anim.SetBool(isIdle, true);

            Invoke("ResetIsIdle", 0.2f);
        }

        private void ResetIsIdle()
        {
            anim.SetBool(isIdle, false);
        }

        private void PlayPenHuoEffect()
        {
            penHuoEffect.gameObject.SetActive(true);
            penHuoEffect.Play();
            Invoke("JiGuangCollider", jiguagnColliderSpaceTime);
        }

        private void ResetPenHuoLongEffect()
        {
            penHuoEffect.gameObject.SetActive(false);
            bCollisionJiGuang = false;
        }

        private void JiGuangCollider()
        {
            bCollisionJiGuang = true;
        }
    }
}
