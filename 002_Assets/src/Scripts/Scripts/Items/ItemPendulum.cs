/*
 * Swings a pendulum child about its z axis between -16 and 16 degrees once the player is within 80
 * z units, stepping by four times the player's run speed on each unpaused update.
 */
using UnityEngine;
using System;

namespace lanrivio
{
    public class ItemPendulum : ItemObstruction
    {
        public Transform pendulum;
        private float pendulumSpeed;
        float currentAngle = 0;
        float fCriticalValue = 16;
        int direction = 0;
        bool bStartMove = false;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            pendulum.gameObject.SetActive(true);
            InitData();
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            if (this.transform.position.z < tPlayerPosition.z + 80)
                bStartMove = true;

            if (bStartMove)
            {
                if (bPause && !bHPZero)
                {
                    return;
                }

                // A run speed of 0 leaves the last speed in place.
                if (playerRunSpeed > 0)
                    pendulumSpeed = playerRunSpeed * 4;
                // Overshoot is clamped and reverses the direction: at 2 degrees per update the
                // angle goes 16, 18, then is clamped to 16 and steps to 14 in that same update.
                if (currentAngle > fCriticalValue)
                {
                    currentAngle = fCriticalValue;
                    direction = -1;
                }
                if (currentAngle < -fCriticalValue)
                {
                    currentAngle = -fCriticalValue;
                    direction = 1;
                }

                currentAngle += direction * pendulumSpeed;
                pendulum.localEulerAngles = new Vector3(0, 0, currentAngle);
            }
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }

        public void InitData()
        {
            currentAngle = 0;
            pendulumSpeed = 0;
            // The starting direction is random, with even odds each way.
            if (UnityEngine.Random.Range(0, 2) == 0)
                direction = 1;
            else
                direction = -1;
            bStartMove = false;
        }
    }
}
