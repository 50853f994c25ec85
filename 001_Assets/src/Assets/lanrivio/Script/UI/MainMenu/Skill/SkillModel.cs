/*
 * Loads the skill list from the serialized Data/Skill resource into the model's list when the
 * model data is initialised.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillModel : BaseModel
    {
        public SkillModel() : base(typeof(SkillModel)) { }

        public override void InitModelData()
        {
            base.InitModelData();
            List<DKPro.DKSkill> actList = SerializeUtil.DeSerializeList<DKPro.DKSkill>("Data/Skill");
            SetList(actList);
        }
    }
