/*
 * Spinning pickup that sets its type to DaoJu_ZhaDan on enable and calls GetItemDaoJu when the
 * player overlaps it.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemZhaDan : Item
    {
        public Transform tRotateChild;
        bool bRotateChild = false;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            itemType = ItemType.DaoJu_ZhaDan;
            // With tRotateChild assigned, only that child spins about y; otherwise the object
            // itself does.
            if (tRotateChild != null)
            {
                bRotateChild = true;
            }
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
                    tRotateChild.localEulerAngles = new Vector3(0, tRotateChild.localEulerAngles.y + Time.fixedDeltaTime * 120, 0);
                }
                else
                {
                    this.transform.localEulerAngles = new Vector3(0, this.transform.localEulerAngles.y + Time.fixedDeltaTime * 120, 0);
                }
            }
            // Collection box around the player: x within 0.36, y within 0.6 of a point 0.2 above
            // the player, and z within 0.2 plus playerRunSpeed. It is tested even during a pause.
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
