/*
 * Writes one shared _QOffset vector into the shader of each material in several inspector-assigned
 * lists, and swaps a colour property on the lang material list between two palettes. A single
 * instance registers itself in Awake and is reached through GetInstance. The offset currently in
 * use lives in v4. Each public setter changes v4 and then calls SetMaterialList, which writes it
 * to every non-null material in the map, item, door and other lists. Hero materials follow their
 * own rule and receive a zero offset once Start has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio
{
	public class MaterialController : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake. GetInstance returns null until some instance has woken, and the last
		/// instance to wake replaces any earlier one.
		/// </summary>
		private static MaterialController instance;

		//Cemara_Material
		public List<Material> hero_Material_List;
		public List<Material> map1_Material_List;
		public List<Material> huoShan_Material_List;
		public List<Material> item_Material_List; //障碍物、石头、动态物件
		public List<Material> victory_Material_List;
		public List<Material> door_Material_List;
		public List<Material> awardMoment_Material_List;
		public List<Material> shuiJing_Material_List;

        //狼的材质
        public List<Material> langMaterialList;
        public List<Color> langMaterialNormalColorList;
        public List<Color> langMaterialHuoShanColorList;

		/// <summary>
		/// The offset that SetMaterialList applies. It starts at zero until Start copies v4_Normal
		/// into it.
		/// </summary>
		Vector4 v4 = Vector4.zero;
		/// <summary>
		/// Becomes true in Start, and nothing in this class sets it back to false. From then on
		/// Set_Hero_Material_Run_List_Test writes a zero offset to hero materials instead of v4.
		/// </summary>
		private bool bStart = false;

		/// <summary>
		/// Static preset offsets shared by every instance. SetMaterialNormal and
		/// SetMaterialHuoShanFuBen copy one of them into v4, and the lerp coroutine moves between
		/// them.
		/// </summary>
		static Vector4 v4_Normal = new Vector4(-0.015f, -0.02f, 0f, 0f);
		static Vector4 v4_HuoShan_FuBen = new Vector4(-0.015f, -0.02f, 0f, 0f);

		
		public static MaterialController GetInstance()
		{
			return instance;
		}
		
		void Awake()
		{
			instance = this;
		}
		
		// Use this for initialization
		void Start()
		{
			// bStart is set before SetMaterialList runs, so the hero list already gets the zero
			// offset on this first apply.
			bStart = true;
			v4 = v4_Normal;
			SetMaterialList();
            NormalLangMaterial();
        }

		/// <summary>
		/// True applies a zero offset. False applies the same literal as v4_Normal. Either way,
		/// every list is written again.
		/// </summary>
		public void SetTest( bool b)
		{
			if ( b )
			{
				v4 = new Vector4(0f, 0f, 0f, 0f);
			}
			else
			{
				v4 = new Vector4(-0.015f, -0.02f, 0f, 0f);
			}

			SetMaterialList();
		}

        public void SetMaterialHuoShanFuBen()
        {
            v4 = v4_HuoShan_FuBen;
            SetMaterialList();
        }

		public void SetMaterialNormal()
		{
			v4 = v4_Normal;
			SetMaterialList();
		}

		public void SetMaterialNormalLerp()
		{
			StartCoroutine(SetMaterialNormalLerpIEnumerator());
		}

		/// <summary>
		/// Waits one frame, then advances v4 from v4_HuoShan_FuBen toward v4_Normal by 0.001 of the
		/// way per step. After about 1000 steps it snaps to v4_Normal, applies once more and stops.
		/// </summary>
		IEnumerator SetMaterialNormalLerpIEnumerator()
		{
			yield return null;

			float ftemp = 0f;
			while( true)
			{
				ftemp += 0.001f;
			    v4 = Vector4.Lerp( v4_HuoShan_FuBen, v4_Normal, ftemp);
				// Lerp already clamps t. Assigning v4_Normal directly also makes the final value
				// exact, whatever rounding the repeated 0.001 additions left in ftemp.
				if ( ftemp >= 1f)
				{
					v4 = v4_Normal;
					SetMaterialList();
					break;
				}

				SetMaterialList();
				// Yielding a plain int in a Unity coroutine resumes on the next frame, like yield
				// return null. Each lerp step therefore takes one frame.
				yield return 10;
			}

			yield return null;
		}

		/// <summary>
		/// Applies v4 to each list in turn. The hero list comes last and uses its own rule.
		/// </summary>
		public void SetMaterialList()
		{
			Set_Map1_Material_List();
			Set_HuoShan_Material_List();
			Set_Item_Material_List();
			Set_Victory_Material_List();
			Set_Door_Material_List();
			Set_AwardMoment_Material_List();
			Set_ShuiJing_Material_List();
			Set_Hero_Material_Run_List_Test();
		}

		void Set_Map1_Material_List()
		{
			// Null slots in the inspector list are skipped rather than throwing. Every _QOffset
			// list setter follows the same pattern.
			for ( int i = 0; i < map1_Material_List.Count; i++)
			{
				if ( map1_Material_List[i] == null)
					continue;
				
				map1_Material_List[i].SetVector("_QOffset", v4);
			}
		}

		/// <summary>
		/// Hero-only helper that ignores v4: Display writes zero, and Run below writes the same
		/// literal as v4_Normal.
		/// </summary>
		public void Set_Hero_Material_Display_List()
		{
			for ( int i = 0; i < hero_Material_List.Count; i++)
			{
				if ( hero_Material_List[i] == null)
					continue;
				
				hero_Material_List[i].SetVector("_QOffset", Vector3.zero);
			}
		}

		public void Set_Hero_Material_Run_List()
		{
			for ( int i = 0; i < hero_Material_List.Count; i++)
			{
				if ( hero_Material_List[i] == null)
					continue;
				
				hero_Material_List[i].SetVector("_QOffset", new Vector4(-0.015f, -0.02f, 0f, 0f));
			}
		}

		public void Set_Hero_Material_Run_List_Test()
		{
			for ( int i = 0; i < hero_Material_List.Count; i++)
			{
				if ( hero_Material_List[i] == null)
					continue;

				if ( bStart == true)
				{
					hero_Material_List[i].SetVector("_QOffset", new Vector4(0f, 0f, 0f, 0f));
				}
				else
				{
					hero_Material_List[i].SetVector("_QOffset", v4);
				}
			}
		}

		void Set_HuoShan_Material_List()
		{
			for ( int i = 0; i < huoShan_Material_List.Count; i++)
			{
				if ( huoShan_Material_List[i] == null)
					continue;
				
				huoShan_Material_List[i].SetVector("_QOffset", v4);
			}
		}

		void Set_Item_Material_List()
		{
			for ( int i = 0; i < item_Material_List.Count; i++)
			{
				if ( item_Material_List[i] == null)
					continue;
				
				item_Material_List[i].SetVector("_QOffset", v4);
			}
		}

		void Set_Victory_Material_List()
		{
			for ( int i = 0; i < victory_Material_List.Count; i++)
			{
				if ( victory_Material_List[i] == null)
					continue;
				
				victory_Material_List[i].SetVector("_QOffset", v4);
			}
		}

		void Set_Door_Material_List()
		{
			for ( int i = 0; i < door_Material_List.Count; i++)
			{
				if ( door_Material_List[i] == null)
					continue;
				
				door_Material_List[i].SetVector("_QOffset", v4);
			}
		}
		
		void Set_AwardMoment_Material_List()
		{
			for ( int i = 0; i < awardMoment_Material_List.Count; i++)
			{
				if ( awardMoment_Material_List[i] == null)
					continue;
				
				awardMoment_Material_List[i].SetVector("_QOffset", v4);
			}
		}

		void Set_ShuiJing_Material_List()
		{
			for ( int i = 0; i < shuiJing_Material_List.Count; i++)
			{
				if ( shuiJing_Material_List[i] == null)
					continue;
				
				shuiJing_Material_List[i].SetVector("_QOffset", v4);
			}
		}

        public void NormalLangMaterial()
        {
            for (int i = 0; i < langMaterialList.Count; i++)
            {
                // The colour list is indexed with the material's index, so it needs at least as
                // many entries as langMaterialList. Null materials are not skipped in this loop.
                langMaterialList[i].SetColor("_node_2294", langMaterialNormalColorList[i]);
            }
        }

        public void HuoShanLangMaterial()
        {
            // Same as NormalLangMaterial but uses the alternative colour list, which has the same
            // length requirement.
            for (int i = 0; i < langMaterialList.Count; i++)
            {
                langMaterialList[i].SetColor("_node_2294", langMaterialHuoShanColorList[i]);
            }
        }
	}
}
