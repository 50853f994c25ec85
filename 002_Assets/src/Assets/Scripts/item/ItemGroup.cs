/*
 * On each enable, waits one frame and then fans the children out, turning child i to a yaw of
 * -20·i degrees (child 3 at -60) and activating it.
 */
using UnityEngine;
using System.Collections;

namespace lanrivio
{
    public class ItemGroup : Item
    {
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            ViewChild();
        }
		
		void ViewChild()
		{
			StartCoroutine("ViewChildIEnumerator");
		}
		
		IEnumerator ViewChildIEnumerator()
		{
			yield return null;
			
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).localEulerAngles = new Vector3(0, i * -20, 0);
				transform.GetChild(i).gameObject.SetActive(true);
			}
			
			yield return null;
		}
		
		public override void DoUpdate()
        {
            base.DoUpdate();
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }
    }
}
