/*
 * The profile panel. It shows the player's name, level, registration date and scores, and it opens
 * the head-image picker and the nickname editor. The last created instance is kept in a static
 * field, so PhotoInfoUI and UpdateNickNameView can refresh it. Clicking either button records the
 * click through UserInfoViewController and hides that button's red point. The ReferenceEquals
 * checks let only PlayerSelf's own profile open or close the picker and open the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UserInfoView : MonoBehaviour {
    public Text Name;
    public Text Level;
    public Text RegistTime;
    public Text HistoryHightScore;
    public Text WeeklyHighScore;

    [Space(10)]
    public MyButton PhotoBtn;
    public GameObject ChangePhotoStub;
    public GameObject ChangePhotoCloseBtn;
    [Space(10)]
    public GameObject SelectedHeadBg;
    [Space(10)]
    public MyButton updateNickNameBtn;
    public GameObject updateNickView;
    [Space(30)]
    public static UserInfoView instance = null;
    DKSocialPlayer playerInfo;
    GameObject photo;
    void Awake() {
        // Overwritten by each new instance and never cleared here, so callers check it for null
        // before use.
        instance = this;   
    }
    void OnEnable() {
        showPlayerInfo(DKSocialPlayer.PlayerSelf);
        ShowUpdateHeadImageRedPoint();
        ShowUpdateNickNameRedPoint();
	}
    void showPlayerInfo(DKSocialPlayer player) {
        playerInfo = player;
        Name.text = player.NickName;
        Level.text = player.Level+"";
        // Dashes become dots, so "2020-01-02" is shown as "2020.01.02".
        RegistTime.text = player.RegistTime.Replace('-','.');
        HistoryHightScore.text = player.HistoryScore+"";
        WeeklyHighScore.text = player.WeekTopScore+"";
        ChangePhoto();
    }
    void Start() {
        EventTriggerListener.Get(PhotoBtn.gameObject).onClick += doChangePhoto;
        // These two handlers are assigned with =, which replaces any earlier handler. The photo
        // button uses +=, which adds one.
        EventTriggerListener.Get(ChangePhotoCloseBtn).onClick = doChangePhotoCloseBtn;
        EventTriggerListener.Get(updateNickNameBtn.gameObject).onClick = doOpenUpdateNickName;
    }
    void doChangePhoto(GameObject go) {
        // The click is recorded before the ownership check, so clicking on another player's
        // profile also clears the red point.
        Facade.getInstance().GetModule<UserInfoViewController>().SetHeadImageIsClick();
        if (PhotoBtn.IsShowRedPoint())
        {
            PhotoBtn.ShowRedPoint(false);
        }
        if (!object.ReferenceEquals(playerInfo, DKSocialPlayer.PlayerSelf)) return;
        ChangePhotoStub.SetActive(true);
        
    }
    void doChangePhotoCloseBtn(GameObject go) {
        if (!object.ReferenceEquals(playerInfo, DKSocialPlayer.PlayerSelf)) return;
        ChangePhotoStub.SetActive(false);
    }
    void doOpenUpdateNickName(GameObject go)
    {
        Facade.getInstance().GetModule<UserInfoViewController>().SetUpdateNickNameIsClick();
        if (updateNickNameBtn.IsShowRedPoint())
        {
            updateNickNameBtn.ShowRedPoint(false);
        }
        // Offline, the editor never opens and a prompt to go online is shown instead.
        if (!NetWorkProxy.instance.paraseData)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "赶快联网体验新内容吧！" } });
            
            return;
        }
        if (!object.ReferenceEquals(playerInfo, DKSocialPlayer.PlayerSelf)) return;
        UIPopManager.ShowWindow(WindowID.WindowID_UpdateNickNameView);
    }
    /// <summary>
    /// Destroys the previous portrait before making a new one from playerInfo.HeadImage, so only
    /// one stays under PhotoBtn. playerInfo must be set first, which showPlayerInfo does.
    /// </summary>
    public void ChangePhoto() {
        if (photo != null) Destroy(photo);
        photo = MainMenuView.GetInstance().GetPhotoPrefab(playerInfo.HeadImage2Enum());
        photo.transform.SetParent(PhotoBtn.transform);
        photo.transform.localPosition = Vector3.zero;
        photo.transform.localScale = Vector3.one;
        photo.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        photo.SetActive(true);
    }
    public void CloseChangePhotoStub() {
        if (!object.ReferenceEquals(playerInfo, DKSocialPlayer.PlayerSelf)) return;
        ChangePhotoStub.SetActive(false);
    }
    public void UpdateNickName()
    {
        this.Name.text = DKSocialPlayer.PlayerSelf.NickName;
    }

    /// <summary>
    /// A flag of 0, meaning not yet clicked, shows the red point.
    /// </summary>
    public void ShowUpdateHeadImageRedPoint()
    {
        UserInfoModel infoModel = Facade.getInstance().GetModuleModel<UserInfoViewController, UserInfoModel>();
        PhotoBtn.ShowRedPoint(infoModel.IsClickHeadImage == 0);
    }

    public void ShowUpdateNickNameRedPoint()
    {
        UserInfoModel infoModel = Facade.getInstance().GetModuleModel<UserInfoViewController, UserInfoModel>();
        updateNickNameBtn.ShowRedPoint(infoModel.IsClickUpdateNickName == 0);
    }
   
}
