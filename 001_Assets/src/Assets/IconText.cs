/*
 * Pairs a ChangeImageUtil icon with a count Text. The overloads set the icon by sprite name or by
 * object id, either alone or together with the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconText : MonoBehaviour {

    public ChangeImageUtil icon;
    public Text count;

    public void SetValue(string iconStr, string countStr) {
        icon.ChangeImage(iconStr);
        count.text = countStr;
    }

    public void SetValue(int id, string countStr) {
        icon.ChangeImageByObjectId(id);
        count.text = countStr;
    }

    public void SetText(string countStr) {
        count.text = countStr;
    }

    public void SetIcon(string iconStr) {
        icon.ChangeImage(iconStr);
    }

}
