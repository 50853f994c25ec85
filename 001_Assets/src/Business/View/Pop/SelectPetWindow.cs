/*
 * Drives a pet-selection popup: the user browses pets in a scroll-flow strip, sees the chosen
 * pet's model, skills, level badge and unlock cost, then commits or unlocks it. The scroll strip
 * and GameSession work on a temporary id, GameSession.TempSelectPetId. RefreshTempSelectPet events
 * feed RefreshPetId, which rebuilds every detail panel for that id. Only SelectEvent or
 * TryPlayEvent copy the temporary id into CurSelectPetId and close the parent popup.
 * RefreshLockPet events recolour the strip icons whenever lock state changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class SelectPetWindow : MonoBehaviour
{
	public HeroSelectPop parentHeroSelectPop;
	public GameObject selectBtn;
	public GameObject tryPlayBtn;
	public Text unLockText;
	public GameObject roleFragmentIcon;
	public Text fragmentCount;
	public Transform petDisplayParent;
	public Transform skillDisplayParent;
	public Transform levelIconDisplayParent;
	public Transform uiSelectIconDisplayParent;
	public Transform tryPlayTips;
	private int prePetId;
	/// <summary>
	/// Subscribed in Awake and removed only in OnDestroy, so the detail panels keep following
	/// RefreshTempSelectPet even while the window is disabled.
	/// </summary>
	private void Awake ()
	{
		GameSession.RefreshTempSelectPet += RefreshPetId;
	}

	void OnDestroy ()
	{
		GameSession.RefreshTempSelectPet -= RefreshPetId;
		GameSession.RefreshLockPet -= ChangeGrayMaterial;
	}

	void Start ()
	{
		EventTriggerListener.Get (selectBtn).onClick += SelectEvent;
		EventTriggerListener.Get (tryPlayBtn).onClick += TryPlayEvent;
	}

	/// <summary>
	/// Each time the window opens, the temporary choice restarts from the committed pet. prePetId
	/// goes back to 0 so the next RefreshPetId rebuilds the panels even if the id matches the last
	/// one shown.
	/// </summary>
	void OnEnable ()
	{
		GameSession.TempSelectPetId = GameSession.CurSelectPetId;
		GameSession.RefreshLockPet += ChangeGrayMaterial;
		prePetId = 0;
		CreateDisplayUISelectIcon ();
	}

	/// <summary>
	/// Skips work when the same id arrives twice in a row. Otherwise it records the id and rebuilds
	/// model, unlock cost, skills, button label, level badge and try-play button, in that order,
	/// all from the same pet id.
	/// </summary>
	private void RefreshPetId (int _petId)
	{
		if (_petId == prePetId) {
			return;
		}
		prePetId = _petId;
		CreateDisplayPet (_petId);
		ViewUnLockCondiction (_petId);
		CreateDisplaySkills (_petId);
		ShowUnLockText (_petId);
		CreateLevelIcon (_petId);
		TryPlayBtnView (_petId);
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so iterating the parent while destroying its
	/// children is fine. The new model is rotated 180 degrees about Y so it faces the camera side
	/// of the panel.
	/// </summary>
	private void CreateDisplayPet (int _petId)
	{
		foreach (Transform child in petDisplayParent) {
			Destroy (child.gameObject);
		}
		Transform displayPet = HeroLoader.CreateUIPetByPetId (_petId);
		displayPet.transform.parent = petDisplayParent;
		displayPet.transform.localPosition = Vector3.zero;
		displayPet.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		displayPet.transform.localEulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
		displayPet.gameObject.SetActive (true);
	}

	/// <summary>
	/// Only the first PetIcon whose petId matches is used; the break stops the search. Each skill
	/// icon gets a fixed 90x90 layout size and a SkillTips holding that skill's id and description.
	/// </summary>
	private void CreateDisplaySkills (int _petId)
	{
		foreach (Transform child in skillDisplayParent) {
			Destroy (child.gameObject);
		}

		foreach (PetIcon petIcon in HeroLoader.petIconList) {
			if (petIcon.petId == _petId) {			
				foreach (int petSkill in petIcon.skillArray) {
					RectTransform skillIcon = HeroLoader.RectPetSkillIconByPetSkillId (petSkill) as RectTransform;
					LayoutElement skillLayout = skillIcon.gameObject.AddComponent<LayoutElement> ();
					skillLayout.preferredHeight = 90.0f;
					skillLayout.preferredWidth = 90.0f;
					SkillTips skillTips = skillIcon.gameObject.AddComponent<SkillTips> ();
					skillTips.skillId = petSkill;
					skillTips.tips = HeroLoader.DescPetSkillDescByPetSkillId (petSkill);
					skillIcon.SetParent (skillDisplayParent);
					skillIcon.localPosition = Vector3.zero;
					skillIcon.localScale = Vector3.one;
					skillIcon.gameObject.SetActive (true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// The try-play button shows only when the pet is flagged for try-play and IsLockPetById also
	/// returns true for it.
	/// </summary>
	private void TryPlayBtnView (int _petId)
	{
		tryPlayBtn.gameObject.SetActive (GameSession.IsTryPlayPetByPetId (_petId) && !GameSession.IsLockPetById (_petId));
	}

	private void CreateLevelIcon (int _petId)
	{
		foreach (Transform child in levelIconDisplayParent) {
			Destroy (child.gameObject);
		}
		// The badge is chosen by the pet's petLevel from HeroLoader.GetPetIconByPetId and forced
		// to 190x190.
		RectTransform levelIconRect = HeroLoader.RectLevelIcon (HeroLoader.GetPetIconByPetId (_petId).petLevel) as RectTransform;
		levelIconRect.SetParent (levelIconDisplayParent);
		levelIconRect.sizeDelta = new Vector2 (190.0f, 190.0f);
		levelIconRect.localPosition = Vector2.zero;
		levelIconRect.localScale = Vector2.one;
		levelIconRect.gameObject.SetActive (true);
	}

	/// <summary>
	/// Filled once from HeroLoader on the first enable and reused afterwards, so later enables only
	/// re-centre the strip.
	/// </summary>
	public List<Lanrivio_ScrollFlow_Item> uiSelectIconList = new List<Lanrivio_ScrollFlow_Item> ();

	/// <summary>
	/// On later opens it just scrolls the existing strip to TempSelectPetId. On the first open it
	/// parents every item, tags try-play pets, scrolls, then applies the grey material.
	/// </summary>
	private void CreateDisplayUISelectIcon ()
	{
		if (uiSelectIconList.Count > 0) {
			uiSelectIconDisplayParent.GetComponent<Lanrivio_ScrollFlow> ().Refresh (GameSession.TempSelectPetId);
			return;
		}
		List<Lanrivio_ScrollFlow_Item> tmepList = HeroLoader.CreateUISelectPetIconList ();
		foreach (Lanrivio_ScrollFlow_Item item in tmepList) {
			uiSelectIconList.Add (item);
			item.transform.parent = uiSelectIconDisplayParent;
			item.transform.localScale = Vector3.one;
			item.gameObject.SetActive (true);
			// An item gets a try-play tip cloned from tryPlayTips when any saved pet entry with
			// the same id has tryPlay == 1; one tip at most per item.
			foreach (SavePetInfo pet in XmlSaveGameData.gameData.savePetInfoList) {
				if (pet.tryPlay == 1 && pet.petId == item.itemId) {
					Transform playTip = Instantiate (tryPlayTips);
					playTip.SetParent(item.transform);
					playTip.localPosition = Vector3.zero;
					playTip.localScale = Vector3.one;
					playTip.gameObject.SetActive(true);
					break;
				}
			}
		}
		uiSelectIconDisplayParent.GetComponent<Lanrivio_ScrollFlow> ().Refresh (GameSession.TempSelectPetId);
		// The argument is ignored by ChangeGrayMaterial; 0 just satisfies the RefreshLockPet
		// signature.
		ChangeGrayMaterial (0);
	}

	/// <summary>
	/// Pets for which IsLockPetById is true keep their normal look (material cleared); all others
	/// get the shared grey material from _setup.
	/// </summary>
	private void ChangeGrayMaterial (int _petId)
	{
		foreach (Lanrivio_ScrollFlow_Item uiIcon in uiSelectIconList) {
			if (GameSession.IsLockPetById (uiIcon.itemId)) {
				uiIcon.transform.GetComponent<Image> ().material = null;
			} else {
				uiIcon.transform.GetComponent<Image> ().material = _setup.GetInstance ().grayMaterial;
			}
		}
	}

	private void ChangeTryPlayTips (int _petId)
	{
		foreach (Lanrivio_ScrollFlow_Item uiIcon in uiSelectIconList) {
			if (!GameSession.IsTryPlayPetByPetId (uiIcon.itemId)) {
				foreach (Transform child in uiIcon.transform) {
					Destroy (child.gameObject);
				}
				tryPlayBtn.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// When IsLockPetById is true for the browsed pet, it becomes the current pet and the popup
	/// closes. Otherwise the fragment unlock prompt opens instead.
	/// </summary>
	private void SelectEvent (GameObject sender)
	{
		if (GameSession.IsLockPetById (GameSession.TempSelectPetId)) {
			GameSession.CurSelectPetId = GameSession.TempSelectPetId;
			parentHeroSelectPop.DestroyWindow ();
		} else {
			UnLockPetId ();
		}
	}

	/// <summary>
	/// Commits the browsed pet without the lock check; the button is only visible under the
	/// conditions set in TryPlayBtnView.
	/// </summary>
	private void TryPlayEvent (GameObject sender)
	{
		GameSession.CurSelectPetId = GameSession.TempSelectPetId;
		parentHeroSelectPop.DestroyWindow ();
	}

	/// <summary>
	/// Labels the main button "选用" when IsLockPetById is true and "解锁" otherwise, matching the
	/// branch SelectEvent takes.
	/// </summary>
	private void ShowUnLockText (int _petId)
	{
		string tips = string.Empty;
		if (GameSession.IsLockPetById (_petId)) {
			tips = "选用";
		} else {
			tips = "解锁";
		}
		unLockText.text = tips;
	}

	private void UnLockPetId ()
	{
		UIPopManager.ShowWindow (WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo () { btns = "确定|取消", content = AlertBoxView.tip_fragment, callback = callBackFragment });
	}

	/// <summary>
	/// i is the index of the pressed button in "确定|取消". 0 (确定) opens the lucky-draw popup; any
	/// other value hides the parent selection popup.
	/// </summary>
	void callBackFragment (int i, params object[] args)
	{
		if (i == 0) {
			UIPopManager.ShowWindow(WindowID.WindowID_LuckDrawBoxPop);
		} else {
			parentHeroSelectPop.HideWindow();
		}
	}

	void callBackSuccessed ()
	{

	}

	void callBackFail ()
	{

	}

	/// <summary>
	/// Both fragment widgets are hidden first, so they stay hidden when IsLockPetById is true.
	/// Otherwise, for the matching pet, the widget shows the unlocking fragment's icon at 100x100.
	/// </summary>
	private void UnLockPetConditions (int _petId)
	{
		roleFragmentIcon.SetActive (false);
		fragmentCount.gameObject.SetActive (false);
		if (GameSession.IsLockPetById (_petId)) {
			return;
		}
		foreach (PetIcon petIcon in HeroLoader.petIconList) {
			if (petIcon.petId == _petId) {
				FragmentIcon bags = HeroLoader.GetFragmentLockCount (_petId);
				roleFragmentIcon.SetActive (true);
				foreach (Transform frag in roleFragmentIcon.transform) {
					Destroy (frag.gameObject);
				}
				RectTransform fragmentIconRect = HeroLoader.RectFragmentPrefab (bags.fragmentId) as RectTransform;
				fragmentIconRect.parent = roleFragmentIcon.transform;
				fragmentIconRect.localPosition = Vector3.zero;
				fragmentIconRect.localScale = Vector3.one;
				fragmentIconRect.sizeDelta = new Vector2 (100.0f, 100.0f);
				// Shows owned against required fragments; e.g. 3 owned of 10 needed reads "3/10".
				fragmentCount.text = GameSession.GetItemCount(bags.fragmentId) + "/" + bags.lockRole.value;
				fragmentCount.gameObject.SetActive (true);
			}
		}
	}

	private void ViewUnLockCondiction (int _petId)
	{
		UnLockPetConditions (_petId);
	}
}
