/*
 * Shows the icon of its DKSkill model on each UpdateUI.
 */
using DKPro;

public class HeroSkillIconPrefab : BaseScrollPrefabView
{
	public ChangeImageUtil icon;

	private DKSkill _model;

	public override void UpdateUI()
	{
		base.UpdateUI();
		this._model = base.GetModel<DKSkill>();
		this.icon.ChangeImage(this._model.icon);
	}
}
