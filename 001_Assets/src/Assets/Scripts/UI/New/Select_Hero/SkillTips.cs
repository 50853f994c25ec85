/*
 * Clickable skill icon that opens a SkillTipsPop at its own world position. The text is the tips
 * field or, when that is empty, the first non-empty lookup of skillId as a clothes skill, then a
 * pet skill, then a throw item.
 */
using UnityEngine;

/// <summary>
/// 技能图标：点击弹出技能说明（SkillTipsPop），说明没给时按技能 id 取服装技能、宠物技能、投掷道具的说明
/// </summary>
public class SkillTips : MonoBehaviour
{
    public int skillId;
    public string tips;

    void Start()
    {
        EventTriggerListener.Get(gameObject).onClick += ShowTips;
    }

    void ShowTips(GameObject go)
    {
        string content = tips;
        if (string.IsNullOrEmpty(content))
        {
            content = HeroLoader.DescClothesSkillDescByClothesSkillId(skillId);
        }
        if (string.IsNullOrEmpty(content))
        {
            content = HeroLoader.DescPetSkillDescByPetSkillId(skillId);
        }
        if (string.IsNullOrEmpty(content))
        {
            content = HeroLoader.DescThrowItemByThrowItemId(skillId);
        }
        skillTipsMessage message = new skillTipsMessage();
        message.tips = content;
        // The icon's world position goes to the pop together with the text.
        message.pos = transform.position;
        UIPopManager.ShowWindow(WindowID.WindowID_SkillTipsPop, message);
    }
}
