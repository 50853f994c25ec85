/*
 * Spinning pickup whose appearance is rationed. On enable it survives only on a coin flip, and
 * after the first kept one only when it is at least 800 z units past the last kept one, whose z is
 * recorded on inGameScript. Survivors spin on each unpaused update and call GetItemDaoJu when the
 * player overlaps them.
 */
using UnityEngine;
using System;

namespace lanrivio
{
    public class ItemMuTouPai : Item
    {
        public Transform tRotateChild;
        bool bRotateChild = false;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            if (tRotateChild != null)
            {
                bRotateChild = true;
            }
            // Random.Range with int bounds excludes the maximum, giving 0 to 100, so the >= 50
            // test keeps 51 of 101 values.
            int randomNum = UnityEngine.Random.Range(0, 101);
            // A recorded z of 0 is read as no pickup kept yet.
            if (inGameScript.GetLastCreateMuTouPaiPos_Z() == 0)
            {
                if (randomNum >= 50)
                {
                    inGameScript.SetLastCreateMuTouPaiPos_Z(this.transform.position.z);
                }
                else
                {
                    SetDeActive();
                }
            }
            else
            {
                if (this.transform.position.z - inGameScript.GetLastCreateMuTouPaiPos_Z() >= 800)
                {
                    if (randomNum >= 50)
                    {
                        inGameScript.SetLastCreateMuTouPaiPos_Z(this.transform.position.z);
                    }
                    else
                    {
                        SetDeActive();
                    }
                }
                else
                {
                    SetDeActive();
                }
            }
            itemType = ItemType.DaoJu_MuTouPai;
        }
        public override void DoUpdate()
        {
            base.DoUpdate();
            if (bPause && !bHPZero)
            {
                //do nothing
            }
            else
            {
                if (bRotateChild)
                {
                    // Adds 120 times fixedDeltaTime degrees per call, keeping only the y axis.
                    tRotateChild.localEulerAngles = new Vector3(0, tRotateChild.localEulerAngles.y + Time.fixedDeltaTime * 120, 0);
                }
                else
                {
                    this.transform.localEulerAngles = new Vector3(0, this.transform.localEulerAngles.y + Time.fixedDeltaTime * 120, 0);
                }
            }

            // Pickup box: z within 0.2 plus playerRunSpeed, so it widens with speed; x within
            // 0.36; and y within 0.6 of a point 0.2 above the player.
            if (Mathf.Abs(this.transform.position.z - tPlayerPosition.z) < (0.2f + playerRunSpeed)
                && Mathf.Abs(this.transform.position.x - tPlayerPosition.x) < 0.36f
                && Mathf.Abs(this.transform.position.y - (tPlayerPosition.y + 0.2f)) < 0.6f)
            {
                GetItemDaoJu();
            }
        }
        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }
    }
}
