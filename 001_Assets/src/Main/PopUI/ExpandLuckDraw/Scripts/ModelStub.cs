/*
 * Splits a config string on ';' into trimmed elements, and each element on ',' into trimmed
 * values, all once in the constructor. The accessors and the key/value helpers then read those
 * arrays. A null or empty input leaves both arrays null; IsValid reports that as false, and each
 * helper then returns empty output.
 */
using System.Collections.Generic;

/// <summary>
/// 配置串："a,b;c,d;e" —— 分号隔开的每一段是一个元素（按原位置保留，空段也算），元素里用逗号隔开各个值
/// （如奖品 "3000002,20;3000007,1"：物品 id,数量）
/// </summary>
public class ModelStub
{
    public enum ModelStubOptionEnum
    {
        /// <summary>
        /// 每个元素的前两个值作为 key,value
        /// </summary>
        OutOption_KVP,
    }

    private string[] allElements;
    private string[][] singleElements;

    public ModelStub(string content)
    {
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        // Split keeps empty segments, so "a;;b" gives three elements with the middle one split to
        // [""], and a trailing ';' adds an empty last element.
        allElements = content.Split(';');
        singleElements = new string[allElements.Length][];
        for (int i = 0; i < allElements.Length; i++)
        {
            allElements[i] = allElements[i].Trim();
            singleElements[i] = allElements[i].Split(',');
            for (int j = 0; j < singleElements[i].Length; j++)
            {
                singleElements[i][j] = singleElements[i][j].Trim();
            }
        }
    }

    public bool IsValid
    {
        // A Split always returns at least one element, so this is false only for null or empty
        // input.
        get { return allElements != null && allElements.Length > 0; }
    }

    /// <summary>
    /// 每个元素的原文
    /// </summary>
    public string[] AllElements
    {
        get { return allElements; }
    }

    /// <summary>
    /// 每个元素拆开后的各个值
    /// </summary>
    public string[][] SingleElements
    {
        get { return singleElements; }
    }

    /// <summary>
    /// 第一个元素的 key 和 value（没有 value 时为空串）
    /// </summary>
    public void GetFirstKVP(out string key, out string value)
    {
        // On invalid input the key stays null while the value is an empty string.
        key = null;
        value = string.Empty;
        if (!IsValid)
        {
            return;
        }
        key = singleElements[0][0];
        if (singleElements[0].Length > 1)
        {
            value = singleElements[0][1];
        }
    }

    public void GetModelStubContent(out Dictionary<string, string> content, ModelStubOptionEnum option)
    {
        content = new Dictionary<string, string>();
        if (!IsValid)
        {
            return;
        }
        switch (option)
        {
            case ModelStubOptionEnum.OutOption_KVP:
                for (int i = 0; i < singleElements.Length; i++)
                {
                    // Empty keys are skipped, and a repeated key keeps its later value: "1,2;1,5"
                    // yields a single entry "1" mapped to "5".
                    if (singleElements[i][0].Length == 0)
                    {
                        continue;
                    }
                    content[singleElements[i][0]] = singleElements[i].Length > 1 ? singleElements[i][1] : string.Empty;
                }
                break;
        }
    }
}
