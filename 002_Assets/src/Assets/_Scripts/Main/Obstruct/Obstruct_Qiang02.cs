/*
 * Obstacle made of pieces in tMoveObjectList that, once the player is within fTriggerDistance,
 * slides sideways starting from the first piece. Each time the slide passes another 0.7 lane, the
 * next piece is attached under the first piece at a trailing offset. The row moves on as one until
 * the slide reaches jumpJinBiViewCount times 0.7, then stops. Only the first piece's position is
 * driven directly.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    public class Obstruct_Qiang02 : ItemObstruction
    {
		private Transform tMoveParent;
		public LeftRightDirection direction = LeftRightDirection.NULL;
		public float fMoveSpeed_X = 1f;
		public float fTriggerDistance = 50f;

		public List<Transform> tMoveObjectList = new List<Transform>();
		
		private bool bStartMove = false;
		private bool bTriggerMove = false;
		private float fGetHeroSpeed = 0f;
		private int iCurrentMoveLane = 0;
		private bool bSetCurrentLane = false;
		private int iDirection = 0;
		private float fMoveX = 0f;

        /**  
         * OnEnable Method
         **/
		public override void DoOnEnable()
		{
			base.DoOnEnable();

			bTriggerMove = false;
			bStartMove = false;
			bSetCurrentLane = false;
			fMoveX = 0f;
			iCurrentMoveLane = 0;
			// Undoes earlier reparenting: every piece after the first goes back under the first
			// piece's parent.
			for ( int i = 1; i < tMoveObjectList.Count; i++)
				tMoveObjectList[i].parent = tMoveObjectList[0].parent;
		}
		
		/// <summary>
		/// Lays out the first jumpJinBiViewCount pieces 0.7 apart on local x. For example, a count
		/// of 3 places them at 2.1, 1.4 and 0.7. The list needs at least that many entries.
		/// </summary>
		public void DoJumpJinBiViewCount()
		{
			if ( jumpJinBiViewCount > 0)
			{
				for ( int i = 0; i < jumpJinBiViewCount; i++)
				{
					tMoveObjectList[i].localPosition = new Vector3( 0.7f * (jumpJinBiViewCount - i), 0f, 0f);
				}
			}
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
					bStartMove = true;
					// Makes the first StartMove call take lane 1, which selects the first piece as
					// the moving parent.
					bSetCurrentLane = true;

					// NULL leaves iDirection at its previous value, 0 when first used, so the row
					// then does not move sideways.
					if ( direction == LeftRightDirection.Left)
						iDirection = -1;
					if ( direction == LeftRightDirection.Right)
						iDirection = 1;
				}
			}

			if ( bStartMove == true)
			{
				if ( bPause == true && bHPZero == false)
				{

				}
				else
				{
					StartMove();
				}
			}
		}

		void StartMove()
		{
			if ( playerRunSpeed > 0f)
				fGetHeroSpeed = playerRunSpeed;

			fMoveX += fGetHeroSpeed * fMoveSpeed_X;

			// Clamping to the full width ends the slide at exactly jumpJinBiViewCount lanes.
			if ( fMoveX > jumpJinBiViewCount * 0.7f)
			{
				bStartMove = false;
				fMoveX = jumpJinBiViewCount * 0.7f;
			}

			// Example: with iDirection 1, once the lane counter reaches 3, piece 2 is attached
			// under the first piece at local x -1.4, trailing it.
			if ( fMoveX > iCurrentMoveLane * 0.7)
			{
				bSetCurrentLane = true;
			}

			if ( bSetCurrentLane == true)
			{
				bSetCurrentLane = false;
				iCurrentMoveLane +=1;

				if ( iCurrentMoveLane == 1)
				{
					tMoveParent = tMoveObjectList[0];
				}
				else
				{
					if ( tMoveObjectList.Count >= jumpJinBiViewCount)
					{
						tMoveObjectList[iCurrentMoveLane - 1].parent = tMoveParent;
						tMoveObjectList[iCurrentMoveLane - 1].localPosition = new Vector3( -iDirection * 0.7f * (iCurrentMoveLane - 1), 0f, 0f);
					}
				}
			}

			// Attached pieces are children of tMoveParent, so they follow this move without being
			// positioned themselves.
			tMoveParent.localPosition = new Vector3( iDirection * fMoveX, tMoveParent.localPosition.y, tMoveParent.localPosition.z);
		}

		public override void DoOnDisable()
		{
			base.DoOnDisable();
		}
    }
}
