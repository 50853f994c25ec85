/*
 * Renders a hero cell in a scroll list. UpdateUI shows the DKHero's display name, asks
 * ViewBaseData for the 3D model of the hero's default outfit under modelParent, and activates it.
 * A click only runs the base behaviour.
 */
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class HeroIconPrefab : BaseScrollPrefabView
{
	public Image icon;
	public Text nameText;
	public Transform modelParent;

	private DKHero _model;

	public override void UpdateUI()
	{
		base.UpdateUI();
		this._model = base.GetModel<DKHero>();
		this.nameText.text = this._model.showName;
		int clothesId = this._model.defaultClothesId;
		GameObject heroMode = ViewBaseData.getInstance().GetHeroMode(clothesId, this.modelParent, false);
		heroMode.SetActive(true);
	}

	public override void DoClick()
	{
		base.DoClick();
	}
}
