/*
 * Fills one row of the rank list for a single player. SetPlayerRank, or SetExtraPlayerRank for an
 * extra player, stores the data first; Start then draws the name, level, head photo, ranking
 * costume, score, rank number and background. Rows for an ExtraDKSocialPlayer skip Start and are
 * drawn only when UpdateExtraRank is called. For another player's row, clicking ShowPlayerInfoBtn
 * opens a friend-request dialog whose answer reaches callbackset and then DoMakeFriends, with
 * success or failed as the callbacks. The photo and costume are instantiated as children of
 * PhotoParent and usingPlayerRoot, which DoWhenClose clears.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RankPlayerUI : MonoBehaviour, ExtraRankPlayerUIRemote, RankPlayerUIRemote, RankOrHisScoreUpView.IPrepareRankOrHisUpUI
{
    public GameObject ShowPlayerInfoBtn;
    public Transform PhotoParent;
    public Text PlayerName;
    public Text LevelText;
    public Text RankScore;
    public Transform CupUIRoot;
    public Text RankText;
    public Image bgImage;
    public Image bg1, bg2, bg3, bgSelf;

    public Transform usingPlayerRoot;

    private PhotoInfoUI.HeadImageEnum headEnum;
    private RankEnum rank;
    private DKSocialPlayer player;
    private RewardNet reward;
    private int rankNum;
    private RankView.RankViewType rankViewType;
    private RankAward rankAward;
    private bool isRankMostStub;

    //extra player
    private ExtraDKSocialPlayer extraPlayer;

    public Color[] rankColorArray;

    /// <summary>
    /// Destroys the head photo and costume children placed by setNowPhoto/setRankPhoto or by the
    /// extra-player setters, leaving both holders empty.
    /// </summary>
    void RankOrHisScoreUpView.IPrepareRankOrHisUpUI.DoWhenClose()
    {
        ExpandTransform.DestoryMyChildRen(PhotoParent);
        ExpandTransform.DestoryMyChildRen(usingPlayerRoot);
    }

    /// <summary>
    /// SetPlayerRank must run before Start, otherwise player is null and nothing is drawn.
    /// Extra-player rows return at once because UpdateExtraRank draws them instead.
    /// </summary>
    void Start()
    {
        if (extraPlayer != null)
        {
            return;
        }

        if (player != null)
        {
            UpdateUI();
            // The friend button is wired only outside the best-of-week list, and never on the
            // local player's own row.
            if (!isRankMostStub)
            {
                if (!player.UserId.Equals(DKSocialPlayer.PlayerSelf.UserId))
                {
                    if (ShowPlayerInfoBtn != null)
                    {
                        EventTriggerListener.Get(ShowPlayerInfoBtn).onClick += doShowPlayerInfo;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows a two-button alert naming this row's player; the index of the pressed button comes
    /// back through callbackset.
    /// </summary>
    private void doShowPlayerInfo(GameObject go)
    {
        MessageBoxInfo box = new MessageBoxInfo();
        box.title = "好友请求";
        box.content = "添加" + player.NickName + "为好友吗";
        box.btns = "返回|添加好友";
        box.callback = callbackset;
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);
    }

    /// <summary>
    /// aaa is the alert's button index: 0 stops the main menu audio and animation, 1 sends a friend
    /// request for this row's player, and any other value does nothing.
    /// </summary>
    private void callbackset(int aaa, params object[] p)
    {
        switch (aaa)
        {
            case 0:
                MainMenuView.GetInstance().StopAudioAndAni();
                break;

            case 1:
                UploadProxy.GetInstance().DoMakeFriends(player.UserId, this.success, this.failed);
                break;

            case 2:
            default:
                break;
        }
    }

    /// <summary>
    /// Decrypts the reply with the device ID as the key, parses it as JSON and reads the string
    /// field "f" as a bool. "true" shows the request-sent message. "false", a missing field, a
    /// non-bool value or any exception during decryption or parsing ends in failed().
    /// </summary>
    private void success(WWW www)
    {
        try
        {
            bool re = false;
            string con = EncryptUtil.DecrptDES(www.text, NetConstants.GetDeviceID(), out re);
            HDebug.Log(con);
            var mapT = LitJson.JsonMapper.ToObject(con);
            var info = (string)mapT["f"];
            if (bool.Parse(info))
            {
                MessageBoxInfo box;
                box = new MessageBoxInfo();
                box.title = "好友请求";
                box.content = "发送请求成功";
                UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);
            }
            else
            {
                failed();
            }
        }
        catch
        {
            failed();
        }
    }

    private void failed()
    {
        MessageBoxInfo box;
        box = new MessageBoxInfo();
        box.title = "好友请求";
        box.content = "请求失败,请保证网络稳定哦";
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);

    }

    /// <summary>
    /// The local player is recognised by comparing with NetConstants.GetUserID(); their name comes
    /// from GameSession, not from the social record. Drawing order: name, level, head photo,
    /// costume, weekly top score, then rank number and background.
    /// </summary>
    public void UpdateUI()
    {
        if (player.UserId == NetConstants.GetUserID())
        {
            PlayerName.text = GameSession.GetPlayerInfo().playerName;
        }
        else
        {
            PlayerName.text = player.NickName;
        }
        LevelText.text = "Lv." + player.Level;

        setNowPhoto();
        setRankPhoto();

        setRankScore(player.WeekTopScore);
        setRankNum();
    }

    /// <summary>
    /// Picks the head image id (the local record for self, the row's player otherwise), builds its
    /// icon through HeroLoader, replaces any earlier child and sizes it to PhotoParent.
    /// </summary>
    private void setNowPhoto()
    {
        int userClothesId = 0;

        if (player.UserId == NetConstants.GetUserID())
        {
            userClothesId = Convert.ToInt32(DKSocialPlayer.PlayerSelf.HeadImage);
        }
        else
        {
            userClothesId = Convert.ToInt32(player.HeadImage);
        }

        var newItem = HeroLoader.RectHeadIconByheadId(userClothesId);

        // Earlier children are destroyed first, so repeated UpdateUI calls leave a single photo.
        if (PhotoParent.childCount > 0)
        {
            ExpandTransform.DestoryMyChildRen(PhotoParent);
        }
        newItem.SetParent(PhotoParent);
        newItem.localPosition = Vector3.zero;
        newItem.localScale = Vector3.one;
        // Copies the holder's sizeDelta so the icon takes the holder's size.
        newItem.sizeDelta = PhotoParent.GetComponent<RectTransform>().sizeDelta;
        newItem.gameObject.SetActive(true);

    }

    /// <summary>
    /// The costume id comes from GameSession.RankClothesId for self and from the server rank role
    /// for other players.
    /// </summary>
    private void setRankPhoto()
    {
        int userClothesId = 0;

        if (player.UserId == NetConstants.GetUserID())
        {
            userClothesId = GameSession.RankClothesId;
        }
        else
        {
            userClothesId = Convert.ToInt32(player.GetServerRankRole());
        }

        //如果含有这个服装衣服
        if (!HeroLoader.IsContainClothesId(userClothesId))
        {
            // Ids that HeroLoader does not know are replaced by a fixed default costume id, so the
            // row still shows a figure.
            userClothesId = 2000101;
        }

        var newItem = HeroLoader.RectHeroIcon(userClothesId);

        if (usingPlayerRoot.childCount > 0)
        {
            ExpandTransform.DestoryMyChildRen(usingPlayerRoot);
        }
        newItem.SetParent(usingPlayerRoot);
        newItem.localPosition = Vector3.zero;
        newItem.localScale = Vector3.one;
        newItem.sizeDelta = usingPlayerRoot.GetComponent<RectTransform>().sizeDelta;
        newItem.gameObject.SetActive(true);

    }

    private void setRankScore(int score)
    {
        RankScore.text = score + "";
    }

    private void setAward()
    {
        if (rankAward == null)
        {
            return;
        }
    }

    /// <summary>
    /// The local player's row is passed the -999 sentinel so that setBG keeps bgSelf; RankText
    /// still shows the numeric rank.
    /// </summary>
    private void setRankNum()
    {
        if (player.UserId == NetConstants.GetUserID())
        {
            setBG(-999);
        }
        else
        {
            setBG(rankNum);
        }

        RankText.text = rankNum.ToString();
    }

    /// <summary>
    /// Keeps one background and destroys the others. Ranks 1–3 keep bg1, bg2 or bg3, and -999 keeps
    /// bgSelf; all four of these also destroy bgImage. Rank 4 and above keep only bgImage. Any
    /// other value below 4, such as 0 or -5, matches no branch and leaves every background in
    /// place. Example: rankIndex 2 destroys bgImage, bg1, bg3 and bgSelf and activates bg2. Unused
    /// backgrounds are destroyed rather than hidden, so the choice cannot be changed later on the
    /// same row.
    /// </summary>
    private void setBG(int rankIndex)
    {

        if (rankIndex < 4)
        {
            if (rankIndex == 1)
            {
                Destroy(bgImage.gameObject);
                bg1.gameObject.SetActive(true);
                Destroy(bg2.gameObject);
                Destroy(bg3.gameObject);
                Destroy(bgSelf.gameObject);
                
            }
            else if (rankIndex == 2)
            {
                Destroy(bgImage.gameObject);
                Destroy(bg1.gameObject);
                bg2.gameObject.SetActive(true);
                Destroy(bg3.gameObject);
                Destroy(bgSelf.gameObject);
            }
            else if (rankIndex == 3)
            {
                Destroy(bgImage.gameObject);
                Destroy(bg1.gameObject);
                Destroy(bg2.gameObject);
                bg3.gameObject.SetActive(true);
                Destroy(bgSelf.gameObject);
            }

            else if (rankIndex == -999)
            {
                Destroy(bgImage.gameObject);
                Destroy(bg1.gameObject);
                Destroy(bg2.gameObject);
                Destroy(bg3.gameObject);
                bgSelf.gameObject.SetActive(true);
            }
        }
        else
        {
            // For rank 4 and above, bgImage is not activated here; it shows only if it is already
            // active.
            Destroy(bg1.gameObject);
            Destroy(bg2.gameObject);
            Destroy(bg3.gameObject);
            Destroy(bgSelf.gameObject);

        }
    }

    /// <summary>
    /// Stores the row's rank and looks up its player. The MyRank view uses RanksSet.GetPlayer, and
    /// any other view uses GetBestPlayer. rankNum is the RankEnum's integer value and is also the
    /// number shown. isRankMost marks rows in the best-of-week list, where Start wires no friend
    /// button. Nothing is drawn here; Start calls UpdateUI.
    /// </summary>
    public void SetPlayerRank(RankEnum rank, RankView.RankViewType rankViewType_, RankAward rankAward_, bool isRankMost)
    {
        rankNum = (int)rank;
        rankViewType = rankViewType_;
        rankAward = rankAward_;
        if (rankViewType_ == RankView.RankViewType.MyRank)
        {
            this.player = DKSocialPlayer.PlayerSelf.RanksSet.GetPlayer(rank);
        }
        else
        {
            this.player = DKSocialPlayer.PlayerSelf.RanksSet.GetBestPlayer(rank);
        }
        isRankMostStub = isRankMost;
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Overwrites only the score label with tempScore, leaving the name, photo and rank untouched.
    /// </summary>
    public void SetRankOrHisUI(int tempScore)
    {
        setRankScore(tempScore);
    }



    #region Extra Player  
    /// <summary>
    /// Only stores the extra player; nothing is drawn until UpdateExtraRank. Once this is set,
    /// Start skips the normal drawing path.
    /// </summary>
    public void SetExtraPlayerRank(ExtraDKSocialPlayer _extraplayer)
    {
        extraPlayer = _extraplayer;
    }

    /// <summary>
    /// Draws an extra-player row from that player's own fields. The rank number comes from
    /// extraPlayer.rankIndex, and no background is chosen, unlike UpdateUI.
    /// </summary>
    public void UpdateExtraRank()
    {
        if (extraPlayer == null)
        {
            return;
        }

        PlayerName.text = extraPlayer.name;
        LevelText.text = "Lv " + extraPlayer.level;
        setExtraPhoto();
        setExtranRankRole();
        setRankScore(extraPlayer.rankScore);

        RankText.text = extraPlayer.rankIndex + "";
    }

    private void setExtraRankBg()
    {

    }

    /// <summary>
    /// extraPlayer.headImage must parse as a HeadImageEnum value, either a member name or a number;
    /// otherwise Enum.Parse throws. The matching prefab comes from MainMenuView. A sizeDelta of
    /// zero makes the photo exactly fill its anchor rectangle inside PhotoParent.
    /// </summary>
    private void setExtraPhoto()
    {
        MainMenuView mainMenu = MainMenuView.GetInstance();
        PhotoInfoUI.HeadImageEnum photoEnum = (PhotoInfoUI.HeadImageEnum)(Enum.Parse(typeof(PhotoInfoUI.HeadImageEnum), extraPlayer.headImage));
        var newItem = mainMenu.GetPhotoPrefab(photoEnum);
        if (PhotoParent.childCount > 0)
        {
            ExpandTransform.DestoryMyChildRen(PhotoParent);
        }
        newItem.transform.SetParent(PhotoParent);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        newItem.SetActive(true);
    }

    /// <summary>
    /// Same steps as setExtraPhoto, except that RankRole is parsed as a RankRoleImageEnum and the
    /// result is placed under usingPlayerRoot.
    /// </summary>
    private void setExtranRankRole()
    {
        MainMenuView mainMenu = MainMenuView.GetInstance();
        PhotoInfoUI.RankRoleImageEnum photoEnum = (PhotoInfoUI.RankRoleImageEnum)(Enum.Parse(typeof(PhotoInfoUI.RankRoleImageEnum), extraPlayer.RankRole));
        var newItem = mainMenu.GetRankRolePrefab(photoEnum);

        if (usingPlayerRoot.childCount > 0)
        {
            ExpandTransform.DestoryMyChildRen(usingPlayerRoot);
        }
        newItem.transform.SetParent(usingPlayerRoot);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

        newItem.SetActive(true);
    }
    #endregion  
}
