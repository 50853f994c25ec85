/*
 * Static helpers for data tables. One finds an object by id in a list sorted by ascending id. One
 * chooses between a given and a default path and tag. One turns the rows of an XML TextAsset under
 * Resources into string arrays. The id lookup compares against the ids at the two ends of the
 * list, read by GetMinID and GetMaxID, before falling back to binary search.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    class MyXMLUtil
    {
        /// <summary>
        /// Overload for callers that do not need the index; it discards the out value.
        /// </summary>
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
            // On a miss, index stays -1 and container holds the last probed element rather than
            // its old value, so callers must check the return value.
            index = -1;
            // Min and max are read from the first and last elements. They are the real extremes
            // only if the list is sorted by ascending id, which the search also requires.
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
                    // The division is integer division, so it already rounds down. For example,
                    // with startIndex 2 and endIndex 5 the probe is index 3. If that id is above
                    // the target, the range narrows to 2..2.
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
                // An id equal to either end is returned without searching.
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

        /// <summary>
        /// 使用传入的路径和标签，为空时使用默认值；传入的都有效时返回true
        /// </summary>
        public static bool IsValidPathAndTags(string defaultPath, string defaultTag, string path, string tag, out string realPath, out string realTag)
        {
            // Example: with path null and tag "row", realPath becomes defaultPath, realTag stays
            // "row", and the method returns false.
            bool pathValid = !string.IsNullOrEmpty(path);
            bool tagValid = !string.IsNullOrEmpty(tag);
            realPath = pathValid ? path : defaultPath;
            realTag = tagValid ? tag : defaultTag;
            return pathValid && tagValid;
        }

        /// <summary>
        /// 读取Resources下的xml表：标签为tag的节点下每个子节点是一行，
        /// 按nodeNames的顺序取出该行各子节点的值，作为string[]加入valueList
        /// </summary>
        public static void LoadXML(string path, string tag, string[] nodeNames, ref System.Collections.ArrayList valueList)
        {
            // Resources.Load takes a path relative to a Resources folder, without extension. A
            // missing asset logs an error and leaves valueList unchanged.
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null)
            {
                Debug.LogError("can not find xml " + path);
                return;
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(asset.text);
            // Only the first element with this tag is read; any later ones are ignored.
            System.Xml.XmlNodeList tables = doc.GetElementsByTagName(tag);
            if (tables.Count == 0)
            {
                Debug.LogError("can not find tag " + tag + " in xml " + path);
                return;
            }
            foreach (System.Xml.XmlNode row in tables[0].ChildNodes)
            {
                // Skips text, comment and whitespace nodes, so only element children become rows.
                if (row.NodeType != System.Xml.XmlNodeType.Element)
                {
                    continue;
                }
                string[] values = new string[nodeNames.Length];
                for (int i = 0; i < nodeNames.Length; i++)
                {
                    // The XmlNode indexer returns the first child element with that name, or null.
                    // A missing column becomes an empty string, so each array keeps
                    // nodeNames.Length entries in nodeNames order.
                    System.Xml.XmlNode node = row[nodeNames[i]];
                    values[i] = node != null ? node.InnerText : string.Empty;
                }
                // Rows are appended and the list is not cleared first, so repeated loads into the
                // same list accumulate rows.
                valueList.Add(values);
            }
        }

        static int GetMinID<T>(List<T> content) where T : DKPro.DKObject
        {
            // An empty list yields -1 here and in GetMaxID.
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
