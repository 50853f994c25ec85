/*
 * Fills one skill list entry with the icon, name and description of its bound DKSkill on every
 * UpdateUI call.
 */
using UnityEngine;

public class SkillPrefab : BaseScrollPrefabView {
	public ChangeImageUtil icon;
	public UnityEngine.UI.Text nameText;
	public UnityEngine.UI.Text descText;
	DKPro.DKSkill _model;

	public override void UpdateUI () {
		base.UpdateUI ();

		_model = this.GetModel<DKPro.DKSkill>();
		icon.ChangeImage (_model.icon);
		nameText.text = _model.showName;
		descText.text = _model.desc;
	}
}
