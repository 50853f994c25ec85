/*
 * Renders one outfit cell in a hero's outfit list. UpdateUI shows the DKClothes icon and marks the
 * cell selected when its id equals the owning role's nowClothesId. Clicking a cell that is not
 * selected asks the parent HeroView to switch to that outfit, then marks this cell selected.
 */
using DKPro;
using UnityEngine;

public class ClothesIconPrefab : BaseScrollPrefabView
{
	public ChangeImageUtil icon;
	public GameObject selectedBg;

	private DKClothes _model;
	private bool isNowClothes;

	public override void UpdateUI()
	{
		base.UpdateUI();
		this._model = base.GetModel<DKClothes>();
		this.isNowClothes = (this._model.id == Facade.getInstance().GetModule<RoleController>().getModelById(this._model.ownerId).nowClothesId);
		this.selectedBg.SetActive(this.isNowClothes);
		this.icon.ChangeImage(this._model.icon);
	}

	public override void DoCloseOther()
	{
		base.DoCloseOther();
		this.isNowClothes = false;
		this.selectedBg.SetActive(false);
	}

	public override void DoClick()
	{
		// Clicking the outfit that is already selected does nothing, so HeroView is not refreshed
		// again.
		if (this.isNowClothes)
		{
			return;
		}
		base.GetComponentInParent<HeroView>().ChangeClothesIcon(this._model);
		base.DoClick();
		this.selectedBg.SetActive(true);
		this.isNowClothes = true;
	}
}
