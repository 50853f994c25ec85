/*
 * Obstacle of stacked bodies that shake in place and then topple by animation. Enabling resets the
 * bodies to fixed local positions and starts every ItemPushDownShake child shaking. When the
 * obstacle comes within 12 z units of the player, StartPushDown stops the shaking, plays a sound
 * once and starts the animator. The animator's speed then follows the player's run speed and drops
 * to 0 while paused.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    public class ItemPushDown : ItemObstruction
    {
        public List<ItemPushDownShake> pushDownList;
        public List<Transform> bodyList = new List<Transform>();
        public Animator animator;
        private int isIdle;
        private List<Vector3> storePosition = new List<Vector3>();
        Vector3[] storePositionArray = new Vector3[]{new Vector3(-1.4f, 1.75f, 0),
                                                    new Vector3(-1.4f, 1.05f, 0),
                                                    new Vector3(-1.4f, 0.35f, 0),};
        public LeftRightDirection pushDownDirection = LeftRightDirection.NULL;
        bool bStartPushDown = false;

        private void KeepPosition()
        {
            for (int i = 0; i < bodyList.Count; i++)
            {
                storePosition.Add(bodyList[i].localPosition);
            }
        }

        private void InitPosition()
        {
            for (int i = 0; i < bodyList.Count; i++)
            {
                // storePositionArray has three entries, so bodyList must hold at most three
                // bodies.
                bodyList[i].localPosition = storePositionArray[i];
                bodyList[i].localEulerAngles = Vector3.zero;
                bodyList[i].gameObject.SetActive(true);
            }
        }

        public void StartShake()
        {
            InitPosition();
            // The animator stays off during the shake and is re-enabled by PlayAnimator.
            animator.enabled = false;
            animator.speed = 0;
            SetShake();
        }

        private void SetShake()
        {
            bStartPushDown = false;
            for (int i = 0; i < pushDownList.Count; i++)
            {
                pushDownList[i].InitData();
                pushDownList[i].SetShakeStatus(true);
            }
        }

        public void StartPushDown()
        {
            // Called on every update once in range; the flag makes the sound and animation start
            // once per activation, and SetShake clears it again.
            if (bStartPushDown)
                return;
            AudioController.Instance.PlayEffect(new int[]{ 13000119 });
            bStartPushDown = true;
            for (int i = 0; i < pushDownList.Count; i++)
            {
                pushDownList[i].SetShakeStatus(false);
            }
            PlayAnimator();
        }

        public void PlayAnimator()
        {
            animator.enabled = true;
            isIdle = Animator.StringToHash("isIdle");
            animator.SetBool(isIdle, true);
            // The string must match ResetIsIdle's name; 0.2 seconds later isIdle is set back to
            // false.
            Invoke("ResetIsIdle", 0.2f);
            // Animator speed is five times the player's run speed, and StopAnimator(false)
            // reapplies it on every unpaused update.
            animator.speed = playerRunSpeed * 5;
        }

        void ResetIsIdle()
        {
            animator.SetBool(isIdle, false);
        }

        public void StopAnimator(bool bStop)
        {
            if (!bStop)
                animator.speed = playerRunSpeed * 5;
            else
            {
                animator.speed = 0;
            }
        }

        public override void DoOnEnable()
        {
            base.DoOnEnable();
            //init position and rotation
            StartShake();

            if (pushDownDirection == LeftRightDirection.Left)
            {
                // Left-facing obstacles are turned 180 degrees about y.
                this.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            if (this.transform.position.z < tPlayerPosition.z + 12)
            {
                StartPushDown();
            }

            if (bPause && !bHPZero)
            {
                StopAnimator(true);
            }
            else
            {
                StopAnimator(false);
            }
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
            animator.enabled = false;
        }
    }
}
