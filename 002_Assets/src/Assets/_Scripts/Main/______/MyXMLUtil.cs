using UnityEngine;
using System.Collections.Generic;
using DKUtils;

namespace lanrivio
{
    class MyXMLUtil
    {
        public static bool GetModelByID<T>(int id, List<T> contentlist, ref T container) where T : DKPro.DKObject
        {
            int tempIndex;
            return GetModelByID<T>(id, contentlist, ref container, out tempIndex);
        }

        /// <summary>
        /// 表内数据id递增排列，可使用二分查找法获取指定id的对象
        /// </summary>
        public static bool GetModelByID<T>(int id, List<T> contentlist, ref T container, out int index) where T : DKPro.DKObject
        {
            index = -1;
            int min = GetMinID<T>(contentlist);
            int max = GetMaxID<T>(contentlist);

            int startIndex = 0;
            int endIndex = contentlist.Count - 1;

            //检查是否恰好为表内最大或最小的ID
            //否则使用二分法
            if (id != min && id != max)
            {
                while (startIndex <= endIndex)
                {
                    int centerIndex = Mathf.CeilToInt((endIndex + startIndex) / 2);
                    container = contentlist[centerIndex];

                    if (((DKPro.DKObject)container).id == id)
                    {
                        index = centerIndex;
                        return true;
                    }
                    else
                    {
                        if (((DKPro.DKObject)container).id > id)
                            endIndex = centerIndex - 1;
                        else
                            startIndex = centerIndex + 1;
                    }
                }
                return false;
            }
            else
            {
                if (id == min)
                {
                    index = 0;
                    container = contentlist[0];
                }
                else if (id == max)
                {
                    index = contentlist.Count - 1;
                    container = contentlist[contentlist.Count - 1];
                }
                return true;
            }

        }

        static int GetMinID<T>(List<T> content) where T : DKPro.DKObject
        {
            if (content.Count >= 1)
            {
                DKPro.DKObject dkObj = (DKPro.DKObject)content[0];
                return dkObj.id;
            }

            return -1;
        }

        static int GetMaxID<T>(List<T> content) where T : DKPro.DKObject
        {
            if (content.Count >= 1)
            {
                DKPro.DKObject dkObj = (DKPro.DKObject)content[content.Count - 1];
                return dkObj.id;
            }
            return -1;
        }
    }
}
