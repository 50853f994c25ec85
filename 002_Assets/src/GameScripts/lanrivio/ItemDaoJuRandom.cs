/*
 * On enable, draws a random number to pick one of four item ids or nothing, then spawns the chosen
 * item at this position and uses it. The new item is added to the item list of each map tile whose
 * randomMapTileId matches this item's mapTileRandomId. This item then deactivates itself.
 */
using UnityEngine;

namespace lanrivio {
	public class ItemDaoJuRandom : Item {
		private int iHuDun = 1200101;
		private int iCiTie = 1200102;
		private int iMeiWei = 1200103;
		private int iWuDi = 1200106;
		public ItemDaoJuRandom ()
		{
		}
		
		public override void DoOnEnable() {
			base.DoOnEnable();
			// The integer overload of Random.Range excludes its maximum, so randomInt is 0 to 125.
			// The band 0 to 25 has 26 outcomes, and each later band has 25, so the odds are 26/126
			// for the first id and 25/126 for each of the others or for nothing.
			int randomInt = Random.Range(0,126);
			int itemId=0;
			if(randomInt <= 25) {
				itemId = iHuDun;
			}else if(randomInt>25 && randomInt<=50) {
				itemId = iCiTie;
			}else if(randomInt>50 && randomInt<=75) {
				itemId = iMeiWei;
			}else if(randomInt>75 && randomInt<=100) {
				itemId = iWuDi;
			}else if(randomInt>100 && randomInt<=125) {
				itemId = 0;
			}
			
			if(itemId > 0) {
				Item item = GameAssetPool.GetInstance().CreateItemById(itemId);
				item.transform.position = transform.position;
				item.mapTileRandomId = 10000 + mapTileRandomId;
				item.UseItem();
				for(int i = 0; i < mapController.mapTileArray.Length; i++) {
					if(mapController.mapTileArray[i].randomMapTileId == mapTileRandomId) {
						mapController.mapTileArray[i].itemList.Add(item);
					}
				}
			}
			SetDeActive();
		}
	}
}
