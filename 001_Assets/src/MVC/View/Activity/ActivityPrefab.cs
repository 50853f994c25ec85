/*
 * Scroll list cell for one DKActivity, showing its name and an icon picked by its type number as a
 * string. Its selection marker is shown on click or when chosen by index, and hidden when another
 * cell is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityPrefab : BaseScrollPrefabView {

    [Space(30)]
    public Text nameText;
    public ChangeImageUtil icons;
    public GameObject selectObj;

    DKActivity _model;

    public override void UpdateUI()
    {
        base.UpdateUI();

        _model = this.GetModel<DKActivity>();

        nameText.text = _model.name;
        icons.ChangeImage(_model.type.ToString());
    }



    public override void DoClick()
    {
        base.DoClick();
        selectObj.SetActive(true);
    }

    public override void DoCloseOther()
    {
        base.DoCloseOther();
        selectObj.SetActive(false);
        
    }

    public override void DoSthByIndex()
    {
        base.DoSthByIndex();
        selectObj.SetActive(true);

    }
}
