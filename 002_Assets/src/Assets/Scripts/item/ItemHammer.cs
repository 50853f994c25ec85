/*
 * An obstacle that enables its Animator once it is within 100 units ahead of the player and sets
 * isIdle true. The animation freezes while the game is paused with HP above zero. A
 * pushDownDirection of Left turns the object 180 degrees about y.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemHammer : ItemObstruction
    {
		private Animator hammerAnimator;
		private int isIdle;
		
		private bool bHammerMove = false;

		public LeftRightDirection pushDownDirection = LeftRightDirection.NULL;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
			
			hammerAnimator = transform.GetComponent<Animator>();
			bHammerMove = false;
			
			if(pushDownDirection == LeftRightDirection.Left){
				transform.localEulerAngles = new Vector3(0, 180, 0);
			}
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
			
			if (!bHammerMove && transform.position.z < tPlayerPosition.z + 100)
			{
				bHammerMove = true;
				hammerAnimator.enabled = true;
				isIdle = Animator.StringToHash("isIdle");
				hammerAnimator.SetBool(isIdle, true);
				// ResetIsIdle clears the flag 0.2 s later, so isIdle is true only as a short
				// pulse.
				Invoke("ResetIsIdle", 0.2f);
			}
			
			if (bHammerMove && bPause && !bHPZero) 
			{
				hammerAnimator.speed = 0;
			}
			else{
				hammerAnimator.speed = 1;
			}
			
        }
		
		void ResetIsIdle()
		{
			hammerAnimator.SetBool(isIdle, false);
		}

        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }
    }
}
