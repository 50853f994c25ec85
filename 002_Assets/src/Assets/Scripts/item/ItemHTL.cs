/*
 * An obstacle that starts running once it is within triggerDistance ahead of the player, following
 * layer-9 ground found by downward raycasts. Each unpaused update moves it along z by the last
 * positive player speed times fRunSpeed, forward or back according to runDirection. It drifts
 * sideways when there is no ground ahead, and deactivates itself below y -5.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemHTL : ItemObstruction
    {
		public float fRunSpeed = 0.5f;
		public float triggerDistance = 50;
		
		private RaycastHit hitInfo;
		
		private bool bGroundhit = false;
		private float fContactPointY = 0;
		private float position_z = 0;
		
		private bool bRunHTL = false;
		public  BackForwardDirection runDirection = BackForwardDirection.NULL;
		private bool bStartMove = false;
		private LangAnimator langAnimator;
		
		private float fMoveSpeed = 0.0f;
		
		private float move_X = 0.0f;
		
		public void SetStartMoveTrue(){
			position_z = transform.position.z;
			bStartMove = true;
		}
		
		public void SetDirection(BackForwardDirection _runDirection){
			runDirection = _runDirection;
		}
		
		public override void DoOnEnable()
		{
			base.DoOnEnable();
			SetDirection(runDirection);
			bRunHTL = false;
			bStartMove = false;
			
			fMoveSpeed = 0f;
			move_X =0f;
			
			// Obs_ChuiZiLang items skip the LangAnimator. Every other type needs one on the same
			// object, because DoOnDisable stops it again.
			if (itemType == ItemType.Obs_ChuiZiLang) {
			} else {
                langAnimator = GetComponent<LangAnimator> ();
                langAnimator.PlayAnim ();
			}
		}
		
        public override void DoUpdate()
        {
            base.DoUpdate();
			if (!bRunHTL &&  transform.position.z < tPlayerPosition.z + triggerDistance)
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

		
		void RunHTL()
		{
			// A zero or negative player speed keeps the previous value, so the runner does not
			// stop with the player.
			if (this.playerRunSpeed > 0) fMoveSpeed = this.playerRunSpeed;
			bGroundhit = Physics.Raycast(transform.position + new Vector3(0f, 0.2f,0),Vector3.down, out hitInfo, 20f, 1<<9);
			// When the probe 0.5 ahead hits, it is the last raycast to fill hitInfo, so the height
			// comes from that ground. When it misses, side probes at +0.7 and then -0.7 decide
			// bGroundhit and set the sideways drift.
			if (!Physics.Raycast(transform.position + new Vector3(0f, 0.6f,0.5f),Vector3.down, out hitInfo, 20f, 1<<9))
			{
				bGroundhit = Physics.Raycast(transform.position + new Vector3(0.7f, 0.6f,0),Vector3.down, out hitInfo, 20f, 1<<9);
				move_X = 0.7f;
				if (!bGroundhit)
				{
					bGroundhit = Physics.Raycast(transform.position + new Vector3(-0.7f, 0.6f,0),Vector3.down, out hitInfo, 20f, 1<<9);
					move_X = -0.7f;
				}
			}
			if (bGroundhit)
			{
				fContactPointY = hitInfo.point.y; //在前后 向前还是向后
			}else
			{
				// With no ground found, the item sinks by one move step per update, unless ground
				// lies 0.2 ahead.
				if (!Physics.Raycast(transform.position + new Vector3(0f, 0.2f,0.2f),Vector3.down, out hitInfo, 20f, 1<<9))
				fContactPointY -= fMoveSpeed * fRunSpeed;
			}

			if (runDirection == BackForwardDirection.FOWARD)
			{
				position_z += fMoveSpeed * fRunSpeed;
			}else
				position_z -= fMoveSpeed * fRunSpeed;
			
			// A Lerp with t = deltaTime adds move_X * deltaTime, e.g. 0.014 at 0.7 and 0.02 s.
			// move_X keeps its value until the next enable.
			transform.position = new Vector3(transform.position.x + Mathf.Lerp(0.0f,move_X,Time.deltaTime),fContactPointY, position_z);

			if (transform.position.y < -5.0f)
			{
				SetDeActive();
			}
		}

        public override void DoOnDisable()
        {
            base.DoOnDisable();
			bRunHTL = false;
			if (itemType == ItemType.Obs_ChuiZiLang) {
			} else {
				langAnimator.StopAnim();
			}
			
        }
    }
}
