/*
 * Obstacle that, once the player is within fTriggerDistance, spins tRollObject and, after
 * fDelayTime seconds, lifts the whole object using a vertical speed held in tempPull.
 * iKeepFlayFlag tracks the phase: 0 rises while fUpGravity slows it, 1 hovers for fKeepFlyTime, 2
 * falls under fDownGravity, and 3 climbs steadily when bFly holds the speed at fKeepFlySpeed. The
 * object never drops below the height recorded on enable. Without bFly, tRollObject climbs on its
 * own while the body falls. The shadow is pinned where it was at trigger time.
 */
using UnityEngine;

namespace lanrivio
{
    public class Obstruct_LuoXuanJiang : ItemObstruction
    {
		//下坠的物体
		public Transform tRollObject;
		public bool bFly = false;
		public float fTriggerDistance = 12f;
		public float fRollSpeed_Z = 1f;
		public float fRollFlySpeed_Y = 1f;
		public float fRollFlySpeedAccelerate = 1f;
		public float fPull = 5f;
		public float fUpGravity = 1f;
		public float fDownGravity = 1f;
		public float fKeepFlyTime = 1f;
		public float fDelayTime = 1f;
		public float fKeepFlySpeed = 0.2f;

		private bool bStartRoll = false;
		private bool bTriggerMove = false;
		private float fGetHeroSpeed = 0f;
		private float fStartHight = 0f;
		private float fStartRollHight = 0f;
		private float tempPull = 0f;
		private float tempDelayTime = 0f;
		private bool bDelayTimeFlag = false;
		private float tempHight = 0f;
		private float tempKeepFlyTime = 0f;
		private int iKeepFlayFlag = 0;
		private float tempRollFlySpeed_Y = 0f;
		private float tempRollFlyHight = 0f;

		private Vector3 shadowStartPos;

		public override void DoStart()
		{
			base.DoStart();

			fStartHight = transform.position.y;
			fStartRollHight = tRollObject.localPosition.y;
		}

        /**  
         * OnEnable Method
         **/
		public override void DoOnEnable()
		{
			base.DoOnEnable();

			bTriggerMove = false;
			bStartRoll = false;

			// Re-read on every enable, so the lift is measured from wherever the object sits now.
			fStartHight = transform.position.y;

			Reset();
		}

        /**  
         * Update Method
         **/
		public override void DoUpdate()
		{
			base.DoUpdate();

			if ( bTriggerMove == false)
			{
				if (transform.position.z < tPlayerPosition.z + fTriggerDistance )
				{
					bTriggerMove = true;
					bStartRoll = true;

					tempPull = fPull;

					if(shadow != null)
					{
						// The shadow position is captured at trigger time, and Shadow() writes it
						// back each update, so the shadow stays put while the object rises.
						shadowStartPos = shadow.position;
					}
				}
			}

			if ( bStartRoll == true)
			{
				if ( bPause == true && bHPZero == false)
				{

				}
				else
				{
					RollAndMove();
					Shadow();
				}
			}
		}

		void RollAndMove()
		{
			if ( playerRunSpeed > 0f)
				fGetHeroSpeed = playerRunSpeed;

			// Spinning starts at the trigger and continues through the delay before lifting.
			tRollObject.localEulerAngles += new Vector3( 0f, 0f, fGetHeroSpeed * fRollSpeed_Z);

			if ( bDelayTimeFlag == false)
			{
				tempDelayTime += Time.deltaTime;

				if ( tempDelayTime > fDelayTime)
				{
					bDelayTimeFlag = true;
					tempDelayTime = 0f;
				}
			}

			if ( bDelayTimeFlag == true)
			{
				// Phases 0 and 2 change tempPull. Phases 1 and 3 leave it constant, so the height
				// holds steady or climbs at a fixed rate.
				if ( iKeepFlayFlag == 0)
				{
					tempPull -= fUpGravity * Time.deltaTime;
				}
				
				if ( iKeepFlayFlag == 2)
				{
					tempPull -= fDownGravity * Time.deltaTime;
				}

				if ( bFly == true)
				{
					// With bFly, the speed never drops below fKeepFlySpeed. Phase 3 then lasts
					// indefinitely, and the hover and fall phases never start.
					if ( tempPull < fKeepFlySpeed)
					{
						tempPull = fKeepFlySpeed;
						iKeepFlayFlag = 3;
					}
				}

				// Example: with fPull 5 and fUpGravity 1, the speed reaches zero after about 5
				// seconds, having added about 12.5 to tempHight. The object then hovers for
				// fKeepFlyTime.
				if ( tempPull < 0f && iKeepFlayFlag == 0)
				{
					tempPull = 0f;
					iKeepFlayFlag = 1;
					// Records tRollObject's world y at the start of the hover. The fall branch
					// below raises tRollObject upward from this value.
					tempRollFlyHight = tRollObject.position.y;
				}

				if ( iKeepFlayFlag == 1)
				{
					tempKeepFlyTime += Time.deltaTime;
					
					if ( tempKeepFlyTime > fKeepFlyTime)
					{
						iKeepFlayFlag = 2;
					}
				}

				tempHight += tempPull * Time.deltaTime;

				// Clamps the height so the falling object settles at fStartHight instead of going
				// below it.
				if ( tempHight < 0f)
				{
						tempHight = 0f;
				}

				if( tempHight >= 0f)
					transform.position = new Vector3( transform.position.x, fStartHight + tempHight, transform.position.z);

				if ( bFly == false)
				{
					if ( tempPull < 0f)
					{
						// The rise per update is fRollFlySpeed_Y times fRollFlySpeedAccelerate
						// times run speed. It is not scaled by deltaTime.
						tempRollFlySpeed_Y = fRollFlySpeed_Y * fRollFlySpeedAccelerate;
						tempRollFlyHight += tempRollFlySpeed_Y * fGetHeroSpeed;
							
						tRollObject.position = new Vector3(tRollObject.position.x, tempRollFlyHight, tRollObject.position.z);
					}
				}
			}
		}

		void Reset()
		{
			// Returns tRollObject to its parent's origin and resets every timer and the phase to
			// their starting values.
			tRollObject.localPosition = Vector3.zero;
			tempPull = fPull;
			tempHight = 0f;
			tempKeepFlyTime = 0f;
			tempDelayTime = 0f;
			tempRollFlyHight = 0f;

			bDelayTimeFlag = false;
			iKeepFlayFlag = 0;
		}

		public override void DoOnDisable()
		{
			base.DoOnDisable();
		}

		private void Shadow()
		{
			if(shadow != null)
            {
				shadow.position = shadowStartPos;
			}
		}

    }
}
