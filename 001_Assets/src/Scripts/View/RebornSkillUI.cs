/*
 * Shows a skill banner during play. A singleton built from a Resources prefab displays one skill's
 * text and icon, spins a background light through a countdown, then hides itself. OpenMe sets the
 * text, picks the icon with a code looked up from the skill string, sets the countdown and
 * activates the object; OnEnable then starts the doShow coroutine. DestoryMe destroys the object
 * and clears the singleton, so the next Instance access builds a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RebornSkillUI : MonoBehaviour,RebornSkillUIRemote  {

	public const string jieli10 = "10%机率接力";
	public const string jieli50 = "50%机率接力";
	public const string jieli100 = "100%机率接力";
	
	public const string fuhuo50 = "50%机率复活";
	public const string fuhuo100 = "100%机率复活";

	public const string itemcitie = "获得磁铁能力";
	public const string itemhudun = "获得护盾能力";
	public const string itemshandian = "美味时刻";
	public const string itemwudi = "无敌状态";

	public GameObject[] SkillIcons;
	public Text SkillDesc;
	public Transform bgLight;

	/// <summary>
	/// Maps each of the nine description constants to a nine-character code holding a single '1',
	/// whose position follows the constant's order; the code is passed with SkillIcons to
	/// StubUtil.OpenStub.
	/// </summary>
	private Dictionary<string,string> skill_opencode;

	private string openjieli10 = "100000000";
	private string openjieli50 = "010000000";
	private string openjieli100 = "001000000";

	private string openfuhuo50 = "000100000";
	private string openfuhuo100 = "000010000";

	private string openItemcitie = "000001000";
	private string openItemhundun = "000000100";
	private string openItemshandian = "000000010";
	private string openItemwudi = "000000001";

	private static RebornSkillUI instance = null;
	public static RebornSkillUI Instance
	{
		get {
			if(instance==null)
			{
				// First access loads and instantiates the prefab, fills skill_opencode, and
				// parents the copy under ui_Parent_0 with unit scale, zero position and zero size
				// delta.
				GameObject prefabs = (GameObject)Resources.Load("UIGame/Reborn/RebornSkills");
				GameObject ui_GO = GameObject.Instantiate(prefabs) as GameObject;
				prefabs = null;

				instance = ui_GO.GetComponent<RebornSkillUI>();

				instance.skill_opencode = new Dictionary<string, string>();
				instance.skill_opencode.Add(jieli10,instance.openjieli10);
				instance.skill_opencode.Add(jieli50,instance.openjieli50);
				instance.skill_opencode.Add(jieli100,instance.openjieli100);
				instance.skill_opencode.Add(fuhuo50,instance.openfuhuo50);
				instance.skill_opencode.Add(fuhuo100,instance.openfuhuo100);

				instance.skill_opencode.Add(itemcitie,instance.openItemcitie);
				instance.skill_opencode.Add(itemhudun,instance.openItemhundun);
				instance.skill_opencode.Add(itemshandian,instance.openItemshandian);
				instance.skill_opencode.Add(itemwudi,instance.openItemwudi);

				Transform ui_go_t = ui_GO.transform;
				
				ui_go_t.SetParent(ViewBaseData.getInstance().ui_Parent_0);
				ui_go_t.localScale = Vector3.one;
				ui_go_t.localPosition = Vector3.zero;
				ui_go_t.rectTransform ().sizeDelta = Vector2.zero;
				
			}
			return instance;
		}
		set{
			instance = value;
		}
	}

	void OnEnable () 
	{
		StartCoroutine(doShow ());
	}

	private Vector3 deltaV_outer = new Vector3(0,0,2);
	private Vector3 deltaV_inner = new Vector3(0,0,1);
	private float waitCount = 3f;
	private float waitTime = 1f; 

	void resetWaitCount(string skill)
	{
		// The four item skills count down from 1; relay and revive skills count down from 3.
		if(itemcitie.Equals(skill) || itemhudun.Equals(skill) || itemshandian.Equals(skill) ||itemwudi.Equals(skill))
		{
			waitCount = 1;
		}
		else
		{
			waitCount = 3f;
		}
	}

	IEnumerator doShow()
	{
		bgLight.gameObject.SetActive (true);
		yield return null;
		// Each pass waits for a fixed update, turns the light 5 degrees and subtracts
		// Time.deltaTime; at 0.02 per step, a count of 3 takes 150 passes, about 750 degrees.
		while(waitCount>0)
		{
			yield return new  WaitForFixedUpdate();

			bgLight.localEulerAngles += new Vector3(0,0,5);

			waitCount-=Time.deltaTime;
		}
		gameObject.SetActive (false);
		bgLight.gameObject.SetActive (false);
	}

	void OnDestory()
	{

	}

	public void DestoryMe ()
	{
		GameObject.Destroy (gameObject);
		instance = null;
	}
	public void OpenMe (string skill)
	{
		SkillDesc.text = skill;
		StubUtil.OpenStub (SkillIcons,getOpenCode(skill));

		// Set before SetActive so the coroutine started by OnEnable reads the new count; if the
		// object is already active, OnEnable does not run again.
		resetWaitCount (skill);

		gameObject.SetActive (true);
	}

	private string getOpenCode(string skill)
	{
		// A skill string outside the nine constants has no entry, so the indexer throws
		// KeyNotFoundException.
		return skill_opencode[skill];
	}

}
