/*
 * Manages one reusable map segment. InitData or InitDataFuBen first runs InitStart, which caches
 * the singletons, reads mirroring from the sign of the x scale and starts showing scenery. They
 * then pick a difficulty bucket, build world-space checkpoints and choose an item config plan. The
 * plan's items are spawned through GameAssetPool. Scenery under viewObjectList is merged into one
 * mesh per group the first time it is shown. BImageMap must set the scale before InitData, because
 * the mirror flag is read from it. Teardown methods cancel pending spawns, then either destroy the
 * tile or park it at x = -1000 for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio{
	public class MapTile : MonoBehaviour
	{
		/// <summary>
		/// Groups whose Item children are reused rather than spawned; InitData re-enables each
		/// group and calls UseItem on every child.
		/// </summary>
		public List<Transform> itemGroupList;
		public int tileId = 0;
		public MapTileType mapTileType = MapTileType.NORMALL;
		public bool bAllowImage = true;
		public bool isEasyMap = false;
		public bool isGuide = false;
		/// <summary>
		/// Fixed nominal length returned by GetMapTileLength; the local variable in CheckPoint
		/// shadows it.
		/// </summary>
		private int length = 50;
		/// <summary>
		/// Defaults to 50 and is overwritten from the path drawer's fPathLength only for XIAGU and
		/// StartMap tiles.
		/// </summary>
		private float fPathLengthReal = 50.0f;
		private MapController mapController;
		private InGameScript inGameScript;
		private GameAssetPool gameAssetPool;
		private GameObject goCPsGroup;
		[HideInInspector]
		public Vector3[] CPPositions ;
		[HideInInspector]
		public Vector3[] itemPositionList;
		[HideInInspector]
		public Vector3[] itemRotationList;
		[HideInInspector]
		public Vector3[] itemScaleList;
		public int[] itemIdList;
		[HideInInspector]
		public int[] jumpJinBiViewCount;
		[HideInInspector]
		private bool bImage  = false;
		private bool bUseNow = false;
		/// <summary>
		/// Default checkpoints 50 apart along z, shifted by mapTotalDistance in CheckPoint; for
		/// example, a distance of 200 gives z = 150, 200, 250 and 300.
		/// </summary>
		private static Vector3[] CPPositionsStore = new Vector3[4]{
			new Vector3(0f,0f,-50f),
			new Vector3(0f,0f,0f),
			new Vector3(0f,0f,50f),
			new Vector3(0f,0f,100f)
		};
		/// <summary>
		/// Stamped on every spawned item as mapTileRandomId.
		/// </summary>
		public int randomMapTileId = 1;
		/// <summary>
		/// Read by GetItemDifficult: at or above 0.15, 0.18 and 0.21 it selects difficulty 15, 20
		/// and 25.
		/// </summary>
		public float fSpeed = 0.0f;
		public 	List<ItemConfigPlan> itemConfigPlanList = new List<ItemConfigPlan>();
		private ItemConfigPlan plan;
		private List<ItemConfigPlan> planList;
		private PathLineDrawerCustom pldc;
		/// <summary>
		/// Persists across reuse; GetItemDifficult does not assign it when fSpeed is below 0.15 and
		/// neither guide nor easy applies, so the earlier value stays.
		/// </summary>
		private ItemPlanDifficultEnum itemPlanDifficultId = ItemPlanDifficultEnum.ItemDifficultId_0;
		private float mapTotalDistance  = 0.0f;
		public Transform[] viewObjectList;
		public CameraPoint[] cameraPointArray;
		public List<Item> itemList = new List<Item>();
		[HideInInspector]
		public bool bDontCreateItem = false;
		/// <summary>
		/// Draw pools, one per difficulty. CheckItemSpawn refills a pool from itemConfigPlanList
		/// when it is empty and removes each plan it draws, so every matching plan is used once
		/// before any repeats.
		/// </summary>
		private List<ItemConfigPlan> difficult_0_configPlanList  = new List<ItemConfigPlan>();
		private List<ItemConfigPlan> difficult_15_configPlanList = new List<ItemConfigPlan>();
		private List<ItemConfigPlan> difficult_20_configPlanList = new List<ItemConfigPlan>();
		private List<ItemConfigPlan> difficult_25_configPlanList = new List<ItemConfigPlan>();
		private List<ItemConfigPlan> easyPlanList  = new List<ItemConfigPlan>();
		private List<ItemConfigPlan> guidePlanList = new List<ItemConfigPlan>();
		#region IEnumerator ViewObjectIEnumerator()
		/// <summary>
		/// Used once combining has finished: sets each view object to BUseNow, one every 0.2 s.
		/// </summary>
		IEnumerator ViewObjectIEnumerator()
		{
			foreach (Transform child in viewObjectList) {
				yield return new WaitForSeconds(0.2f);
				child.gameObject.SetActive(BUseNow);
			}
		}
		#endregion IEnumerator ViewObjectIEnumerator()
		public void SetBImage(bool b)
		{
			bImage = b;
		}

		public bool GetBImage()
		{
			return bImage;
		}
	
		public bool BUseNow {
			get {
				return bUseNow;
			}
			set {
				bUseNow = value;
			}
		}
		void Awake()
		{
		}
		/// <summary>
		/// Called at the start of both init paths, so the singletons are cached before
		/// mapController is used. A negative x scale, set by BImageMap, marks the tile as mirrored
		/// for CheckItemSpawn.
		/// </summary>
		void InitStart()
		{
			BUseNow = true;
			inGameScript        = InGameScript.GetInstance();
			gameAssetPool       = GameAssetPool.GetInstance();
			mapController       = MapController.GetInstance();
			if (transform.localScale.x < 0) {
				SetBImage (true);
			} else {
				SetBImage (false);
			}
			for(int i = 0;i < cameraPointArray.Length;i++){
				cameraPointArray[i].InitData();
			}
			ViewObject();
		}
		/// <summary>
		/// Guide tiles are never mirrored. When bImage is true but bAllowImage is false, the scale
		/// is left as it was.
		/// </summary>
		public void BImageMap(bool bImage)
		{
			if (PlayerSession.GetInstance ().IsGuideTile)
			bImage = false;
			if (bImage) {
				if(bAllowImage){
					transform.localScale = new Vector3 (-1,1,1);
				}
			} else {
				transform.localScale = new Vector3 (1,1,1);
			}
		}
		/// <summary>
		/// The first call starts the mesh combine, which itself shows the groups when done; calls
		/// made while it runs return at once. Later calls only stagger the visibility.
		/// </summary>
		public void ViewObject()
		{
			if(!bCombineFinished){
				if(bCombineStart)return;
				CombineMesh();
			}
			else{
				StartCoroutine(ViewObjectIEnumerator());
			}
		}
		public void ViewObjectFalse()
		{
			for(int i = 0;i < viewObjectList.Length;i++){
				if (viewObjectList [i] != null)
					viewObjectList [i].gameObject.SetActive (false);
			}
		}
		/// <summary>
		/// Order matters: InitStart caches mapController before the distance is read, and pldc must
		/// be found before CheckPoint reads it.
		/// </summary>
		public void InitData()
		{
			InitStart ();
			itemList.Clear ();
			GetItemDifficult ();
			mapTotalDistance =  mapController.GetMapTotalDistance ();
			// Only these tile types take their path from a child whose name contains
			// "CheckPoints"; if several match, the last one wins.
			if (mapTileType == MapTileType.XIAGU || mapTileType == MapTileType.StartMap) {
				foreach (Transform child in transform) {
					if (child.name.Contains ("CheckPoints"))
						goCPsGroup = child.gameObject;
				}
				pldc = goCPsGroup.GetComponent<PathLineDrawerCustom>();
				fPathLengthReal = pldc.fPathLength;
			}
			// Reactivates hand-placed item groups; every child of a group must carry an Item
			// component.
			if(itemGroupList.Count > 0){
				for (int i = 0; i < itemGroupList.Count; i++) {
					itemGroupList [i].gameObject.SetActive (true);
					foreach (Transform child in itemGroupList[i]) {
						child.GetComponent<Item> ().UseItem ();
					}
				}
			}
			CheckPoint ();
			CheckItemSpawn ();
		}
	
		/// <summary>
		/// Same sequence as InitData, but the caller supplies the distance and itemGroupList is not
		/// touched.
		/// </summary>
		public void InitDataFuBen(float distance)
		{
			InitStart ();
			itemList.Clear ();
			GetItemDifficult ();
			mapTotalDistance =  distance;
			if (mapTileType == MapTileType.XIAGU || mapTileType == MapTileType.StartMap) {
				foreach (Transform child in transform) {
					if (child.name.Contains ("CheckPoints"))
						goCPsGroup = child.gameObject;
				}
				pldc = goCPsGroup.GetComponent<PathLineDrawerCustom>();
				fPathLengthReal = pldc.fPathLength;
			}
			CheckPoint ();
			CheckItemSpawn ();
		}
		/// <summary>
		/// Guide takes priority, then easy mode while the tile is below z = 500, then speed; for
		/// example, fSpeed 0.19 selects ItemDifficultId_20.
		/// </summary>
		private void GetItemDifficult()
		{
			if (isGuide && PlayerSession.GetInstance ().IsGuideTile) {
				itemPlanDifficultId = ItemPlanDifficultEnum.guide;
			} else if(isEasyMap && transform.position.z < 500){
				itemPlanDifficultId = ItemPlanDifficultEnum.easyConfig;
			}else{
				if(fSpeed >= 0.15f && fSpeed < 0.18f)itemPlanDifficultId = ItemPlanDifficultEnum.ItemDifficultId_15;
				if(fSpeed >= 0.18f && fSpeed < 0.21f)itemPlanDifficultId = ItemPlanDifficultEnum.ItemDifficultId_20;
				if(fSpeed >= 0.21f)                  itemPlanDifficultId = ItemPlanDifficultEnum.ItemDifficultId_25;
			}
		}
		void OnDisable()
		{
			StopCoroutine("CheckItemSpawn");
		}
		public void CreateItemForFuBen()
		{
			ViewItemImmediately ();
		}	
		/// <summary>
		/// Chooses one plan and prepares the per-item arrays; does nothing when itemConfigPlanList
		/// is empty.
		/// </summary>
		private void CheckItemSpawn()
		{
			int i = 0;
			if (itemConfigPlanList.Count > 0) {
				plan = null;
				if (mapTileType != MapTileType.FUBEN) {
					// A nonzero id from mapController forces the plan with that planId and
					// bypasses difficulty selection.
					if(mapController.GetPostItemId() != 0){
						for(i = 0;i < itemConfigPlanList.Count;i++){
							if(itemConfigPlanList[i].planId == mapController.GetPostItemId()){
								plan = itemConfigPlanList[i];
								break;
							}
						}
					}
					if (plan == null) {
						// Each case draws at random and removes the plan from its pool. For
						// example, with three plans at difficulty 15, the first three tiles get
						// each plan once in random order, and the fourth refills the pool.
						switch (itemPlanDifficultId) {
						case ItemPlanDifficultEnum.ItemDifficultId_0:
							if (difficult_0_configPlanList.Count > 0) {
								int index = Random.Range (0, difficult_0_configPlanList.Count);
								plan = difficult_0_configPlanList [index];
								difficult_0_configPlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										difficult_0_configPlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (difficult_0_configPlanList.Count > 0) {
									int index = Random.Range (0, difficult_0_configPlanList.Count);
									plan = difficult_0_configPlanList [index];
									difficult_0_configPlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						case ItemPlanDifficultEnum.ItemDifficultId_15:
							if (difficult_15_configPlanList.Count > 0) {
								int index = Random.Range (0, difficult_15_configPlanList.Count);
								plan = difficult_15_configPlanList [index];
								difficult_15_configPlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										difficult_15_configPlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (difficult_15_configPlanList.Count > 0) {
									int index = Random.Range (0, difficult_15_configPlanList.Count);
									plan = difficult_15_configPlanList [index];
									difficult_15_configPlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						case ItemPlanDifficultEnum.ItemDifficultId_20:
							if (difficult_20_configPlanList.Count > 0) {
								int index = Random.Range (0, difficult_20_configPlanList.Count);
								plan = difficult_20_configPlanList [index];
								difficult_20_configPlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										difficult_20_configPlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (difficult_20_configPlanList.Count > 0) {
									int index = Random.Range (0, difficult_20_configPlanList.Count);
									plan = difficult_20_configPlanList [index];
									difficult_20_configPlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						case ItemPlanDifficultEnum.ItemDifficultId_25:
							if (difficult_25_configPlanList.Count > 0) {
								int index = Random.Range (0, difficult_25_configPlanList.Count);
								plan = difficult_25_configPlanList [index];
								difficult_25_configPlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										difficult_25_configPlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (difficult_25_configPlanList.Count > 0) {
									int index = Random.Range (0, difficult_25_configPlanList.Count);
									plan = difficult_25_configPlanList [index];
									difficult_25_configPlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						case ItemPlanDifficultEnum.easyConfig:
							if (easyPlanList.Count > 0) {
								int index = Random.Range (0, easyPlanList.Count);
								plan = easyPlanList [index];
								easyPlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										easyPlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (easyPlanList.Count > 0) {
									int index = Random.Range (0, easyPlanList.Count);
									plan = easyPlanList [index];
									easyPlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						case ItemPlanDifficultEnum.guide:
							if (guidePlanList.Count > 0) {
								int index = Random.Range (0, guidePlanList.Count);
								plan = guidePlanList [index];
								guidePlanList.RemoveAt (index);
							} else {
								for (int m = 0; m < itemConfigPlanList.Count; m++) {
									if (itemConfigPlanList [m].itemPlanDifficultId == itemPlanDifficultId) {
										guidePlanList.Add (itemConfigPlanList [m]);
									}
								}
								if (guidePlanList.Count > 0) {
									int index = Random.Range (0, guidePlanList.Count);
									plan = guidePlanList [index];
									guidePlanList.RemoveAt (index);
								} else {
									Debug.Log("without matching itemConfigPlan current difficult is" +itemPlanDifficultId);
								}
							}
							break;
						}
					}
				
				} else {
					//副本
					for (i = 0; i < itemConfigPlanList.Count; i++) {
						if (itemConfigPlanList [i].planId == inGameScript.GetFuBenItemConfigPlanId ()) {
							plan = itemConfigPlanList [i];
							break ;
						}
					}
					// Dungeon tiles instead look up the plan id given by inGameScript.
					if(plan == null)Debug.Log("without fuBen itemPlan id :" + inGameScript.GetFuBenItemConfigPlanId());
				}
				// When no plan matched, nothing is spawned and the arrays keep their previous
				// contents.
				if(plan == null){
					
					return;
				}
				// itemPositionList sets the count; the plan's rotation and id arrays are indexed
				// up to the same length. Jump counts and scales are optional: if absent, counts
				// stay 0 and scale is Vector3.one.
				int num = plan.itemPositionList.Length;

				// Hands plan.postId to mapController through SetPostItemId, the same object the
				// forced-id lookup above reads from.
				mapController.SetPostItemId(plan.postId);
				jumpJinBiViewCount = new int[num];
			
				itemPositionList = new Vector3[num];
				itemRotationList = new Vector3[num];
				itemScaleList    = new Vector3[num];
				itemIdList       = new int[num];
				for (i = 0; i < num; i++) {
					if (plan.jumpJinBiViewCount.Length > 0) {
						jumpJinBiViewCount [i] = plan.jumpJinBiViewCount [i];
					}
					itemPositionList [i] = plan.itemPositionList [i];
					// Plan z is relative to the tile, so the tile's world z is added; a plan z of
					// 12 on a tile at z = 300 gives 312.
					itemPositionList [i].z = plan.itemPositionList [i].z + transform.position.z;
					itemRotationList [i] = plan.itemRotationList [i];
					if (plan.itemScaleList.Length > 0)
						itemScaleList [i] = plan.itemScaleList [i];
					else {
						itemScaleList [i] = Vector3.one;
					}
					// Only dungeon and award-moment tiles offset x and y, by positions supplied by
					// inGameScript.
					if (mapTileType == MapTileType.FUBEN) {
						itemPositionList [i].x = plan.itemPositionList [i].x + inGameScript.GetFuBenPos ().x;
						itemPositionList [i].y = plan.itemPositionList [i].y + inGameScript.GetFuBenPos ().y;
					}
					if (mapTileType == MapTileType.AWARDMOMENT) {
						itemPositionList [i].x = plan.itemPositionList [i].x + inGameScript.GetAwardMomentPos ().x;
						itemPositionList [i].y = plan.itemPositionList [i].y + inGameScript.GetAwardMomentPos ().y;
					}
				}
				for (i = 0; i < plan.itemIdList.Length; i++) {
					itemIdList [i] = plan.itemIdList [i];
				}
				// Mirroring negates x and the y rotation, and swaps each listed pair of ids so one
				// variant replaces the other.
				if (GetBImage ()) {
					for (i = 0; i < itemPositionList.Length; i++) {
						itemPositionList [i].x = -itemPositionList [i].x;
						itemRotationList [i].y = -itemRotationList [i].y;
						if (itemIdList [i] == 1500101 || itemIdList [i] == 1500102) {
							if (itemIdList [i] == 1500101)
								itemIdList [i] = 1500102;
							else
								itemIdList [i] = 1500101;
							
							//转头处理
							if (itemIdList [i] == 1500102) {
								// For the first pair, the y rotation is then set outright after
								// the swap instead of keeping the negated value.
								itemRotationList [i].y = 180;
							} else {
								itemRotationList [i].y = 0;
							}
						}
					
						if (itemIdList [i] == 1500139 || itemIdList [i] == 1500140) {
							if (itemIdList [i] == 1500139)
								itemIdList [i] = 1500140;
							else
								itemIdList [i] = 1500139;
						}
						if (itemIdList [i] == 1500141 || itemIdList [i] == 1500142) {
							if (itemIdList [i] == 1500141)
								itemIdList [i] = 1500142;
							else
								itemIdList [i] = 1500141;
						}
						if (itemIdList [i] == 1500151 || itemIdList [i] == 1500152) {
							if (itemIdList [i] == 1500151)
								itemIdList [i] = 1500152;						
							else
								itemIdList [i] = 1500151;
						}
					
					}
				}
				// Award-moment items are created in one frame. Others start after 0.5 s, one every
				// 0.05 s. With bDontCreateItem, a masked variant starts after 0.2 s instead.
				if (!bDontCreateItem) {
					if (mapTileType == MapTileType.AWARDMOMENT) {
						//不分帧 旧方法
						CreateAwardMomentItem();
					} else {
						Invoke ("InvokeCreateItem", 0.5f);
					}
				} else {
					Invoke ("CreateItemImmediately", 0.2f);
				}


			}
		}
		private void InvokeCreateItem()
		{
			StartCoroutine ("CreateItem");
		}
		#region IEnumerator CreateItem()
		/// <summary>
		/// Spawns one item per 0.05 s, skipping ids that outItem filters, and records each in
		/// itemList so teardown can release it.
		/// </summary>
		IEnumerator CreateItem()
		{
			for(int i = 0; i < itemPositionList.Length;i++){
				if (!BUseNow) {
					StopCoroutine("CreateItem");
				} else {
					if (outItem(itemIdList [i])) {
						continue;
					}
					Item item;
				
					item = gameAssetPool.CreateItemById (itemIdList [i]);
					item.jumpJinBiViewCount = jumpJinBiViewCount [i];
				
					item.gameObject.transform.position = itemPositionList [i];
					item.gameObject.transform.localEulerAngles = itemRotationList [i];
					item.gameObject.transform.localScale = itemScaleList [i];
					item.mapTileRandomId = randomMapTileId;
					item.mapParent = transform;
					item.UseItem ();
				
					itemList.Add (item);
					yield return new WaitForSeconds (0.05f);
				}
			}
		}
		#endregion IEnumerator CreateItem()
		/// <summary>
		/// The four listed ids are never spawned by the staggered creators.
		/// </summary>
		private	bool outItem(int itemId)
		{
			if (itemId == 1500117) {
				return true;
			} else if (itemId == 1500118) {
				return true;
			}else if (itemId == 1500133) {
				return true;
			}else if (itemId == 1500128) {
				return true;
			}else{
				return false;
			}
		}
		#region IEnumerator ViewItem ()
		/// <summary>
		/// Activates one item per frame.
		/// </summary>
		IEnumerator ViewItem ()
		{
			for (int i = 0; i < itemList.Count; i++) {
				itemList [i].gameObject.SetActive (true);
				yield return 0;
			}
		}
		#endregion IEnumerator ViewItem()
		/// <summary>
		/// Creates everything at once, but skips items not more than 5 units ahead of the player;
		/// with the player at z = 100, an item at 104 is skipped and one at 106 is created.
		/// </summary>
		private void CreateAwardMomentItem()
		{
			for(int i = 0;i < itemPositionList.Length;i++){
				if(PlayerController.GetInstance().GetPlayerPositon().z + 5 > itemPositionList[i].z){
					continue;
				}
				Item item;

				item = gameAssetPool.CreateItemById (itemIdList [i]);
				item.jumpJinBiViewCount    = jumpJinBiViewCount[i];
				item.gameObject.transform.position = itemPositionList [i];
				item.gameObject.transform.localEulerAngles = itemRotationList [i];
				item.gameObject.transform.localScale = itemScaleList [i];
				item.mapTileRandomId = randomMapTileId;
				item.mapParent = transform;
				item.UseItem ();

				itemList.Add (item);
			}
		}
		private void CreateItemImmediately()
		{
			StartCoroutine ("CreateItemImmediatelyIEnumerator");
		}
		/// <summary>
		/// Like CreateItem but faster (0.02 s apart). It moves items to layer 19 and sets
		/// bFuBenMask.
		/// </summary>
		IEnumerator CreateItemImmediatelyIEnumerator()
		{
			for(int i = 0; i < itemPositionList.Length;i++){
				if (!BUseNow) {
					StopCoroutine("CreateItemImmediatelyIEnumerator");
				} else {
					if (outItem (itemIdList [i])) {
						continue;
					}
					Item item;
				
					item = gameAssetPool.CreateItemById (itemIdList [i]);
					item.jumpJinBiViewCount    = jumpJinBiViewCount[i];
					item.gameObject.transform.position = itemPositionList [i];
					item.gameObject.transform.localEulerAngles = itemRotationList [i];
					item.gameObject.transform.localScale = itemScaleList [i];
					ChangeLayer (19, item.transform);
					item.mapTileRandomId = randomMapTileId;
					item.bFuBenMask = true;
					item.mapParent = transform;
					item.UseItem ();

					itemList.Add (item);
					yield return new WaitForSeconds (0.02f);
				}
			}
			yield return null;
		}

		/// <summary>
		/// Includes trans itself. Only objects on layer 0 or 21 are moved; any other layer is kept.
		/// </summary>
		private void ChangeLayer(int layer,Transform trans)
		{
			Transform child;
			Transform[] childs = trans.GetComponentsInChildren<Transform>();
			for(int i = 0;i < childs.Length; i++){
				child = childs [i];
				if (child.gameObject.layer == 0 || child.gameObject.layer == 21) {
					child.gameObject.layer = layer;
				}
			}
		}
		private void ViewItemImmediately ()
		{
			
		}
		/// <summary>
		/// Cancels pending invokes and coroutines first, so no item is added after the existing
		/// ones are released. Null entries are skipped, and the list is left for InitData to clear.
		/// </summary>
		public void SetItemAcitveFalse()
		{
			CancelInvoke ("InvokeCreateItem");
			CancelInvoke ("CreateItemImmediately");
			StopCoroutine("CreateItem");
			StopCoroutine ("CreateItemImmediatelyIEnumerator");
			if (itemList.Count > 0) {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] != null) 
						itemList [i].SetDeActive();
                }
			}
		}
		/// <summary>
		/// Destroys the item objects instead of calling SetDeActive; itemList keeps the destroyed
		/// references.
		/// </summary>
		public void DestoryFuBenItemList()
		{
			for(int i = 0;i < itemList.Count;i++){
				if (itemList [i] != null)
					Destroy (itemList [i].gameObject);
			}
		}
		/// <summary>
		/// Parks the tile at x = -1000, away from play, and marks it unused so staggered work sees
		/// BUseNow false.
		/// </summary>
		public void SetActiveFalse()
		{
			gameObject.SetActive (false);
			transform.position = new Vector3 (-1000, 0, 0);
			BUseNow = false;
		}
		/// <summary>
		/// NORMALL and FUBEN tiles are hidden and parked for reuse; every other type is destroyed.
		/// </summary>
		public void DestroyThisMapTile()
		{
			StopCoroutine ("CreateItem");
			StopCoroutine ("CreateItemImmediatelyIEnumerator");
			if (mapTileType != MapTileType.NORMALL && mapTileType != MapTileType.FUBEN) {
				Destroy (gameObject);
			} else {
				transform.position = new Vector3 (-1000, 0, 0);
				ViewObjectFalse ();
				gameObject.SetActive (false);
				BUseNow = false;
				gameObject.SetActive (false);
			}
				

		}
		/// <summary>
		/// XIAGU and StartMap tiles copy the drawer's parameterized points, so pldc must have been
		/// set by an init call; other tiles use the four defaults. Both add mapTotalDistance to z.
		/// </summary>
		public void CheckPoint () {
			int length;
			if (mapTileType == MapTileType.XIAGU || mapTileType == MapTileType.StartMap) {
				length = pldc.Parameterized_CPPositions.Length;
				CPPositions = new Vector3[length];
				for (int i = 0; i < length; i++) {
					CPPositions [i] = pldc.Parameterized_CPPositions [i];
					CPPositions [i].z = pldc.Parameterized_CPPositions [i].z + mapTotalDistance;
				}
			} else {
				CPPositions = new Vector3[CPPositionsStore.Length];
				for (int i = 0; i < CPPositionsStore.Length; i++) {
					CPPositions [i] = CPPositionsStore [i];
					CPPositions [i].z = CPPositionsStore [i].z + mapTotalDistance;
				}
			}
		}
		public int GetMapTileID()
		{
			return tileId;
		}
		public int GetMapTileLength()
		{
			return length;
		}
		public float GetMapTileLengthReal()
		{
			return fPathLengthReal;
		}
	#region map mesh combine
		/// <summary>
		/// bCombineStart blocks a second combine; bCombineFinished switches ViewObject to the
		/// visibility path; iConbineCount caps merges at one per view object.
		/// </summary>
		private bool bCombineFinished = false;
		private bool bCombineStart = false;
		private int iConbineCount = 0;
		public void CombineMesh()
		{
			bCombineStart = true;
			StartCoroutine (CombineIEnum ());
		}
		/// <summary>
		/// Merges one group every 0.2 s to spread the cost across frames, then applies the current
		/// BUseNow to every group.
		/// </summary>
		IEnumerator CombineIEnum()
		{
			for(int i = 0; i < viewObjectList.Length;i++){
				Combine (viewObjectList [i]);
				yield return new WaitForSeconds(0.2f);
			}
			bCombineFinished = true;
			foreach (Transform child in viewObjectList) {
				child.gameObject.SetActive(BUseNow);
			}
		}
		/// <summary>
		/// Replaces every MeshFilter under trans with one combined mesh on trans, rendered with the
		/// first renderer's shared material only. Shadows and probes are turned off.
		/// </summary>
		private void Combine(Transform trans){
			if (iConbineCount >= viewObjectList.Length)
				return;
			iConbineCount ++;
			// Fires on the second-to-last merge; with four view objects that is the third.
			if (iConbineCount == viewObjectList.Length - 1) {
				Resources.UnloadUnusedAssets ();
			}
			trans.gameObject.SetActive (true);
			MeshRenderer[] meshRenderers = trans.gameObject.GetComponentsInChildren<MeshRenderer> ();
			Material[] materials = new Material[1];
			materials[0] = meshRenderers [0].sharedMaterial;
			MeshFilter[] meshFilters = trans.gameObject.GetComponentsInChildren<MeshFilter>();
			CombineInstance[] combine = new CombineInstance[meshFilters.Length];
			int i = 0;
			while (i < meshFilters.Length)
			{
				if (meshFilters[i].mesh != null)
				{
					combine[i].mesh = meshFilters[i].sharedMesh;
					// Vertices are baked in world space via localToWorldMatrix.
					combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
				}
				GameObject.Destroy(meshFilters[i].gameObject);
				i++;
			}
			trans.gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
			trans.gameObject.AddComponent<MeshRenderer>();
			trans.GetComponent<MeshFilter>().sharedMesh.CombineMeshes (combine, true);
			trans.GetComponent<MeshFilter>().sharedMesh.Optimize ();
			MeshRenderer r = trans.GetComponent<MeshRenderer>();
			r.shadowCastingMode =UnityEngine.Rendering.ShadowCastingMode.Off;
			r.receiveShadows = false;
			r.useLightProbes = false;
			r.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			r.sharedMaterials = materials;
			// Offsets trans by the negated parent position and copies the parent's scale, to
			// offset the parent transform applied on top of the world-space vertices.
			trans.localPosition = new Vector3(-trans.parent.localPosition.x, -trans.parent.localPosition.y, -trans.parent.localPosition.z);
			trans.localScale = trans.parent.localScale;
			// Left hidden; CombineIEnum sets the final visibility after every group is merged.
			trans.gameObject.SetActive (false);
		}
	#endregion map mesh combine
	}
}
