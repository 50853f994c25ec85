/*
 * The fields hold the opponent panel's widgets. SetHeadIconById copies only the sprite from the
 * object HeroLoader returns, then destroys that object; when nothing comes back it leaves the icon
 * as it is.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PK 时游戏界面上的对手信息：名字、分数、头像、状态
/// </summary>
public class PKPlayerUI : MonoBehaviour
{
    public new Text name;
    public Text score;
    public Image headIcon;
    public Text state;

    /// <summary>
    /// 头像用该头像 id 的图
    /// </summary>
    public void SetHeadIconById(int headId)
    {
        RectTransform icon = HeroLoader.RectHeadIconByheadId(headId);
        if (icon == null)
        {
            return;
        }
        headIcon.sprite = icon.GetComponent<Image>().sprite;
        Destroy(icon.gameObject);
    }
}
