/*
 * Pickup tile that takes its reward type from the session queue each time it is enabled and pays
 * it once when the player passes close by. The hit window is 1 unit in x and, in z, 0.2 plus the
 * player's current speed, so it widens as the player speeds up. On the first hit GetBox grants the
 * reward and the session's box-tile positions advance. GetBox maps each type to a chest count, a
 * score bonus with a matching Tiaozi value, or diamonds; types it does not list grant nothing.
 */
using UnityEngine;

namespace lanrivio
{
	class TileBoxSingle : MonoBehaviour
	{
		public TileBoxTypeEnum tileBoxType;
		private bool bGetBox = false;

		void OnEnable()
		{
			tileBoxType = PlayerSession.GetInstance().GetBoxTypeFromQueue();
			// Clearing the flag lets a pooled, re-enabled tile pay out again with its newly queued
			// type.
			bGetBox = false;
		}

		void FixedUpdate()
		{
			PlayerController player = PlayerController.GetInstance();
			if (!bGetBox && Mathf.Abs(transform.position.z - player.GetPlayerPositon().z) < (0.2f + player.GetRealSpeed())
				&& Mathf.Abs(transform.position.x - player.GetPlayerPositon().x) < 1f) {
				bGetBox = true;
				GetBox();
				PlayerSession session = PlayerSession.GetInstance();
				session.EnterGetBoxTile();
				// The start takes the old NextBoxPos before it advances: NextBoxPos 1500 gives
				// StartBoxTilePos 1500, NextBoxPos 2000 and RealBoxTilePos 0.
				session.StartBoxTilePos = session.NextBoxPos;
				session.NextBoxPos += 500;
				session.RealBoxTilePos = 0;
			}
		}

		public void GetBox()
		{
			switch(tileBoxType)
			{
			case TileBoxTypeEnum.BoxType_DiJiBox:
				PlayerSession.GetInstance().AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.DiJiBox);
				break;
			case TileBoxTypeEnum.BoxType_ZhongJiBox:
				PlayerSession.GetInstance().AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.ZhongJiBox);
				break;
			case TileBoxTypeEnum.BoxType_GaoJiBox:
				PlayerSession.GetInstance().AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum.GaoJiBox);
				break;
			case TileBoxTypeEnum.BoxType_DiJiDeFen:
				PlayerSession.GetInstance().AddScore(1000);
				PlayerSession.GetInstance().Tiaozi=1000;
				break;
			case TileBoxTypeEnum.BoxType_ZhongJiDeFen:
				PlayerSession.GetInstance().AddScore(2000);
				PlayerSession.GetInstance().Tiaozi=2000;
				break;
			case TileBoxTypeEnum.BoxType_GaoJiDeFen:
				PlayerSession.GetInstance().AddScore(5000);
				PlayerSession.GetInstance().Tiaozi=5000;
				break;
			case TileBoxTypeEnum.BoxType_DiJiDiamand:
				PlayerSession.GetInstance().AddCollect_Diamand_Count(1);
				break;
			case TileBoxTypeEnum.BoxType_ZhongJiDiamand:
				PlayerSession.GetInstance().AddCollect_Diamand_Count(2);
				break;
			case TileBoxTypeEnum.BoxType_GaoJiDiamand:
				PlayerSession.GetInstance().AddCollect_Diamand_Count(5);
				break;
			}
		}
	}
}
