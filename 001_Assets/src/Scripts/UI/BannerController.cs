/*
 * Cycles text through a pool of banners. NextBaner hands the next string to the first banner that
 * is not entered, and StopPlay hides the object once no banner is entered.
 */
using UnityEngine;

/// <summary>
/// 跑马灯：依次用各条 Banner 播放 contents 中的文字
/// </summary>
public class BannerController : MonoBehaviour
{
    public Banner[] banners;
    public string[] contents;
    int nextContent = 0;

    /// <summary>
    /// 上一条已完全进入，用空闲的 Banner 播放下一条文字
    /// </summary>
    public void NextBaner()
    {
        if (contents == null || contents.Length == 0)
        {
            return;
        }
        foreach (Banner banner in banners)
        {
            if (!banner.BEnter)
            {
                banner.Play(contents[nextContent]);
                // With three strings the index runs 0, 1, 2, 0 and so on, and it only advances
                // when a free banner took a string.
                nextContent = (nextContent + 1) % contents.Length;
                return;
            }
        }
    }

    /// <summary>
    /// 一条播完：全部播完后隐藏跑马灯
    /// </summary>
    public void StopPlay()
    {
        foreach (Banner banner in banners)
        {
            if (banner.BEnter)
            {
                return;
            }
        }
        gameObject.SetActive(false);
    }
}
