/*
 * Drives the player Animator through bool parameters used as one-shot triggers. Each public action
 * sets its bool true and schedules a private reset with Invoke, mostly 0.2 s later, so the flag is
 * true only briefly. Parameter hashes are computed in Awake, so actions are only valid after
 * Awake. Many actions cancel a queued RunNormal, while DownUseBody and DownUseBody0 queue their
 * own. Invoke and CancelInvoke resolve methods by name string at runtime, so renaming a method
 * silently breaks its schedule.
 */
using UnityEngine;

namespace lanrivio
{
    public class AnimatorController : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before any action runs, since every action dereferences it directly.
        /// </summary>
        public Animator playerAnimator;

        public Transform beiBaoPos;

        public Transform beiBaoParent;

        /// <summary>
        /// This and the following int fields hold Animator parameter hashes. They stay zero until
        /// Awake fills them.
        /// </summary>
        private int isIdle;

        private int isRunNormal;

        private int isJumpNormal;

        private int isJumpRound;

        private int isJumpRound2;

        private int isStartMap_Step1;

        private int isStartMap_Step2;

        private int isJumpRotate;

        private int isDownUseBody;

        private int isDownUseBodyOver;

        private int isDownUseBody0;

        private int isFlyCraft;

        private int isLeft;

        private int isRight;

        private int isDownUseFoot;

        private int isDead01;

        private int isColliderCamera;

        /// <summary>
        /// Each string must match a parameter name in the Animator asset exactly. A mismatched name
        /// makes SetBool affect no parameter.
        /// </summary>
        void Awake()
        {
            isIdle = Animator.StringToHash("isIdle");
            isRunNormal = Animator.StringToHash("isRunNormal");
            isJumpNormal = Animator.StringToHash("isJumpNormal");
            isJumpRound = Animator.StringToHash("isJumpRound");
            isJumpRound2 = Animator.StringToHash("isJumpRound2");
            isStartMap_Step1 = Animator.StringToHash("isStartMap_Step1");
            isStartMap_Step2 = Animator.StringToHash("isStartMap_Step2");
            isJumpRotate = Animator.StringToHash("isJumpRotate");
            isDownUseBody = Animator.StringToHash("isDownUseBody");
            isDownUseBodyOver = Animator.StringToHash("isDownUseBodyOver");
            isDownUseBody0 = Animator.StringToHash("isDownUseBody0");
            isFlyCraft = Animator.StringToHash("isFlyCraft");
            isLeft = Animator.StringToHash("isLeft");
            isRight = Animator.StringToHash("isRight");
            isDownUseFoot = Animator.StringToHash("isDownUseFoot");
            isDead01 = Animator.StringToHash("isDead01");
            isColliderCamera = Animator.StringToHash("isColliderCamera");
        }

        /// <summary>
        /// Scales playback of the whole Animator. RunIdle and RunNormal put it back to 1.
        /// </summary>
        public void Speed(float _speed)
        {
            playerAnimator.speed = _speed;
        }

        /// <summary>
        /// Only fills playerAnimator from this GameObject when it is unassigned.
        /// </summary>
        void InitAnimator()
        {
            if (playerAnimator == null)
            {
                playerAnimator = GetComponent<Animator>();
            }
        }

        public void RunIdle()
        {
            playerAnimator.speed = 1f;
            playerAnimator.SetBool(isIdle, true);
            // A repeat call within 0.2 s queues a second reset. Example: calls at t=0 and t=0.1
            // clear the flag at 0.2 and again at 0.3, so the second trigger is true for only 0.1
            // s.
            Invoke("RsetRunIdle", 0.2f);
        }

        void RsetRunIdle()
        {
            playerAnimator.SetBool(isIdle, false);
        }

        public void RunNormal()
        {
            playerAnimator.speed = 1f;
            playerAnimator.SetBool(isRunNormal, true);
            Invoke("RsetRunNormal", 0.2f);
        }

        void RsetRunNormal()
        {
            playerAnimator.SetBool(isRunNormal, false);
        }

        /// <summary>
        /// Cancels a queued RunNormal and a queued DownUseBodyOver. Example: a jump 0.2 s after
        /// DownUseBody stops the RunNormal that would otherwise fire at 0.4 s.
        /// </summary>
        public void JumpNormal()
        {
            playerAnimator.SetBool(isJumpNormal, true);
            CancelInvoke("RunNormal");
            Invoke("ResetJumpNormal", 0.2f);
            CancelInvoke("DownUseBodyOver");
        }

        void ResetJumpNormal()
        {
            playerAnimator.SetBool(isJumpNormal, false);
        }

        /// <summary>
        /// Like JumpNormal, but a queued DownUseBodyOver is left in place.
        /// </summary>
        public void JumpRound()
        {
            playerAnimator.SetBool(isJumpRound, true);
            CancelInvoke("RunNormal");
            Invoke("ResetJumpRound", 0.2f);
        }

