/*
 * Detail popup for the activity passed as the first show argument. It fills the name, the
 * start~end range and the description, and for type 3 it fills prize icons. The claim button
 * grants the prizes once, marks the model claimed in memory, persists the flag through
 * ActivityController, and shows a result alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityDetailView : BaseView {

    [Space(30)]
    public Text nameText;
    public Text timeText;
    public Text descText;
    public GameObject prizeObj;
    public IconText[] prize;
    public GameObject getButton;

    DKActivity _model;

    protected override void Awake()
    {
        base.Awake();
        EventTriggerListener.Get(getButton).onClick += GetPrizeEvent;
    }

    public override void OnShow()
    {
        base.OnShow();
        if (ShowArgs != null)
        {
            _model = (DKActivity)ShowArgs[0];
            nameText.text = _model.name;
            timeText.text = _model.startTime + "~" + _model.endTime;
            descText.text = _model.desc;
            prizeObj.SetActive(_model.type == 3);
            if (_model.type == 3)
            {
                // Slots past the prize count are hidden, and prizes past the slot count are not
                // shown; with 4 slots and 2 prizes only slots 0 and 1 appear.
                for (int i = 0; i < prize.Length; i++)
                {
                    if (i < _model.activityPrize.Count)
                    {
                        prize[i].gameObject.SetActive(true);
                        prize[i].SetValue(_model.activityPrize[i].key, "x" + _model.activityPrize[i].value);
                    }
                    else
                    {
                        prize[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void GetPrizeEvent(GameObject go)
    {
        // Activities that are not type 3 and already-claimed ones both get the already-claimed
        // alert.
        if (_model.type == 3 && _model.isGetPrize == 0)
        {
            BuyManager.SavePrize(_model.activityPrize, PrizeSource.Activity);
            // The model is the object held in ActivityModel's list, so a later open of this view
            // sees it claimed; the prefs write below keeps the flag across restarts.
            _model.isGetPrize = 1;
            Facade.getInstance().GetModule<ActivityController>().SetPrizeHaveGet(_model.id);
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo{btns = "确定",content = "领取成功！"});
        }
        else
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo{btns = "确定",content = "领过了！"});
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        _model = null;
        // Resets the fields so the next open starts blank until OnShow fills them.
        prizeObj.SetActive(false);
        nameText.text = string.Empty;
        timeText.text = string.Empty;
        descText.text = string.Empty;
    }
}
