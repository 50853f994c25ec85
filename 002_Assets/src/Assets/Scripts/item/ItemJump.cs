/*
 * A jump board that also controls which of its coin children are shown. CreateViewCount decodes
 * jumpJinBiViewCount into a child index range and decides whether the board is used. The enable
 * coroutine applies this a frame later, one child per fixed step, while DoJumpJinBiViewCount
 * applies it at once. When the player crosses the board, DoUpdate calls playerController.Jump3
 * with the jumpHight value and the board's height.
 */
using UnityEngine;
using System.Collections;

namespace lanrivio
{
    public class ItemJump : Item
    {

		/// <summary>
		/// These values reach Jump3 as plain ints, e.g. Hight_08 gives 8.
		/// </summary>
		public enum JumpHight
		{
			HightNull = 0,
			Hight_10 = 10, 
			Hight_08 = 8, 
			Hight_05 = 5,
			Hight_03 = 3,
		}
		
		public JumpHight jumpHight = JumpHight.HightNull;
		
		public Transform coinParent;
		public Transform tiaoBan;
		
		private bool bTiaoBan = true;
		
		private bool bEnter = false;
		private bool bJump= false;
		private bool bFinish = false;
		
		
		private int iStartViewCount = 0;
		private int iEndViewCount = 0;
		private int iTempViewCount = 0;
		
		void CreateViewCount()
		{
			iTempViewCount = jumpJinBiViewCount;
			
			// Above 20000 the board is hidden and only the coins remain.
			if (iTempViewCount > 20000)
			{
				bTiaoBan = false;
			}else
			{
				bTiaoBan = true;
			}

			// For values of 100 and up, the last two digits give the end index and the hundreds
			// and thousands digits give the start. So 310 shows children 3 to 10, and 20512 hides
			// the board and shows children 5 to 12. A value of -1 shows no coins, and 0 or any
			// other value under 100 shows children 0 to 1000.
			if (iTempViewCount == 0)
			{
				iStartViewCount = 0;
				iEndViewCount = 1000;
			}
			else if(iTempViewCount == -1)
			{
				iStartViewCount = -1;
				iEndViewCount = -1;
			}else if (iTempViewCount < 100)
			{
				iStartViewCount = 0;
				iEndViewCount = 1000;
			}
			else
			{
				//计算iEndViewCount	
				iEndViewCount = iTempViewCount % 100;
				iStartViewCount = (iTempViewCount - iEndViewCount) % 10000 / 100;
			}
		}
		
		
		public void DoJumpJinBiViewCount()
		{
			CreateViewCount();
			if (bTiaoBan)
			{
				if (tiaoBan != null) tiaoBan.gameObject.SetActive(true);
			}else
			{
				if (tiaoBan != null) tiaoBan.gameObject.SetActive(false);
			}
			
			for (int i = 0; i < coinParent.childCount; i ++)
			{
				if (i >= iStartViewCount && i <= iEndViewCount)
				{
					coinParent.GetChild(i).gameObject.SetActive(true);
				}else
				{
					coinParent.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		
		
        public override void DoOnEnable()
        {
            base.DoOnEnable();
			bEnter = false;
			bJump= false;
			bFinish = false;
			
			if (particleEffect != null) { particleEffect.gameObject.SetActive(true); particleEffect.Play(); }
			
			ViewChild();
        }
		
		void ViewChild()
		{
			StartCoroutine("ViewChildIEnumerator");
		}
		
		IEnumerator ViewChildIEnumerator()
		{
			yield return null;
			
			CreateViewCount();
			if (bTiaoBan)
			{
				if (tiaoBan != null) tiaoBan.gameObject.SetActive(true);
			}else
			{
				if (tiaoBan != null) tiaoBan.gameObject.SetActive(false);
				if (particleEffect != null) particleEffect.gameObject.SetActive(false);
			}
			
			for (int i = 0; i < coinParent.childCount; i++)
			{
				yield return new WaitForFixedUpdate();
				
				if (i >= iStartViewCount && i <= iEndViewCount)
				{
					coinParent.GetChild(i).gameObject.SetActive(true);
				}else
				{
					coinParent.GetChild(i).gameObject.SetActive(false);
				}
			}
			
			yield return null;
		}
		
        public override void DoUpdate()
        {
            base.DoUpdate();
			// bFinish blocks re-triggering until ResetBJump clears it one second after a jump.
			if (!bTiaoBan || bFinish) return;
			
			// The y test uses (board y - player y + 0.2). Entering this window only arms the jump;
			// it fires once the player passes a point 0.1 before the board's z.
			if (Mathf.Abs(transform.position.z - tPlayerPosition.z) < 0.5f 
				&& Mathf.Abs(transform.position.x - tPlayerPosition.x) < 0.5f
				&& Mathf.Abs(transform.position.y - tPlayerPosition.y + 0.2f) < 2f)
			{
				bEnter = true;
			}

			if (bEnter)
			{
				if (!bJump && tPlayerPosition.z > transform.position.z - 0.1f)
				{
					bJump = true;
					bFinish= true;
					bEnter = false;
					Invoke("ResetBJump", 1f);
					playerController.Jump3((int)jumpHight, transform.position.y);
				}
				if (!bJump && tPlayerPosition.z > transform.position.z)
				{
					bJump = true;
					bFinish= true;
					bEnter = false;
					
					Invoke("ResetBJump", 1f);
					playerController.Jump3((int)jumpHight, transform.position.y);
				}
			}
        }

		void ResetBJump()
		{
			bJump = false;
			bFinish = false;
		}
		
        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }
    }
}
