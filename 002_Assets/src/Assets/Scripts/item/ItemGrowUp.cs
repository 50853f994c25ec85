/*
 * An obstacle that rises out of the ground. Each enable sinks growItem 1.5 units. Once the item is
 * within triggerDistance ahead of the player, it plays a sound once, then lifts growItem on every
 * unpaused update until it passes its local origin. The smoke effect starts the first time it
 * moves.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemGrowUp : ItemObstruction
    {
		private Vector3 storePosition;
		public Transform growItem;
		
		private bool bStartMove = false;
		private bool bGrowUpMove = false;
		
		public float triggerDistance = 30;
		public float triggerSpeed = 0.25f;
		
		public ParticleSystem hongtailangYanWuEffect;
		
		private bool bPlayHongTaiLangYanWuEffectFlag = false;
		
        public override void DoOnEnable()
        {
            base.DoOnEnable();
			InitData();
			bGrowUpMove = false;
			bPlayHongTaiLangYanWuEffectFlag = false;
			
			growItem.gameObject.SetActive(true);
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
			
			if (!bGrowUpMove &&  transform.position.z < tPlayerPosition.z + triggerDistance)
			{
				bGrowUpMove = true;
				SetStartMoveTrue();
				
				AudioController.Instance.PlayEffect(new int[]{13000116});
			}
			
			if (bStartMove)
			{
				if (bPause && !bHPZero) return;
				StartMove();
				
				if (!bPlayHongTaiLangYanWuEffectFlag)
				{
					bPlayHongTaiLangYanWuEffectFlag = true;
					
					if (hongtailangYanWuEffect != null)
					{
						hongtailangYanWuEffect.gameObject.SetActive(true);
						hongtailangYanWuEffect.Play();
					}
				}
			}
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
			bGrowUpMove = false;
        }
		
		public void SetStartMoveTrue()
		{
			bStartMove = true;
		}
		
		public void InitData()
		{
			storePosition = Vector3.zero;
			// This subtracts from the current local position, so the sink is relative to wherever
			// growItem sits when the item is enabled.
			growItem.localPosition -= new Vector3(0, 1.5f , 0);
			bStartMove = false;
		}
		
		void StartMove()
		{
			// Each update raises growItem by playerRunSpeed * triggerSpeed and snaps it to
			// storePosition (zero) once it is past it. At speed 0.3 and 0.25 each step is 0.075,
			// so from -1.5 it takes 21 steps.
			if (growItem.localPosition.y > storePosition.y)
			{
				growItem.localPosition = storePosition;
				bStartMove = false;
			}
			else 
			{
				growItem.localPosition += new Vector3(0, playerRunSpeed * triggerSpeed, 0);
			}
		}
    }
}
