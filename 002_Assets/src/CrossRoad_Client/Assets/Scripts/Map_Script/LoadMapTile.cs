/*
 * Keeps a table of map tile prefab paths, each tagged with an id and a type id, plus a
 * scene-persistent singleton that loads tiles from it. The InitMapTile coroutine walks the table
 * and loads only type 1 entries, one per frame. Each tile is instantiated from Resources, parented
 * under mapParent and parked at x=-1000. Its MapTile component is collected into mapTileList and
 * the tile is then left inactive. Entries of other type ids stay in the table and this loop skips
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio {

public class LoadMapTile : MonoBehaviour {

		public Transform mapParent;
		/// <summary>
		/// Assigned in Awake; GetInstance returns null until then, and a later Awake on another
		/// instance replaces it.
		/// </summary>
		private static LoadMapTile instance;

		/// <summary>
		/// Paths are Resources-relative, as Resources.Load expects. The loader acts only on entries
		/// whose typeId is 1, and table order decides the order of mapTileList.
		/// </summary>
		private LoadMapTileResourceURL[] mapTileLineArry = new LoadMapTileResourceURL[] {
			new LoadMapTileResourceURL(1000000, 0, "Map/Map1/Map1_1000000"),
			new LoadMapTileResourceURL(1010101, 1, "Map/Map1/Map1_1010101"),
			new LoadMapTileResourceURL(1010102, 1, "Map/Map1/Map1_1010102"),
			new LoadMapTileResourceURL(1010103, 1, "Map/Map1/Map1_1010103"),
			new LoadMapTileResourceURL(1010104, 1, "Map/Map1/Map1_1010104"),
			new LoadMapTileResourceURL(1010401, 1, "Map/Map1/Map1_1010401"),
			new LoadMapTileResourceURL(1010402, 1, "Map/Map1/Map1_1010402"),
			new LoadMapTileResourceURL(1010403, 1, "Map/Map1/Map1_1010403"),
			new LoadMapTileResourceURL(1010404, 1, "Map/Map1/Map1_1010404"),
			new LoadMapTileResourceURL(1012101, 1, "Map/Map1/Map1_1012101"),
			new LoadMapTileResourceURL(1012102, 1, "Map/Map1/Map1_1012102"),
			new LoadMapTileResourceURL(1012201, 1, "Map/Map1/Map1_1012201"),
			new LoadMapTileResourceURL(1012202, 1, "Map/Map1/Map1_1012202"),
			new LoadMapTileResourceURL(1012301, 1, "Map/Map1/Map1_1012301"),
			new LoadMapTileResourceURL(1012302, 1, "Map/Map1/Map1_1012302"),
			new LoadMapTileResourceURL(1020101, 1, "Map/Map1/Map1_1020101"),
			new LoadMapTileResourceURL(1020102, 1, "Map/Map1/Map1_1020102"),
			new LoadMapTileResourceURL(1020103, 1, "Map/Map1/Map1_1020103"),
			new LoadMapTileResourceURL(1020104, 1, "Map/Map1/Map1_1020104"),
			new LoadMapTileResourceURL(1020105, 1, "Map/Map1/Map1_1020105"),
			new LoadMapTileResourceURL(1020106, 1, "Map/Map1/Map1_1020106"),
			new LoadMapTileResourceURL(1020201, 1, "Map/Map1/Map1_1020201"),
			new LoadMapTileResourceURL(1020202, 1, "Map/Map1/Map1_1020202"),
			new LoadMapTileResourceURL(1020203, 1, "Map/Map1/Map1_1020203"),
			new LoadMapTileResourceURL(1020204, 1, "Map/Map1/Map1_1020204"),
			new LoadMapTileResourceURL(1020205, 1, "Map/Map1/Map1_1020205"),
			new LoadMapTileResourceURL(1020206, 1, "Map/Map1/Map1_1020206"),
			new LoadMapTileResourceURL(1030301, 1, "Map/Map1/Map1_1030301"),
			new LoadMapTileResourceURL(1030302, 1, "Map/Map1/Map1_1030302"),
			new LoadMapTileResourceURL(1030303, 1, "Map/Map1/Map1_1030303"),
			new LoadMapTileResourceURL(1030304, 1, "Map/Map1/Map1_1030304"),
			new LoadMapTileResourceURL(1030305, 1, "Map/Map1/Map1_1030305"),
			new LoadMapTileResourceURL(1030306, 1, "Map/Map1/Map1_1030306"),
			new LoadMapTileResourceURL(1030501, 1, "Map/Map1/Map1_1030501"),
			new LoadMapTileResourceURL(1030502, 1, "Map/Map1/Map1_1030502"),
			new LoadMapTileResourceURL(1030503, 1, "Map/Map1/Map1_1030503"),
			new LoadMapTileResourceURL(1030504, 1, "Map/Map1/Map1_1030504"),
			new LoadMapTileResourceURL(1030505, 1, "Map/Map1/Map1_1030505"),
			new LoadMapTileResourceURL(1030506, 1, "Map/Map1/Map1_1030506"),
			
			new LoadMapTileResourceURL(8010201, 8, "Map/HuoShan/HuoShan_8010201"),
			new LoadMapTileResourceURL(8010202, 8, "Map/HuoShan/HuoShan_8010202"),
			new LoadMapTileResourceURL(8010203, 8, "Map/HuoShan/HuoShan_8010203"),
			new LoadMapTileResourceURL(8010204, 8, "Map/HuoShan/HuoShan_8010204"),
			new LoadMapTileResourceURL(8010205, 8, "Map/HuoShan/HuoShan_8010205"),
			new LoadMapTileResourceURL(8010206, 8, "Map/HuoShan/HuoShan_8010206"),
			new LoadMapTileResourceURL(8010207, 8, "Map/HuoShan/HuoShan_8010207"),
			new LoadMapTileResourceURL(8010208, 8, "Map/HuoShan/HuoShan_8010208"),
			
			new LoadMapTileResourceURL(5010201, 5, "Map/Shuijing/ShuiJing_5010201"),
			new LoadMapTileResourceURL(5010202, 5, "Map/Shuijing/ShuiJing_5010202"),
			new LoadMapTileResourceURL(5010203, 5, "Map/Shuijing/ShuiJing_5010203"),
			new LoadMapTileResourceURL(5010204, 5, "Map/Shuijing/ShuiJing_5010204"),
			new LoadMapTileResourceURL(5010205, 5, "Map/Shuijing/ShuiJing_5010205"),
			new LoadMapTileResourceURL(5010206, 5, "Map/Shuijing/ShuiJing_5010206"),
			new LoadMapTileResourceURL(5010207, 5, "Map/Shuijing/ShuiJing_5010207"),
			new LoadMapTileResourceURL(5010208, 5, "Map/Shuijing/ShuiJing_5010208"),
			new LoadMapTileResourceURL(5010209, 5, "Map/Shuijing/ShuiJing_5010209"),
			new LoadMapTileResourceURL(5010210, 5, "Map/Shuijing/ShuiJing_5010210"),

			new LoadMapTileResourceURL(7000001, 7, "Map/Victory/Victory_7000001"), // 过关.
			new LoadMapTileResourceURL(6000001, 6, "Map/AwardMoment/AwardMoment_6000001"), // 准备兑换成功.
			new LoadMapTileResourceURL(6000099, 6, "Map/AwardMoment/AwardMoment_6000099"), // 预留兑换系统的对应地图
		};
		/// <summary>
		/// Filled by InstantiateMapTileByUrl in table order, holding one MapTile per loaded type 1
		/// entry.
		/// </summary>
		public List<MapTile> mapTileList = new List<MapTile>();

		public static LoadMapTile GetInstance() {
			return instance;
		}

		void Awake()	{
			instance = this;
			// Keeps this object, and with it the loaded tile list, alive across scene loads.
			DontDestroyOnLoad(gameObject);
		}
		
		void Start () {

		}
		
		IEnumerator InitMapTile () {
			for(int i=0;i<mapTileLineArry.Length;i++ ) {
				if (mapTileLineArry[i].typeId==1) {
					// Yielding before each instantiation spreads loading over frames: N type 1
					// entries take at least N frames instead of one long frame.
					yield return 0;
					InstantiateMapTileByUrl(mapTileLineArry[i].url);
				}
			}
			// Adds one more frame before the coroutine ends.
			yield return null;
		}

		// 根据每一块地图的名字实例具体的地图
		void InstantiateMapTileByUrl(string url) {
			GameObject tileObject = Instantiate(Resources.Load(url)) as GameObject;
			// The tile has no parent yet, so this local position equals its world position,
			// (-1000,0,0).
			tileObject.transform.localPosition = new Vector3(-1000,0,0);
			// Activating once lets the tile's components run Awake and OnEnable before it is
			// stored inactive.
			tileObject.SetActive(true);

			// Assigning Transform.parent keeps the world position, so the tile stays at x=-1000
			// under mapParent.
			tileObject.transform.parent = mapParent;
			MapTile mapTile = tileObject.GetComponent<MapTile>();
			mapTileList.Add(mapTile);
			
			// Stored inactive in mapTileList, out of view, until code elsewhere activates and
			// places it.
			tileObject.SetActive(false);
		}	
	}

}
