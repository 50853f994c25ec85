/*
 * Captures a hand-placed layout of items under itemParent into serialized arrays, and later
 * rebuilds that layout from prefabs. SetCRValues reads each direct child's local transform, item
 * id and jump count into parallel arrays in child order, then destroys the children and hides
 * itemParent. CreateItem reverses this: it clears itemParent, loads a Resources prefab for each
 * stored id through GetUrlById, and restores the saved transform and jump count. The arrays are
 * the only state passed between the two steps.
 */
using UnityEngine;

namespace lanrivio {
	public class ItemConfigPlan : MonoBehaviour {
		/// <summary>
		/// Only logged in the code here.
		/// </summary>
		public int planId = 0;
		public ItemPlanDifficultEnum itemPlanDifficultId = ItemPlanDifficultEnum.ItemDifficultId_0;
		/// <summary>
		/// Container whose direct children make up the layout; its active flag also shows whether
		/// the layout has been captured yet.
		/// </summary>
		public Transform itemParent;
		/// <summary>
		/// These arrays run in parallel: element i of each describes the same child, in child
		/// order. When the rotation, scale or jump array is not empty, it must have an entry for
		/// every id in itemIdList, because CreateItem indexes it by the same i.
		/// </summary>
		public Vector3[] itemPositionList;
		public Vector3[] itemRotationList;
		public Vector3[] itemScaleList;
		public int[] itemIdList;
		/// <summary>
		/// Copied from an ItemJump or Obstruct_Qiang02 component on the child, and 0 when the child
		/// has neither.
		/// </summary>
		public int[] jumpJinBiViewCount;
		
		public int postId = 0;
		
		public ItemConfigPlan () {
		
		}
		
		/// <summary>
		/// Public entry point for the capture step.
		/// </summary>
		public void SetCRValues() {
			SetItemInfo();
		}
		
		void SetItemInfo() {
			// SetItemInfo deactivates itemParent after a capture, so a second call without a
			// CreateItem in between only logs and returns, and the earlier arrays are kept.
			if(!itemParent.gameObject.activeSelf) {
				Debug.Log("the itemParent is active false please rebulid again");
				return;
			}
			Debug.Log("planId : " + planId);
			// Counting first lets every array be sized before any of them is filled.
			int childCount = 0;
			foreach(Transform j in itemParent) { //直接child循环遍历
				childCount++;
			}
			
			itemPositionList = new Vector3[childCount];
			itemRotationList = new Vector3[childCount];
			itemScaleList = new Vector3[childCount];
			Item[] itemList = new Item[childCount];
			itemIdList = new int[childCount];
			jumpJinBiViewCount = new int[childCount];
			int iChild = 0;
			foreach(Transform j in itemParent) { //直接child循环遍历
				// itemList keeps the child order, and CreateItem later rebuilds the items in that
				// same order.
				itemList[iChild] = j.GetComponent<Item>();
				iChild++;
			}
			
			
			iChild = 0;
			for(iChild = 0; iChild < childCount; iChild++) { //直接child循环遍历
				itemPositionList[iChild] = itemList[iChild].transform.localPosition;
				itemRotationList[iChild] = itemList[iChild].transform.localEulerAngles;
				itemScaleList[iChild] = itemList[iChild].transform.localScale;
				// The id comes from the Item component, not from the child's name or prefab.
				itemIdList[iChild] = itemList[iChild].GetItemId();
				// If a child has both components, the ItemJump value is the one that gets stored.
				if(itemList[iChild].transform.GetComponent<ItemJump>()) {
					jumpJinBiViewCount[iChild] = itemList[iChild].transform.GetComponent<ItemJump>().jumpJinBiViewCount;
				}else if(itemList[iChild].transform.GetComponent<Obstruct_Qiang02>()) {
					jumpJinBiViewCount[iChild] = itemList[iChild].transform.GetComponent<Obstruct_Qiang02>().jumpJinBiViewCount;
				}else {
					jumpJinBiViewCount[iChild] = 0;
				}
			}
			// DestroyImmediate removes a child at once, so the indices shift during the inner
			// loop. For example, with children A, B and C, index 0 destroys A, then index 1 is now
			// C, so B survives. The outer while runs more passes until no child is left.
			while(itemParent.transform.childCount > 0) {
				for(iChild = 0; iChild < itemParent.transform.childCount; iChild++) {
					GameObject tGameObject = itemParent.transform.GetChild(iChild).gameObject;
					DestroyImmediate(tGameObject);
				}
			}
			// Hiding the parent marks the plan as captured; CreateItem activates it again.
			itemParent.gameObject.SetActive(false);
		}
		
