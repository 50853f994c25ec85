/*
 * When the view is shown, this fetches the use-item list from UseItemController and writes each
 * item's local count into fixed UI slots. A switch maps seven item ids to slots that go through
 * ChangeText. There the count is replaced by an "unlocked" marker once a related clothes or pet
 * entry is unlocked. Five other ids write their count straight into jiaChengTexts. Ids not in the
 * switch are ignored. Any exception during the update is caught and only its stack trace is
 * logged.
 */
using DKPro;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BagView : BaseView {
    /// <summary>
    /// Re-fetched from UseItemController on every OnShow, so the counts reflect the controller's
    /// list at the moment the view opens.
    /// </summary>
    private List<DKUseItem> _list;

    public Text[] spTexts;
    /// <summary>
    /// Indexed with the same slot numbers as spTexts, but ChangeText checks only spTexts' length
    /// before indexing this array.
    /// </summary>
    public GameObject[] spTextIsUnlockTexts;
    /// <summary>
    /// Indexed directly with 0 to 4 and no bounds check. A shorter array throws, and the catch in
    /// UpdateUI then ends the whole update.
    /// </summary>
    public Text[] jiaChengTexts;
    

    protected override void Start() {
        base.Start();
        // ShowNextView has no body, so invoking shownext has no visible effect.
        shownext = new ShowNext(ShowNextView);
    }

    private void ShowNextView() {

    }

    public override void OnShow() {
        base.OnShow();
        // The list must be refreshed before UpdateUI runs, because UpdateUI reads only _list.
        _list = Facade.getInstance().GetModule<UseItemController>().getList();
        UpdateUI();
    }

    private void UpdateUI() {
        try {
            // If either array is unassigned or the list is empty, nothing is changed and the
            // previous texts stay on screen.
            if (spTexts != null && jiaChengTexts != null) {
                if (_list != null && _list.Count > 0) {

                    ClothesController _clothesController = Facade.getInstance().GetModule<ClothesController>();
                    PetController _petController = Facade.getInstance().GetModule<PetController>();

                    for (int i = 0; i < _list.Count; i++) {
                        // Example: id 3000101 fills slot 5. The slot shows the count while clothes
                        // 2000301 is locked and shows the unlocked marker once it is unlocked.
                        switch (_list[i].id) {
                            case 3000101:
                                ChangeText(5, _list[i].localCount.ToString(), _clothesController.IsUnlockById(2000301));
                                break;
                            case 3000102:
                                ChangeText(6, _list[i].localCount.ToString(), _clothesController.IsUnlockById(2000801));
                                break;
                            case 3000103:
                                ChangeText(0, _list[i].localCount.ToString(), _clothesController.IsUnlockById(2000201));
                                break;
                            case 3000201:
                                ChangeText(3, _list[i].localCount.ToString(), _petController.IsUnlockById(7000002));
                                break;
                            case 3000202:
                                ChangeText(4, _list[i].localCount.ToString(), _petController.IsUnlockById(7000003));
                                break;
                            case 3000203:
                                ChangeText(1, _list[i].localCount.ToString(), _petController.IsUnlockById(7000004));
                                break;
                            case 3000204:
                                ChangeText(2, _list[i].localCount.ToString(), _petController.IsUnlockById(7000005));
                                break;
                            // These bonus counts are always shown; unlike the ChangeText slots,
                            // they have no unlock check.
                            case 3000003:
                                jiaChengTexts[3].text = _list[i].localCount.ToString();
                                break;
                            case 3000004:
                                jiaChengTexts[4].text = _list[i].localCount.ToString();
                                break;
                            case 3000005:
                                jiaChengTexts[0].text = _list[i].localCount.ToString();
                                break;
                            case 3000006:
                                jiaChengTexts[1].text = _list[i].localCount.ToString();
                                break;
                            case 3000007:
                                jiaChengTexts[2].text = _list[i].localCount.ToString();
                                break;

                        }
                    }

                }

                
            }
        }catch(Exception e) {
            // Because the try wraps the whole loop, slots updated before the exception keep their
            // new values and later slots keep their old ones.
            Debug.LogError(e.StackTrace);
        }

    }

    /// <summary>
    /// An unlocked slot shows its marker and hides the count text without rewriting it. A locked
    /// slot hides the marker and shows the count. An index beyond spTexts returns silently.
    /// </summary>
    private void ChangeText(int index, string text, bool isUnlock = false) {
        if(index > spTexts.Length - 1) {
            return;
        }
        spTextIsUnlockTexts[index].SetActive(isUnlock);
        spTexts[index].gameObject.SetActive(!isUnlock);
        if (!isUnlock) {
            spTexts[index].text = text;
        }
    }
}
