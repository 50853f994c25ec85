/*
 * Shows a row of health pips and fades it out. InitHpPic must run first: it picks how many slot
 * pairs are in use, caches the two shared materials and centres the slots. Each ViewHP call then
 * shows filled or empty pips and schedules a fade. Every slot has a full and an empty transform at
 * the same index, and ViewHP activates one of each pair. Three seconds later, the fade lowers both
 * materials' alpha over about 77 frames and then hides all the slots in use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio
{
    public class ViewHPPic : MonoBehaviour
    {
        public Transform[] hp_full_array; //进度条Full上可见的Hp
        public Transform[] hp_null_array; //进度条Null上可见的Hp

        /// <summary>
        /// InitHpPic fills these lists with the first iFullHp entries of each array. The lists, not
        /// the arrays, decide how many slots ViewHP and the fade touch.
        /// </summary>
        private List<Transform> hp_full_list = new List<Transform>(); //当前显示的Hp
        private List<Transform> hp_null_list = new List<Transform>();

        /// <summary>
        /// Taken from the first slot's LineRenderer sharedMaterial, so changing its colour affects
        /// every renderer sharing that material; that is how one SetColor fades the whole row.
        /// </summary>
        private Material hp_full_material;
        private Material hp_null_material;

        /// <summary>
        /// Read once at init; only its RGB is reused, and the alpha is replaced on every write.
        /// </summary>
        private Color hpMaterialColor;

        public void InitHpPic(int iFullHp)
        {
            hp_full_list.Clear();
            hp_null_list.Clear();

            hp_full_material = hp_full_array[0].GetComponent<LineRenderer>().sharedMaterial;
            hp_null_material = hp_null_array[0].GetComponent<LineRenderer>().sharedMaterial;

            hpMaterialColor = hp_full_material.GetColor ("_Color");

            // The loop is bounded by hp_full_array but also indexes hp_null_array, so the empty
            // array must be at least as long.
            for (int i = 0; i < hp_full_array.Length; i++)
            {
                hp_full_array[i].gameObject.SetActive(false);
                hp_null_array[i].gameObject.SetActive(false);
            }



            int i1 = 0;
            // iFullHp must not exceed the array lengths, or indexing throws. A value of zero
            // leaves both lists empty.
            for (i1 = 0; i1 < iFullHp; i1++)
            {
                hp_full_list.Add(hp_full_array[i1]);
                hp_null_list.Add(hp_null_array[i1]);
            }

            // Slots are spaced 0.18 apart and centred on x = 0, keeping y and z: x = (i - (n - 1)
            // / 2) * 0.18. For n = 4 that gives -0.27, -0.09, 0.09 and 0.27. Counts outside 1 to 5
            // leave positions as they were.
            if (iFullHp == 1)
            {
                hp_full_list[0].localPosition = new Vector3(0, hp_full_list[0].localPosition.y, hp_full_list[0].localPosition.z);
                hp_null_list[0].localPosition = new Vector3(0, hp_null_list[0].localPosition.y, hp_null_list[0].localPosition.z);
            }
            if (iFullHp == 2)
            {
                hp_full_list[0].localPosition = new Vector3(-0.09f, hp_full_list[0].localPosition.y, hp_full_list[0].localPosition.z);
                hp_full_list[1].localPosition = new Vector3(0.09f, hp_full_list[1].localPosition.y, hp_full_list[1].localPosition.z);
                hp_null_list[0].localPosition = new Vector3(-0.09f, hp_null_list[0].localPosition.y, hp_null_list[0].localPosition.z);
                hp_null_list[1].localPosition = new Vector3(0.09f, hp_null_list[1].localPosition.y, hp_null_list[1].localPosition.z);
            }
            if (iFullHp == 3)
            {
                hp_full_list[0].localPosition = new Vector3(-0.18f, hp_full_list[0].localPosition.y, hp_full_list[0].localPosition.z);
                hp_full_list[1].localPosition = new Vector3(0, hp_full_list[1].localPosition.y, hp_full_list[1].localPosition.z);
                hp_full_list[2].localPosition = new Vector3(0.18f, hp_full_list[2].localPosition.y, hp_full_list[2].localPosition.z);
                hp_null_list[0].localPosition = new Vector3(-0.18f, hp_null_list[0].localPosition.y, hp_null_list[0].localPosition.z);
                hp_null_list[1].localPosition = new Vector3(0, hp_null_list[1].localPosition.y, hp_null_list[1].localPosition.z);
                hp_null_list[2].localPosition = new Vector3(0.18f, hp_null_list[2].localPosition.y, hp_null_list[2].localPosition.z);
            }
            if (iFullHp == 4)
            {
                hp_full_list[0].localPosition = new Vector3(-0.27f, hp_full_list[0].localPosition.y, hp_full_list[0].localPosition.z);
                hp_full_list[1].localPosition = new Vector3(-0.09f, hp_full_list[1].localPosition.y, hp_full_list[1].localPosition.z);
                hp_full_list[2].localPosition = new Vector3(0.09f, hp_full_list[2].localPosition.y, hp_full_list[2].localPosition.z);
                hp_full_list[3].localPosition = new Vector3(0.27f, hp_full_list[3].localPosition.y, hp_full_list[3].localPosition.z);
                hp_null_list[0].localPosition = new Vector3(-0.27f, hp_null_list[0].localPosition.y, hp_null_list[0].localPosition.z);
                hp_null_list[1].localPosition = new Vector3(-0.09f, hp_null_list[1].localPosition.y, hp_null_list[1].localPosition.z);
                hp_null_list[2].localPosition = new Vector3(0.09f, hp_null_list[2].localPosition.y, hp_null_list[2].localPosition.z);
                hp_null_list[3].localPosition = new Vector3(0.27f, hp_null_list[3].localPosition.y, hp_null_list[3].localPosition.z);
            }
            if (iFullHp == 5)
            {
                hp_full_list[0].localPosition = new Vector3(-0.36f, hp_full_list[0].localPosition.y, hp_full_list[0].localPosition.z);
                hp_full_list[1].localPosition = new Vector3(-0.18f, hp_full_list[1].localPosition.y, hp_full_list[1].localPosition.z);
                hp_full_list[2].localPosition = new Vector3(0, hp_full_list[2].localPosition.y, hp_full_list[2].localPosition.z);
                hp_full_list[3].localPosition = new Vector3(0.18f, hp_full_list[3].localPosition.y, hp_full_list[3].localPosition.z);
                hp_full_list[4].localPosition = new Vector3(0.36f, hp_full_list[4].localPosition.y, hp_full_list[4].localPosition.z);
                hp_null_list[0].localPosition = new Vector3(-0.36f, hp_null_list[0].localPosition.y, hp_null_list[0].localPosition.z);
                hp_null_list[1].localPosition = new Vector3(-0.18f, hp_null_list[1].localPosition.y, hp_null_list[1].localPosition.z);
                hp_null_list[2].localPosition = new Vector3(0, hp_null_list[2].localPosition.y, hp_null_list[2].localPosition.z);
                hp_null_list[3].localPosition = new Vector3(0.18f, hp_null_list[3].localPosition.y, hp_null_list[3].localPosition.z);
                hp_null_list[4].localPosition = new Vector3(0.36f, hp_null_list[4].localPosition.y, hp_null_list[4].localPosition.z);
            }

        }



        public void ViewHP(int iFullHp, int iNullHp)
        {
            // The fade was started by name, so this name-based stop cancels it if it is running.
            // Full opacity is restored before the new state is shown.
            StopCoroutine("DeActiveHpIenumerator");
            hp_full_material.SetColor("_Color", new Color(hpMaterialColor.r,hpMaterialColor.g,hpMaterialColor.b,1));
            hp_null_material.SetColor("_Color", new Color(hpMaterialColor.r, hpMaterialColor.g, hpMaterialColor.b, 1));
            int i1 = 0;
            for (i1 = 0; i1 < hp_full_list.Count; i1++)
            {
                // The first iFullHp - iNullHp slots show as full and the rest as empty; for
                // example, 3 and 1 give full, full, empty. The loop count comes from the list
                // built at init, not from iFullHp.
                if (i1 < iFullHp - iNullHp)//设置生命值显示
                {
                    hp_full_list[i1].gameObject.SetActive(true);
                    hp_null_list[i1].gameObject.SetActive(false);
                }
                else//设置为空可见
                {
                    hp_full_list[i1].gameObject.SetActive(false);
                    hp_null_list[i1].gameObject.SetActive(true);
                }
            }

            Invoke("DeActiveHp", 3f);
        }

        void DeActiveHp()
        {
            StartCoroutine("DeActiveHpIenumerator");
        }

        IEnumerator DeActiveHpIenumerator()
        {
            yield return null;
            float fTime = 1;
            // Alpha drops by 0.013 per frame; yield return 1 waits one frame, like null. The loop
            // runs 77 times, ending near -0.001.
            while (fTime > 0)
            {
                yield return 1;
                fTime -= 0.013f;
                hp_full_material.SetColor("_Color", new Color(hpMaterialColor.r, hpMaterialColor.g, hpMaterialColor.b, fTime));
                hp_null_material.SetColor("_Color", new Color(hpMaterialColor.r, hpMaterialColor.g, hpMaterialColor.b, fTime));
            }
            // Once the row is transparent, every slot in use is deactivated.
            for (int i = 0; i < hp_full_list.Count; i++)
            {
                hp_full_list[i].gameObject.SetActive(false);
                hp_null_list[i].gameObject.SetActive(false);
            }
        }
    }
}
