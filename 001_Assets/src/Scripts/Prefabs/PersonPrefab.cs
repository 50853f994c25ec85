/*
 * Scroll-list cell that shows a DKPerson id. UpdateUI caches the bound model and shows its id, and
 * a click logs the model's data string. Touching a collider tagged UI_Person enlarges the id and
 * turns it yellow; leaving restores a smaller size. isIn keeps enter and exit paired.
 */
using UnityEngine;
using UnityEngine.UI;
using DKPro;

public class PersonPrefab : BaseScrollPrefabView {
	public Text text;
	private DKPerson _model;
	private bool isIn = false;

	public override void UpdateUI ()
	{
		base.UpdateUI ();
		_model = GetModel<DKPro.DKPerson> ();
		text.text = _model.id.ToString ();
	}

	public override void DoClick ()
	{
		base.DoClick ();
		Debug.Log (_model.getDataStr ());
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("UI_Person") && !isIn) {
			text.text = "<size='50'><color='yellow'>" + _model.id + "</color></size>";
			isIn = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag ("UI_Person") && isIn) {
			text.text = "<size='20'>" + _model.id + "</size>";
			isIn = false;
		}
	}
}
