/*
 * Obstacle that, once triggered, slides sideways along x between two edges found by raycasting on
 * enable. It reverses at each edge and spins tRollObject around z in step with the slide. Speed
 * follows the player's run speed and is eased, so the obstacle moves fastest in the middle of its
 * range and slowest near the edges.
 */
using UnityEngine;

namespace lanrivio
{
    public class Obstruct_LunZi : ItemObstruction
    {
		public Transform tRollObject;
		public LeftRightDirection direction = LeftRightDirection.NULL;
		public float fRollSpeed_Z = 1f;
		public float fMoveSpeed_X = 1f;
		public float fTriggerDistance = 50f;
		private RaycastHit hitInfo;
		private float fMin_X;
		private float fMax_X;

		private bool bStartRoll = false;
		private bool bTriggerMove = false;
		private float fGetHeroSpeed = 0f;
		private int iDirection = 0;
		private float fMoveAccelerate = 0f;

        /**  
         * OnEnable Method
         **/
		public override void DoOnEnable()
		{
			base.DoOnEnable();

			bTriggerMove = false;
			bStartRoll = false;

			{
				int iRaycastHitInfo = 0;

				// Probes up to 70 points, 0.05 apart, to the right. Each probe casts a 0.1-long
				// ray down on layer 9 from 0.05 above. Every hit on an object whose name starts
				// with Terrain_lyr moves fMax_X out, and the first miss ends the scan.
				for ( int i = 0; i < 70; i++)
				{
					iRaycastHitInfo = 1 << 9;

					if ( Physics.Raycast( transform.position + new Vector3( i * 0.05f, 0.05f, 0f), Vector3.down, out hitInfo, 0.1f, iRaycastHitInfo ) &&
					    hitInfo.collider.transform.name.StartsWith("Terrain_lyr", System.StringComparison.Ordinal))
					{
						fMax_X = hitInfo.point.x;
					}
					else
						break;
				}

				for ( int i = 0; i < 70; i++)
				{
					iRaycastHitInfo = 1 << 9;

					// Same probe to the left for fMin_X. If the very first probe misses, fMin_X
					// keeps whatever value it held before.
					if ( Physics.Raycast( transform.position + new Vector3( -i * 0.05f, 0.05f, 0f), Vector3.down, out hitInfo, 0.1f, iRaycastHitInfo ) &&
					    hitInfo.collider.transform.name.StartsWith("Terrain_lyr", System.StringComparison.Ordinal))
					{
						fMin_X = hitInfo.point.x;
					}
					else
						return;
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
				// Unlike the other obstacles here, this trigger reads mapParent's z rather than
				// this object's own z.
				if (mapParent.position.z < tPlayerPosition.z + fTriggerDistance )
				{
					bTriggerMove = true;
					bStartRoll = true;

					// With NULL, iDirection starts at 0. It changes only when an edge check in
					// RollAndMove fires.
					if ( direction == LeftRightDirection.Left)
						iDirection = -1;
					else if ( direction == LeftRightDirection.Right)
						iDirection = 1;
					else
						iDirection = 0;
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
				}
			}
		}

		void RollAndMove()
		{
			if ( playerRunSpeed > 0f)
				fGetHeroSpeed = playerRunSpeed;


			if ( transform.position.x >= fMax_X)
			{
				iDirection = -1;
			}
			if ( transform.position.x <= fMin_X)
			{
				iDirection = 1;
			}

			// Example: with fMin_X 0 and fMax_X 2, the factor is 0.25+0.2=0.45 at x 0.5, also 0.45
			// at x 1.5, and peaks at 0.7 at x 1. Outside the range the previous factor is kept.
			if ( transform.position.x >= fMin_X && transform.position.x <= fMax_X)
			{
				if ( transform.position.x - fMin_X < (fMax_X - fMin_X) * 0.5f)
				{
					fMoveAccelerate = ( transform.position.x - fMin_X) / (fMax_X - fMin_X) + 0.2f;
				}
				else
				{
					fMoveAccelerate = ( fMax_X - fMin_X - ( transform.position.x - fMin_X)) / (fMax_X - fMin_X) + 0.2f;
				}
			}

			transform.position += new Vector3( iDirection * fGetHeroSpeed * fMoveAccelerate * fMoveSpeed_X, 0f, 0f);
			// The rotation sign is opposite to the slide direction, so the spin follows the
			// direction of travel.
			tRollObject.localEulerAngles += new Vector3( 0f, 0f, -iDirection * fMoveAccelerate * fGetHeroSpeed * fRollSpeed_Z);
		}

		public override void DoOnDisable()
		{
			base.DoOnDisable();
		}

    }
}
