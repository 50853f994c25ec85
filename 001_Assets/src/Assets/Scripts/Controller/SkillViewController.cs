/*
 * Looks up DKSkill records by id from the SkillModel list loaded in the constructor, and builds
 * skill lists for SkillView from id lists.
 */
using DKPro;
using System.Collections.Generic;
using UnityEngine;

public class SkillViewController:BaseController
{
    private List<DKSkill> list = new List<DKSkill>();
	public SkillViewController():base(typeof(SkillView),GlobalEventName.ShowSkillView,GlobalEventName.CloseSkillView){
		SetModel<SkillModel>();
        list = baseModel.GetList<DKSkill>();
	}

    /// <summary>
    /// Scans the list in order; when no id matches it logs an error and returns null, so callers
    /// can get null entries.
    /// </summary>
    public DKSkill getModelById(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        Debug.LogError("can not find DKSkill where id = " + id);
        return null;
    }

    /// <summary>
    /// Keeps the order of skillList and returns an empty list when skillList is null; unknown ids
    /// become null entries. When isMoRen is false, the skill with id 14000000 is added last.
    /// </summary>
    public List<DKSkill> getSkillListByIds(List<int> skillList,bool isMoRen = true)
    {
        List<DKSkill> list = new List<DKSkill>();
        if (skillList != null)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                list.Add(getModelById(skillList[i]));
            }
        }
        if (!isMoRen)
        {
            list.Add(getModelById(14000000));
        }
        return list;
    }
}
