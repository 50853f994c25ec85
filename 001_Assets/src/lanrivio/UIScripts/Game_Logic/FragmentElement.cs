/*
 * Fills a fragment entry at start. It replaces the icon under iconParent with a prefab loaded from
 * Resources at iconUrl, sizes it to the parent, and shows valueStr and, when nameText is set,
 * nameStr.
 */
using UnityEngine;
using UnityEngine.UI;

public class FragmentElement : MonoBehaviour {
    /// <summary>
    /// 更新碎片数量
    /// </summary>
    public string valueStr;
    public string iconUrl;
    public string nameStr;
    
    public RectTransform iconParent;
    public Text valueText;
    public Text nameText;

    public Vector2 sizeDelta;
	void Start () {
        foreach (Transform item in iconParent)
        {
            Destroy(item.gameObject);
        }

        // iconUrl must be a Resources path to a prefab with a RectTransform root.
        RectTransform tempIcon = Instantiate(Resources.Load<RectTransform>(iconUrl));
        tempIcon.parent = iconParent;

        tempIcon.sizeDelta = iconParent.sizeDelta;
        tempIcon.localScale = Vector3.one;
        tempIcon.localPosition = Vector3.zero;
        tempIcon.gameObject.SetActive(true);
        valueText.text = valueStr;
        if (nameText != null)
            nameText.text = nameStr;
    }
	
}
