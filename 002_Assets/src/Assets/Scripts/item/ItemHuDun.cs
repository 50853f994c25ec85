/*
 * Forces itemType to DaoJu_HuDun on enable. It spins tRotateChild when one is assigned, and
 * otherwise spins itself. It calls GetItemDaoJu when the player is within 0.36 in x, 0.6 in y, and
 * 0.2 plus playerRunSpeed in z.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemHuDun : Item
    {
		
		public Transform tRotateChild;
		
		private bool bRotateChild = false;
		
        public override void DoOnEnable()
        {
            base.DoOnEnable();
			
			itemType = ItemType.DaoJu_HuDun;
			
			if (tRotateChild != null)
			{
				bRotateChild = true;
			}
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
			
			if (!(bPause && !bHPZero))
			{
				if (bRotateChild)
				{
					tRotateChild.localEulerAngles = new Vector3(0, tRotateChild.localEulerAngles.y + Time.fixedDeltaTime * 120 , 0);
				}else
				{
					transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y + Time.fixedDeltaTime * 120 , 0);
				}
			}
			
			if (Mathf.Abs(transform.position.z - tPlayerPosition.z) < (0.2f + playerRunSpeed) 
				&& Mathf.Abs(transform.position.x - tPlayerPosition.x) < 0.36f
				&& Mathf.Abs(transform.position.y - (tPlayerPosition.y + 0.2f)) < 0.6f)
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
