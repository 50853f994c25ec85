/*
 * A flying obstacle. Once it is within triggerDistance ahead of the player, it records its z and
 * height. Then on each unpaused update it moves along z by the last positive player speed times
 * fFlySpeed, going backwards unless direction is FOWARD.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemHTLFly : ItemObstruction
    {
		private float fPingPong; 
		
		public float triggerDistance = 50;
		
		public float fFlySpeed = 1f;
		
		public float fFlyArrange = 1f;
		
		public float fPingPongSpeed = 3f;
		
		public BackForwardDirection direction = BackForwardDirection.NULL;
		
		private bool bRunHTL = false;
		private bool bStartMove = false;
		
		private float fMoveSpeed = 0f;
		
		private float position_z = 0;
		
		private float fFlyHight = 0f;
		
		public void SetStartMoveTrue(){
			position_z = transform.position.z;
			fFlyHight = transform.position.y;
			bStartMove = true;
		}
		
		
		public override void DoOnEnable()
		{
			base.DoOnEnable();
			bStartMove = false;
			bRunHTL = false;
		}
		
        public override void DoUpdate()
        {
            base.DoUpdate();
			
			if (!bRunHTL && transform.position.z < (tPlayerPosition.z + triggerDistance))
			{
				bRunHTL = true;
				SetStartMoveTrue();
			}
			
			if (bStartMove)
			{
				if (bPause && !bHPZero) return;
				RunHTL();
			}
			
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }
		
		void RunHTL()
		{
			if (this.playerRunSpeed > 0) fMoveSpeed = this.playerRunSpeed;

			if (direction == BackForwardDirection.FOWARD)
			{
				position_z += fMoveSpeed * fFlySpeed;
			}else
				position_z -= fMoveSpeed * fFlySpeed;
			
			// PingPong over a length of 1 bobs the height between fFlyHight and fFlyHight +
			// fFlyArrange. At an fPingPongSpeed of 3, one up-and-down cycle takes 2/3 of a second.
			fPingPong =  Mathf.PingPong(Time.time * fPingPongSpeed, 1f);
			
			transform.position = new Vector3(transform.position.x, fFlyHight + fPingPong * fFlyArrange , position_z);
		}
    }
}
