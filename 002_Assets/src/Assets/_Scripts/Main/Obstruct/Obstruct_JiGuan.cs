/*
 * Obstacle with two pieces that rise along their local z axis once the player comes within
 * fTriggerDistance. The first piece climbs until first_Hight. The second starts only after the
 * first has passed fSpace_Hight, then climbs until second_Hight. Growth per update scales with the
 * player's run speed. DoOnEnable resets both pieces to their recorded resting z each time the
 * object is enabled, so the motion replays from the start.
 */
using UnityEngine;

namespace lanrivio
{
    public class Obstruct_JiGuan : ItemObstruction
    {
		public Transform firstMoveObject;
		public Transform secondMoveObject;
		public float fUpSpeed = 1f;
		public float fUpAccelerate = 0.1f;
		public float fTriggerDistance = 50f;
		public float first_Hight = 0.5f;
		public float second_Hight = 0.3f;
		public float fSpace_Hight = 0.3f;

		private bool bTriggerMove = false;
		private bool bStartUp = false;
		private float fGetHeroSpeed = 0f;
		private float  firstStartHight = 0f;
		private float  secondStartHight = 0f;
		private bool bFisrtEnd = false;
		private bool bSecondEnd = false;
		private float fFirstUpHightValue = 0f;
		private float fSecondUpHightValue = 0f;
		private bool bGetStartHight = false;

        /**  
         * OnEnable Method
         **/
		public override void DoOnEnable()
		{
			base.DoOnEnable();

			bStartUp = false;
			bTriggerMove = false;
			bFisrtEnd = false;
			bSecondEnd = false;
			fFirstUpHightValue = 0f;
			fSecondUpHightValue = 0f;

			// Start heights are captured only on the first enable and reused afterwards, so the
			// pieces must be at rest at that moment.
			if ( bGetStartHight == false)
			{
				bGetStartHight = true;
				firstStartHight = firstMoveObject.localPosition.z;
				secondStartHight = secondMoveObject.localPosition.z;
			}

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
					bStartUp = true;
				}
			}

			if ( bStartUp == true)
			{
				// Movement halts only while paused with HP not zero. With HP at zero, the pieces
				// keep moving even when paused.
				if ( bPause == true && bHPZero == false)
				{
				}
				else
				{
					StartUp();
				}
			}

		}

		void Reset()
		{
			bFisrtEnd = false;
			bSecondEnd = false;
			fFirstUpHightValue = 0f;
			fSecondUpHightValue = 0f;
			
			firstMoveObject.localPosition = new Vector3( firstMoveObject.localPosition.x, firstMoveObject.localPosition.y, firstStartHight);
			secondMoveObject.localPosition = new Vector3( secondMoveObject.localPosition.x, secondMoveObject.localPosition.y, secondStartHight);
		}

		void StartUp()
		{
			// Keeps the last positive run speed, so the pieces continue at that rate if the
			// player's speed drops to zero.
			if ( playerRunSpeed > 0f)
				fGetHeroSpeed = playerRunSpeed;

				// Example: with fUpSpeed 1, a run speed of 0.2 and fUpAccelerate 0.1, the value
				// gains 0.02 per update. It passes fSpace_Hight 0.3 around the 16th update and
				// reaches first_Hight 0.5 after 25 updates.
				fFirstUpHightValue += fUpSpeed * fGetHeroSpeed * fUpAccelerate;
			
				// The last position written is just below the limit; the piece is not snapped to
				// first_Hight.
				if ( fFirstUpHightValue < first_Hight)
				{
					firstMoveObject.localPosition = new Vector3( firstMoveObject.localPosition.x, firstMoveObject.localPosition.y, firstStartHight + fFirstUpHightValue);
				}
				else
				{
					bFisrtEnd = true;
				}

				if ( fFirstUpHightValue > fSpace_Hight)
				{
					fSecondUpHightValue += fUpSpeed * fGetHeroSpeed * fUpAccelerate;

				        if ( fSecondUpHightValue < second_Hight)
				        {
					        secondMoveObject.localPosition = new Vector3( secondMoveObject.localPosition.x, secondMoveObject.localPosition.y, secondStartHight + fSecondUpHightValue);
				        }
				        else
				        {
					        bSecondEnd = true;
				        }
			}

				// Both flags are needed to stop. Until then fFirstUpHightValue keeps growing, but
				// the first piece no longer moves.
				if ( bFisrtEnd == true && bSecondEnd == true)
				{
					bStartUp = false;
				}
		}

		public override void DoOnDisable()
		{
			base.DoOnDisable();
		}
    }
}
