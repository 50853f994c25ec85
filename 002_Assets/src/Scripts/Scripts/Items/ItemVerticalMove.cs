/*
 * Bobs moveItem's local y between fJumpHight and fJumpHight + fJumpArange, skipping updates while
 * paused with HP above zero.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemVerticalMove : ItemObstruction
    {
        private float speed;
        private float fPingPong;
        public Transform moveItem;
        bool bStartMove = false;

        public float fJumpHight = 1;
        public float fJumpArange = 1;
        public float triggerSpeed = 0.25f;

        public override void DoOnEnable()
        {
            base.DoOnEnable();
            bStartMove = true;
            moveItem.gameObject.SetActive(true);
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            if (bPause && !bHPZero)
            {
                return;
            }

            if (playerRunSpeed > 0)
                speed = playerRunSpeed;
            if (bStartMove)
            {
                // PingPong over the clock: an input from 0 to 2 runs 0 to 1 and back, so
                // triggerSpeed 0.25 gives an 8-second cycle, and after a pause the item jumps to
                // the clock's phase.
                fPingPong = Mathf.PingPong(Time.time * triggerSpeed, 1);

                moveItem.localPosition = new Vector3(moveItem.localPosition.x, fJumpHight + (fPingPong * fJumpArange), moveItem.localPosition.z);
            }
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();

        }
    }
}
