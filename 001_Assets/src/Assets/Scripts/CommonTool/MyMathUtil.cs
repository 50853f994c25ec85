using System;
using System.Collections.Generic;
using System.Globalization;
using DKPro;

/// <summary>
/// Small maths and string helpers used by the views.
/// </summary>
public class MyMathUtil
{
    /// <summary>
    /// Quartic ease-in-out from start to end; value is the progress (0..1).
    /// </summary>
    public static float EaseInOutQuart(float start, float end, float value)
    {
        value /= 0.5f;
        end -= start;
        if (value < 1f)
        {
            return end * 0.5f * value * value * value * value + start;
        }
        value -= 2f;
        return -end * 0.5f * (value * value * value * value - 2f) + start;
    }

    /// <summary>
    /// The text shown beside the price icon of an unlock: the amount of the bag item, or the money of a paid unlock.
    /// </summary>
    public static string GetUnlockShowPriceStr(DKKeyValue<int, float> cost)
    {
        if (cost == null)
        {
            return null;
        }
        switch ((MyParameter.IdType)(cost.key / 1000000))
        {
            case MyParameter.IdType.UseItem:
                return cost.value.ToString(CultureInfo.InvariantCulture);
            case MyParameter.IdType.SMS:
                return cost.value.ToString(CultureInfo.InvariantCulture) + "元";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// "1,2,3" -> [1, 2, 3]
    /// </summary>
    public static List<int> GetIntList(string str, char separator)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        foreach (string one in str.Split(separator))
        {
            if (one.Trim().Length > 0)
            {
                list.Add(int.Parse(one.Trim(), CultureInfo.InvariantCulture));
            }
        }
        return list;
    }

    /// <summary>
    /// "3000001,100;3000002,5" with (';', ',') -> [{3000001, 100}, {3000002, 5}]
    /// </summary>
    public static List<DKKeyValue<TKey, TValue>> GetDKKeyValueList<TKey, TValue>(string str, char listSeparator, char keyValueSeparator)
    {
        List<DKKeyValue<TKey, TValue>> list = new List<DKKeyValue<TKey, TValue>>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        foreach (string one in str.Split(listSeparator))
        {
            if (one.Trim().Length == 0)
            {
                continue;
            }
            string[] pair = one.Split(keyValueSeparator);
            DKKeyValue<TKey, TValue> keyValue = new DKKeyValue<TKey, TValue>();
            keyValue.key = (TKey)Convert.ChangeType(pair[0].Trim(), typeof(TKey), CultureInfo.InvariantCulture);
            keyValue.value = (TValue)Convert.ChangeType(pair[1].Trim(), typeof(TValue), CultureInfo.InvariantCulture);
            list.Add(keyValue);
        }
        return list;
    }

    /// <summary>
    /// True with the given chance in percent (0..100).
    /// </summary>
    public static bool GetPossibility(int percent)
    {
        return UnityEngine.Random.Range(0, 100) < percent;
    }

    /// <summary>
    /// Display length of a text: a Chinese (wide) character counts 2, a letter or digit 1.
    /// </summary>
    public static int GetTextLength(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        int length = 0;
        foreach (char c in str)
        {
            length += c > 0x7F ? 2 : 1;
        }
        return length;
    }
}
