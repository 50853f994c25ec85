/*
 * Builds a rank cup display from a rank group number: one cup image for its tier and up to three
 * stars, all made by RankView and placed under cupParent and starParent. Each instance tracks the
 * objects it added and deactivates them at the start of the next SetCupMainUI call. A static
 * registry of instances lets FreeCupPRemote deactivate the parts of every registered cup at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 段位奖杯：13 个段位（新手、青铜、白银、黄金各三段，大师），
/// 杯子图按大段取，星星数是段内的段数（大师没有星），图都由 RankView 生成
/// </summary>
public class CupUI : MonoBehaviour, CupUIRemote
{
    public Transform cupParent;
    public Transform starParent;

    private static List<CupUI> cups = new List<CupUI>();
    private List<GameObject> parts = new List<GameObject>();

    public void SetCupMainUI(string rankGroup)
    {
        FreeParts();
        if (!cups.Contains(this))
        {
            cups.Add(this);
        }
        // int.Parse throws on non-numeric text, and the result is clamped to 1..13. For example,
        // group 7 gives tier (7-1)/3 = 2 and (7-1)%3+1 = 1 star, while group 13 gives tier 4 and
        // no stars.
        int group = Mathf.Clamp(int.Parse(rankGroup), 1, 13);
        int tier = (group - 1) / 3;
        RankView rankView = RankView.GetInstance();
        AddPart(rankView.CreateCupImage(tier), cupParent);
        if (group < 13)
        {
            int stars = (group - 1) % 3 + 1;
            for (int i = 0; i < stars; i++)
            {
                AddPart(rankView.CreateCupStar(tier), starParent);
            }
        }
    }

    public void SetBestView(Vector3 scale)
    {
        transform.localScale = scale;
    }

    /// <summary>
    /// 收回所有奖杯用到的图
    /// </summary>
    public static void FreeCupPRemote()
    {
        for (int i = 0; i < cups.Count; i++)
        {
            if (cups[i] != null)
            {
                cups[i].FreeParts();
            }
        }
        cups.Clear();
    }

    private void AddPart(GameObject part, Transform partParent)
    {
        if (part == null)
        {
            return;
        }
        part.transform.SetParent(partParent);
        part.transform.localPosition = Vector3.zero;
        part.transform.localScale = Vector3.one;
        part.SetActive(true);
        parts.Add(part);
    }

    private void FreeParts()
    {
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i] != null)
            {
                parts[i].SetActive(false);
            }
        }
        parts.Clear();
    }

    private void OnDestroy()
    {
        cups.Remove(this);
    }
}
