/*
 * Keeps one clothes icon's selection background and red-point badge in step with GameSession's
 * temporary clothes selection.
 */
using UnityEngine;

public class ClothesIconDisplay : MonoBehaviour {
    public int clothesId;
    public GameObject selectBtn;
    public GameObject selectBG;

    void Start()
    {
        // Using = replaces any earlier click handler. The event subscription is removed in
        // OnDestroy.
        EventTriggerListener.Get(selectBtn).onClick = SelectClothes;
        GameSession.RefreshTempSelectClotehs += SetSelectBG;
    }
    void OnEnable()
    {
        // Catches up with the current selection each time the icon is shown.
        SetSelectBG(GameSession.TempSelectClothesId);
    }
    void SelectClothes(GameObject sender)
    {
        GameSession.SaveClothesRedPointByClothesId(clothesId);
        GameSession.TempSelectClothesId = clothesId;
    }

    void SetSelectBG(int _clothesId)
    {
        selectBG.gameObject.SetActive(_clothesId == clothesId);

        // All children are removed before a new red point may be added, so repeated refreshes
        // don't stack badges.
        foreach (Transform item in selectBtn.transform)
            Destroy(item.gameObject);

        if (GameSession.GetClothesRedPointByClothesId(clothesId))
        {
            RectTransform tempRedPoint = Instantiate(Resources.Load<RectTransform>("UIMainMenu/ClothesPrefab/RedPointForSelectClothes"));
            tempRedPoint.SetParent(selectBtn.transform);
            tempRedPoint.localPosition = Vector3.zero;
            tempRedPoint.localScale = Vector3.one;
            tempRedPoint.sizeDelta = new Vector2(100, 100);
            tempRedPoint.gameObject.SetActive(true);
        }
    }

    void OnDestroy()
    {
        GameSession.RefreshTempSelectClotehs -= SetSelectBG;
    }
}
