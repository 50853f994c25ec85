/*
 * Spawns pooled items on the ground 20 units ahead of the player along z. Each item's rotation is
 * zeroed, its scale set to one, and its transform passed to an optional static callback. GetPos
 * picks the spot by casting a ray straight down onto layer 9 only, and falls back to the player's
 * own height when nothing is hit. The two-item overload places the second item at a random side
 * offset of plus or minus (0.7, 0, 3) from the first and reports it through the second callback.
 */
using UnityEngine;


namespace lanrivio
{
	public static class ThrowItemController 
	{
		public delegate void ThrowItenTransHandler(Transform trans);

		/// <summary>
		/// Receives the first item of either overload; RefreshThrowItemTrans2 receives only the
		/// second item of the pair overload. A null value means nobody listens.
		/// </summary>
		public static ThrowItenTransHandler RefreshThrowItemTrans = null;
		public static ThrowItenTransHandler RefreshThrowItemTrans2 = null;
		/// <summary>
		/// Both raycasts write into this one shared field, so each result is read before the next
		/// cast overwrites it.
		/// </summary>
		private static RaycastHit hitInfo;

		public static void CreateItem(int itemId)
		{
			Item item = GameAssetPool.GetInstance().CreateItemById(itemId);		
			item.gameObject.transform.position = GetPos();
			item.gameObject.transform.localEulerAngles = Vector3.zero;
			item.gameObject.transform.localScale = Vector3.one;

			if(RefreshThrowItemTrans!=null)
			{
				RefreshThrowItemTrans(item.transform);
			}
		}

		public static void CreateItem(int itemId1, int itemId2)
		{
			Vector3 tPos = GetPos();
			Item item = GameAssetPool.GetInstance().CreateItemById(itemId1);
			item.gameObject.transform.position = tPos;
			item.gameObject.transform.localEulerAngles = Vector3.zero;
			item.gameObject.transform.localScale = Vector3.one;
			if(RefreshThrowItemTrans!=null)
			{
				RefreshThrowItemTrans(item.transform);
			}

			// Random.Range with ints excludes the upper bound, so this picks 0 or 1, giving side
			// +1 or -1 with equal odds.
			int iRandom = 1;
			if (Random.Range(0,2) == 1) iRandom = -1;
			// Probes for ground from tPos plus (0.7, 1, 0) on the chosen side and forces side -1
			// on a miss. For example, with tPos (0, 0, 20) and side +1, a hit puts the second item
			// at (0.7, 0, 23) and a miss puts it at (-0.7, 0, 17).
			if (!Physics.Raycast(tPos+iRandom*new Vector3(0.7f,1.0f,0), Vector3.down, out hitInfo, 50.0f,1 << 9)) iRandom = -1; 

			tPos += iRandom*new Vector3(0.7f,0,3);

			Item item1 = GameAssetPool.GetInstance().CreateItemById(itemId2);		
			item1.gameObject.transform.position = tPos;
			item1.gameObject.transform.localEulerAngles = Vector3.zero;
			item1.gameObject.transform.localScale = Vector3.one;
			if(RefreshThrowItemTrans2 != null) RefreshThrowItemTrans2(item1.transform);
		}

		private static Vector3 GetPos()
		{
			// The ray starts 1 unit above and 20 ahead of the player and reaches 50 units down, so
			// ground up to 49 units below the player is found.
			if (Physics.Raycast(PlayerController.GetInstance().GetPlayerPositon()+new Vector3(0,1.0f,20), Vector3.down, out hitInfo, 50.0f,1 << 9))
			{
				return hitInfo.point;
			}
			else
				return PlayerController.GetInstance().GetPlayerPositon()+new Vector3(0,0,20);
		}
	}
}