        void ResetJumpRound()
        {
            playerAnimator.SetBool(isJumpRound, false);
        }

        public void JumpRound2()
        {
            playerAnimator.SetBool(isJumpRound2, true);
            CancelInvoke("RunNormal");
            Invoke("ResetJumpRound2", 0.2f);
        }

        void ResetJumpRound2()
        {
            playerAnimator.SetBool(isJumpRound2, false);
        }

        public void JumpStartMap_Step1()
        {
            playerAnimator.SetBool(isStartMap_Step1, true);
            CancelInvoke("RunNormal");
            Invoke("ResetStartMap_Step1", 0.2f);
        }

        void ResetStartMap_Step1()
        {
            playerAnimator.SetBool(isStartMap_Step1, false);
        }

        public void JumpStartMap_Step2()
        {
            playerAnimator.SetBool(isStartMap_Step2, true);
            CancelInvoke("RunNormal");
            Invoke("ResetStartMap_Step2", 0.2f);
        }

        void ResetStartMap_Step2()
        {
            playerAnimator.SetBool(isStartMap_Step2, false);
        }

        public void JumpRotate()
        {
            playerAnimator.SetBool(isJumpRotate, true);
            CancelInvoke("RunNormal");
            Invoke("ResetJumpRotate", 0.2f);
        }

        void ResetJumpRotate()
        {
            playerAnimator.SetBool(isJumpRotate, false);
        }

        /// <summary>
        /// Example: called at t=0, the flag clears at 0.1, RunNormal sets its flag at 0.4, and
        /// RsetRunNormal clears it at 0.6. An earlier queued RunNormal is cancelled first, so only
        /// one is pending.
        /// </summary>
        public void DownUseBody()
        {
            playerAnimator.SetBool(isDownUseBody, true);
            CancelInvoke("RunNormal");
            Invoke("RunNormal", 0.4f);
            Invoke("ResetDownUseBody", 0.1f);
        }

        void ResetDownUseBody()
        {
            playerAnimator.SetBool(isDownUseBody, false);
        }

        /// <summary>
        /// Does not cancel a queued RunNormal, unlike the jump actions.
        /// </summary>
        public void DownUseBodyOver()
        {
            playerAnimator.SetBool(isDownUseBodyOver, true);
            Invoke("ResetDownUseBodyOver", 0.2f);
        }

        void ResetDownUseBodyOver()
        {
            playerAnimator.SetBool(isDownUseBodyOver, false);
        }

        /// <summary>
        /// Same pattern as DownUseBody with longer timing: the flag clears at 0.2 s and RunNormal
        /// fires at 0.9 s.
        /// </summary>
        public void DownUseBody0()
        {
            playerAnimator.SetBool(isDownUseBody0, true);
            CancelInvoke("RunNormal");
            Invoke("RunNormal", 0.9f);
            Invoke("ResetDownUseBody0", 0.2f);
        }

        void ResetDownUseBody0()
        {
            playerAnimator.SetBool(isDownUseBody0, false);
        }

        /// <summary>
        /// Left, Right and DownUseFoot leave any queued RunNormal in place, so they can overlap one
        /// scheduled by DownUseBody.
        /// </summary>
        public void Left()
        {
            playerAnimator.SetBool(isLeft, true);
            Invoke("ResetLeft", 0.2f);
        }

        void ResetLeft()
        {
            playerAnimator.SetBool(isLeft, false);
        }

        public void Right()
        {
            playerAnimator.SetBool(isRight, true);
            Invoke("ResetRight", 0.2f);
        }

        void ResetRight()
        {
            playerAnimator.SetBool(isRight, false);
        }

        public void DownUseFoot()
        {
            playerAnimator.SetBool(isDownUseFoot, true);
            Invoke("ResetDownUseFoot", 0.2f);
        }

        void ResetDownUseFoot()
        {
            playerAnimator.SetBool(isDownUseFoot, false);
        }

        /// <summary>
        /// Cancelling RunNormal keeps a RunNormal queued by DownUseBody from firing after this
        /// trigger.
        /// </summary>
        public void Dead01()
        {
            playerAnimator.SetBool(isDead01, true);
            CancelInvoke("RunNormal");
            Invoke("ResetDead01", 0.2f);
        }

        void ResetDead01()
        {
            playerAnimator.SetBool(isDead01, false);
        }

        public void ColliderCamera()
        {
            playerAnimator.SetBool(isColliderCamera, true);
            CancelInvoke("RunNormal");
            Invoke("ResetColliderCamera", 0.2f);
        }

        void ResetColliderCamera()
        {
            playerAnimator.SetBool(isColliderCamera, false);
        }

        public void FlyCraft()
        {
            playerAnimator.SetBool(isFlyCraft, true);
            CancelInvoke("RunNormal");
            Invoke("ResetFlyCraft", 0.2f);
        }

        void ResetFlyCraft()
        {
            playerAnimator.SetBool(isFlyCraft, false);
        }
    }
}