		public void CreateItem() {
			// Reactivating itemParent makes a later SetCRValues capture possible again.
			if(!itemParent.gameObject.activeSelf) itemParent.gameObject.SetActive(true);
			// Clears any children already present, using the same repeated pass as the capture
			// step, so rebuilding never stacks copies.
			while(itemParent.transform.childCount > 0) {
				for(int iChild = 0; iChild < itemParent.transform.childCount; iChild++) {
					GameObject tGameObject = itemParent.transform.GetChild(iChild).gameObject;
					DestroyImmediate(tGameObject);
				}
			}
			// One prefab is spawned per stored id, in the captured order.
			for(int iChild = 0; iChild < itemIdList.Length; iChild++) {
				// The path comes from GetUrlById; an id with no case there keeps that method's
				// initial path value.
				Object prefabs = Resources.Load(GetUrlById(itemIdList[iChild]));
				GameObject temp = (GameObject)Instantiate(prefabs);
				// Assigning Transform.parent keeps the world position, so the saved local values
				// are applied afterwards so they take effect.
				temp.transform.parent = itemParent;
				temp.transform.localPosition = itemPositionList[iChild];
				// An empty rotation or scale array leaves the prefab's own values in place.
				if(itemRotationList.Length > 0) temp.transform.localEulerAngles = itemRotationList[iChild];
				if(itemScaleList.Length > 0) {
					temp.transform.localScale = itemScaleList[iChild];
				}
				if(jumpJinBiViewCount.Length > 0) {
					// The count is assigned before DoJumpJinBiViewCount is called, so the call
					// works on the restored value.
					if(temp.GetComponent<ItemJump>()) {
						temp.GetComponent<ItemJump>().jumpJinBiViewCount = jumpJinBiViewCount[iChild];
						temp.GetComponent<ItemJump>().DoJumpJinBiViewCount();
					}
					// Unlike the capture step, both components get the count if the prefab has
					// both.
					if(temp.GetComponent<Obstruct_Qiang02>()) {
						temp.GetComponent<Obstruct_Qiang02>().jumpJinBiViewCount = jumpJinBiViewCount[iChild];
						temp.GetComponent<Obstruct_Qiang02>().DoJumpJinBiViewCount();
					}
				}
				// The object is activated only after its transform and count are set.
				temp.SetActive(true);
			}
		}
		
		
		/// <summary>
		/// Maps an item id to a Resources path under Item/ or Obstruction/. Cases are matched
		/// exactly, not by range, so their order does not matter. An id with no case returns
		/// tItemUrl as it was initialized.
		/// </summary>
		string GetUrlById(int itemId) {
			string tItemUrl = "";
			switch(itemId) {
				case  1220101 : tItemUrl = "Item/BigJumpGroup_daoju_jiangbing_03"; break;
				case  1220102 : tItemUrl = "Item/BigJumpGroup_daoju_jiangbing_05"; break;
				case  1220103 : tItemUrl = "Item/BigJumpGroup_daoju_jiangbing_08"; break;
				case  1220104 : tItemUrl = "Item/BigJumpGroup_daoju_jiangbing_10"; break;
				case  1200101 : tItemUrl = "Item/daoju_dun"; break;
				case  1200102 : tItemUrl = "Item/daoju_citie"; break;
				case  1200103 : tItemUrl = "Item/daoju_shandian"; break;
				case  1200104 : tItemUrl = "Item/daoju_zhadan"; break;
				case  1200105 : tItemUrl = "Item/FuBenBaoXiang"; break;
				case  1200106 : tItemUrl = "Item/daoju_chuizi"; break;
				case  1200107 : tItemUrl = "Item/daoju_shitoupai"; break;
				case  1200108 : tItemUrl = "Item/daoju_mutoupai"; break;
				case  1200109 : tItemUrl = "Item/daoju_Random"; break;
				case  1200110 : tItemUrl = "Item/daoju_RandomBox"; break;
				
				// Five-digit ids are kept separate from the seven-digit ones; for example, 12001
				// and 1200101 load different prefabs.
				case  12005 : tItemUrl    = "Item/defen_yubinggan"; break;
				case  12004 : tItemUrl    = "Item/defen_tiantianquan"; break;
				case  12003 : tItemUrl    = "Item/defen_jiangbing"; break;
				case  12002 : tItemUrl    = "Item/defen_dangao"; break;
				case  12001 : tItemUrl    = "Item/defen_bingqiling"; break;
				case  12006 : tItemUrl    = "Item/defen_baoguo"; break;
				
				case  12101 : tItemUrl    = "Item/defen_yubinggan_5"; break;
				
				
				case  12102 : tItemUrl    = "Item/defen_tiantianquan_5"; break;
				case  12103 : tItemUrl    = "Item/defen_jiangbing_5"; break;
				case  12104 : tItemUrl    = "Item/defen_dangao_5"; break;
				case  12105 : tItemUrl    = "Item/defen_bingqiling_5"; break;
				case  12106 : tItemUrl    = "Item/Jump_15_defen_dangao"; break;
				case  12107 : tItemUrl    = "Item/Jump_15_defen_bingqiling"; break;
				case  12108 : tItemUrl    = "Item/Jump_15_defen_jiangbing"; break;
				case  12109 : tItemUrl    = "Item/Jump_15_defen_tiantianquan"; break;
				case  12110 : tItemUrl    = "Item/Jump_15_defen_yubinggan"; break;
				
				case  12111 : tItemUrl    = "Item/Jump_18_defen_dangao"; break;
				case  12112 : tItemUrl    = "Item/Jump_18_defen_bingqiling"; break;
				case  12113 : tItemUrl    = "Item/Jump_18_defen_jiangbing"; break;
				case  12114 : tItemUrl    = "Item/Jump_18_defen_tiantianquan"; break;
				case  12115 : tItemUrl    = "Item/Jump_18_defen_yubinggan"; break;
				
				case  12116 : tItemUrl    = "Item/Jump_21_defen_dangao"; break;
				case  12117 : tItemUrl    = "Item/Jump_21_defen_bingqiling"; break;
				case  12118 : tItemUrl    = "Item/Jump_21_defen_jiangbing"; break;
				case  12119 : tItemUrl    = "Item/Jump_21_defen_tiantianquan"; break;
				case  12120 : tItemUrl    = "Item/Jump_21_defen_yubinggan"; break;
				
				
				case  12121 : tItemUrl    = "Item/shape_banyuan"; break;
				case  12122 : tItemUrl    = "Item/shape_dayuanquan"; break;
				case  12123 : tItemUrl    = "Item/shape_sanjiaoxing"; break;
				case  12124 : tItemUrl    = "Item/shape_taoxin"; break;
				case  12125 : tItemUrl    = "Item/shape_zhegnfangxing"; break;
				//障碍物
				case  1500101 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_huitailang_PushDown_Right"; break;
				case  1500102 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_huitailang_PushDown_Left"; break;
				case  1500103 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_hongtailang"; break;
				case  1500104 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_xiahua_jiazi_VerticalMove"; break;
				case  1500105 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandao_DropDown"; break;
				case  1500106 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_shuangdao_DropDown"; break;
				case  1500107 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_sandao_DropDown"; break;
					
				case  1500108 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_shangtiao01_Jump"; break;
				case  1500109 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_shangtiao02_Jump"; break;
				// 1500209 breaks the 15001xx numbering but is matched like any other case.
				case  1500209 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_shangtiao03_Jump"; break;
				case  1500110 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_xiong_Jump"; break;
				case  1500111 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_03_Jump"; break;
				case  1500112 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_04_Jump"; break;
				case  1500113 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_Hammer_Left"; break;
				case  1500114 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_Hammer_Right"; break;
				case  1500115 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_huitailang_Jump"; break;
				case  1500116 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_men_UporDown"; break;
				case  1500117 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_feilang_Foward"; break;
				
				case  1500118 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_feilang_Back"; break;
				case  1500119 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_jituilang_Back"; break;
				case  1500120 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_jituilang_Forward"; break;
				case  1500121 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_chuizilang"; break;
				case  1500122 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_yupailang_Forward"; break;
				case  1500123 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_yupailang_Stand"; break;
				case  1500124 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_mianbaolang_Forward"; break;
				case  1500125 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_Stone"; break;
				case  1500126 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_jituilang_Stand"; break;
				case  1500127 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_yupailang_Back"; break;
				case  1500128 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_feilang_Stand"; break;
				case  1500129 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dabaichui"; break;
				case  1500130 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_mianbaolang_Back"; break;
				case  1500131 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_mianbaolang_Stand"; break;
					
				case  1500132 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_chuizilang_Back"; break;
				case  1500133 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_chuizilang_Foward"; break;
				case  1500134 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_1"; break;
				case  1500135 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_2"; break;
				case  1500136 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_3"; break;
				case  1500137 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandang01"; break;
				case  1500138 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_dandang02"; break;
				case  1500139 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_lunzi_Right"; break;
				case  1500140 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_lunzi_Left"; break;
				case  1500141 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_rotatechuizi_Right"; break;
				case  1500142 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_rotatechuizi_Left"; break;
				case  1500143 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_jiguan"; break;
				case  1500144 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_quantou"; break;
				case  1500145 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_luoxuanjiang_Drop"; break;
				case  1500146 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_luoxuanjiang_Fly"; break;
				case  1500147 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_tutengzhu"; break;
				
				// These three ids load the same prefab, so the rebuilt objects are identical
				// whichever of them was saved.
				case  1500148 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_penhuolong"; break;
				case  1500149 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_penhuolong"; break;
				case  1500150 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_penhuolong"; break;
				case  1500151 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_qiang02_Left"; break;
				case  1500152 : tItemUrl    = "Obstruction/Obstruction_zhangaiwu_qiang02_Right"; break;
				
				// This id has six digits and is matched exactly.
				case  150017 : tItemUrl    = "Obstruction/EnterDoor"; break;
			}
			return tItemUrl;
		}
		
		
	}
}
