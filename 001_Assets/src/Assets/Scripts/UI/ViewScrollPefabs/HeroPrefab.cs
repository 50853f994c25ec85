/*
 * Renders one hero card in the hero carousel. UpdateUI loads the model of the hero's current
 * outfit under modelParent, hands the DKHero to its HeroInfo, and shows the star effect only for
 * star-1 heroes. ChangeMode swaps in another outfit's model and restarts the show animation and
 * voice. Selecting the card reports the hero, its index and the card itself to the parent
 * HeroView.
 */
using DKPro;
using UnityEngine;

public class HeroPrefab : BaseScrollPrefabView, HeroPrefabRemote
{
	public Transform modelParent;

	[HideInInspector]
	public Vector3 oldLocalPosition;

	[HideInInspector]
	public Transform scaleParent;

	[HideInInspector]
	public Transform oldParent;

	[HideInInspector]
	public int index;

	[HideInInspector]
	public int heroId;

	public GameObject showEffectParticle;

	private DKHero _model;
	private GameObject go;
	private HeroInfo heroInfo;
	/// <summary>
	/// Set from star == 1 in UpdateUI. specialEffect toggles the particle only when this flag is
	/// true.
	/// </summary>
	private bool isShowEffectParticle;

	public override void UpdateUI()
	{
		base.UpdateUI();
		this._model = base.GetModel<DKHero>();
		this.heroId = this._model.id;
		this.go = ViewBaseData.getInstance().GetHeroMode(this._model.nowClothesId, this.modelParent, false);
		this.go.SetActive(true);
		this.heroInfo = this.go.GetComponent<HeroInfo>();
		this.heroInfo.InitDkHero(this._model);
		this.isShowEffectParticle = (this._model.star == 1);
		if (this.showEffectParticle != null)
		{
			this.showEffectParticle.SetActive(this._model.star == 1);
		}
	}

	public void ChangeMode(int id)
	{
		this.go = ViewBaseData.getInstance().GetHeroMode(id, this.modelParent, false);
		this.go.SetActive(true);
		this.heroInfo = this.go.GetComponent<HeroInfo>();
		this.heroInfo.InitDkHero(this._model);
		this.heroInfo.PlayShow();
		this.heroInfo.PlayHeroAudio();
	}

	public override void OnSelect()
	{
		base.GetComponentInParent<HeroView>().ChangeHero(this._model, this.index, this);
	}

	public void PlayAudioAndAnimation()
	{
		this.heroInfo.PlayShow();
		this.heroInfo.PlayHeroAudio();
	}

	public void specialEffect(bool flag)
	{
		if (this.isShowEffectParticle && this.showEffectParticle != null)
		{
			this.showEffectParticle.SetActive(flag);
		}
	}

	public DKHero GetHeroModel()
	{
		return this._model;
	}
}
