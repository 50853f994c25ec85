/*
 * Shows one day of the sign-in reward list and plays an effect when that day is signed. UpdateUI
 * shows the prize count and icon, marks days before SignInModel.Today as signed and labels today
 * in red. For today's entry it also registers ChangeSignPrefabInfo with the parent SignInView for
 * ChanageTodayPrefabInfo. When the view dispatches that event after signing, the handler marks the
 * day, sets the particle rotation and lifetime for that day, and hides the particles two seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInPrefab : BaseScrollPrefabView {
	public GameObject infoParent;
	public ChangeImageUtil icon;
	public Text countText;
	public Text daysText;
	public GameObject haveSignImage;
	DKPro.DKSignIn _model;
	public ParticleSystem pa_System;
	public SignInParticle signInParticle;
	bool isFirst = true;
	/// <summary>
	/// Rotation and speed arrays are indexed by day minus one and cover days 1 to 6.
	/// </summary>
	Vector3[] rotation = new Vector3[] { new Vector3 (285f, 270f, 90f),
									new Vector3 (304f, 270f, 90f),
									new Vector3 (320f, 270f, 90f),
									new Vector3 (280f, 270f, 90f),
									new Vector3 (295f, 270f, 90f),
									new Vector3 (308f, 270f, 90f)
								};
	float[] speeds = new float[] { 0.65f, 0.73f, 0.9f, 0.9f, 1f, 1.18f};

	public override void UpdateUI () {
		base.UpdateUI ();

		_model = this.GetModel<DKPro.DKSignIn>();
		countText.text = "x " + _model.prize.value;
		icon.ChangeImageByObjectId (_model.prize.key);

		SignInModel model = Facade.getInstance ().GetModuleModel<SignInController, SignInModel> ();
		// Days before Today show the signed mark; today's entry shows it only once IsTodaySignIn
		// is 1.
		bool isShow = _model.day < model.Today;
		haveSignImage.SetActive (isShow);
		string days = "第" + _model.day + "天";
		if(_model.day ==  model.Today){
			days = "<color='red'>今天</color>";
			if(model.IsTodaySignIn == 1){
				haveSignImage.gameObject.SetActive (true);
			}
			// Only today's entry listens for this event, so only that entry plays the effect.
			GetComponentInParent<SignInView> ().AddEvent (SignInEventName.ChanageTodayPrefabInfo, ChangeSignPrefabInfo);
		}
		daysText.text = days;
		// The particle texture is set once per instance, from the prize bound at the first
		// UpdateUI.
		if (isFirst) {
			if (signInParticle != null) {
				signInParticle.ChangeTextureByObjectId (_model.prize.key);
			}
			isFirst = false;
		}
	}

	//整点特效
	void ChangeSignPrefabInfo(params object[] go)
	{
		haveSignImage.SetActive (true);
		InitPariticle ();
		pa_System.gameObject.SetActive (true);
		// Invoke finds the method by name, so renaming HidePariticle also requires changing this
		// string.
		Invoke ("HidePariticle", 2f);
	}

	void HidePariticle()
	{
		pa_System.gameObject.SetActive (false);
	}

	public override void DoClick () {
		base.DoClick ();
	}

	private void InitPariticle()
	{
		pa_System.transform.localRotation = Quaternion.Euler (rotation[_model.day-1]);
		pa_System.startLifetime = speeds[_model.day-1];
	}
}
