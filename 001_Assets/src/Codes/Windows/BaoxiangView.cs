/*
 * Plays the open-a-box sequence for a queue of boxes. On enable it takes either a ready
 * openBoxMessage or a box queue plus optional preset draws, moves the boxes into
 * GameSession.OpenBoxQueue and builds the first box model from a prefab pool. One button steps
 * openState. The open click runs click2open, which waits for isBoxReady, picks and credits a
 * prize, and starts the box, light and prize animations. The next click flies the prize away if
 * more boxes wait and sets up the next box; once the queue is empty, resetUIforNext closes the
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using lanrivio;

public class BaoxiangView : UIBaseWindow
{
    public delegate void DoAfterClose();
    /// <summary>
    /// Set in InitWindowOnAwake, so GetInstance returns null until a window has woken.
    /// </summary>
    private static BaoxiangView instance;
    /// <summary>
    /// Invoked once from OnDisable and then cleared, so it has to be set again for each showing.
    /// </summary>
    public DoAfterClose afterClose;
    [Space(10)]
    public GameObject OpenBaoxiangBtn;
    public Text OpenBaoxiangBtnText;
    public Text BaoxiangTittle;
    public Text descText;
    private enum OpenBaoxiangEnum
    {
        openBaoxiang_NONE,
        openBaoxiang_ClickOpen,
        openBaoxiang_ClickBack
    }

    [Space(10)]
    public RotateUGUI[] RotateGo;
    [Space(10)]
    public RectTransform PrizeUIRT;
    public GameObject PrizeIcon;
    /// <summary>
    /// Holds the show arguments. Its prize is used up by the first opening, and bInGame and
    /// afterStr decide where the window goes on close.
    /// </summary>
    private openBoxMessage message;
    [Space(10)]
    public string randomSeniorBoxPrefab;
    public string randomJuniorBoxPrefab;
    public string randomFreshBoxPrefab;
    public string starBoxPrefab;
    public string diamondBoxPrefab;
    [Space(10)]
    public ParticleSystem kaibaoxiangPar;
    private PrefabPoolableRemote baoxiangpoolableTool;
    BoxTypeEnum nowBoxType;
    GameObject box;
    Animator animator;

    private int ani_ShowOpen_Id;


    /// <summary>
    /// Filled by rotateBox when a box is created and read by baoxiang to stop the rotation, so a
    /// box must exist before it is opened.
    /// </summary>
    private int ani_AutoRotate_Id;

    /// <summary>
    /// Starts at ClickOpen and is reset to it in resetUIforNext; NONE makes clicks do nothing while
    /// an opening runs.
    /// </summary>
    OpenBaoxiangEnum openState = OpenBaoxiangEnum.openBaoxiang_ClickOpen;

    [Space(30)]
    public Text itemCount;

    public Text fragmentTips;

    /// <summary>
    /// The prize of the box being opened; ShowPrizeInfo may swap its id and count before it is
    /// credited.
    /// </summary>
    private SaveItemCount priceItem;

    /// <summary>
    /// True once a box is built, and again two seconds after an opening starts; click2open waits
    /// for it and then clears it.
    /// </summary>
    bool isBoxReady = false;


    /// <summary>
    /// Seconds that showPrize takes to scale the prize from zero to full size.
    /// </summary>
    public float t2Scale = 0.5f;

    /// <summary>
    /// Seconds showPrize waits after the box starts opening before it scales in the prize.
    /// </summary>
    public float t2Waitbaoxiang = 1.0f;
    public static BaoxiangView GetInstance()
    {
        return instance;
    }

    public override void InitWindowOnAwake()
    {
        instance = this;
        base.InitWindowOnAwake();
        baoxiangpoolableTool = new PrefabPoolable(gameObject);
    }
    public override void InitWindowOnEnable()
    {
        // A ready message is used as is. Otherwise ShowArgs[0] may be a box queue, which is
        // drained into the shared GameSession queue, and ShowArgs[1] a draw queue whose first draw
        // alone becomes the preset prize: a DrawString of "12,3" gives item 12, count 3.
        if (ShowArgs != null && ShowArgs.Length > 0 && ShowArgs[0] is openBoxMessage)
        {
            message = (openBoxMessage)ShowArgs[0];
        }
        else
        {
            message = new openBoxMessage();
            Queue<BoxTypeEnum> boxes = (ShowArgs != null && ShowArgs.Length > 0) ? ShowArgs[0] as Queue<BoxTypeEnum> : null;
            while (boxes != null && boxes.Count > 0)
            {
                GameSession.OpenBoxQueue.Enqueue(boxes.Dequeue());
            }
            Queue<DKPro.DKLuckDraw> draws = (ShowArgs != null && ShowArgs.Length > 1) ? ShowArgs[1] as Queue<DKPro.DKLuckDraw> : null;
            if (draws != null && draws.Count > 0)
            {
                string[] prize = draws.Dequeue().DrawString.Split(',');
                message.prize = new SaveItemCount(int.Parse(prize[0]), int.Parse(prize[1]));
            }
        }
        // The message is set before the base enable and before the first box is built, since
        // createBox reads message.desc.
        base.InitWindowOnEnable();
        getNextBoxFromQue();
    }

    private void getNextBoxFromQue()
    {
        // An empty queue leaves nowBoxType as NONE, which resetUIforNext takes as the signal to
        // close.
        if (GameSession.OpenBoxQueue != null && GameSession.OpenBoxQueue.Count > 0)
        {
            nowBoxType = GameSession.OpenBoxQueue.Dequeue();
            createBox(nowBoxType);
        }
        else
        {
            nowBoxType = BoxTypeEnum.NONE;
        }
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(OpenBaoxiangBtn).onClick = openBaoxiang;
    }

    private void OnDisable()
    {
        resetUIforNext();
        if (afterClose != null)
        {
            afterClose();
            afterClose = null;
        }
    }

    private void resetUIforNext()
    {

        // Stopping every coroutine halts any opening that is still moving, lowering or scaling
        // before the pooled box is freed.
        StopAllCoroutines();
        resetBaoxiang();
        disableBaoxiangPar();
        openState = OpenBaoxiangEnum.openBaoxiang_ClickOpen;
        OpenBaoxiangBtnText.text = "打开";
        PrizeUIRT.localScale = Vector3.zero;
        PrizeUIRT.gameObject.SetActive(false);
        // Only an empty queue closes the window; with more boxes the reset just clears the UI.
        if (nowBoxType == BoxTypeEnum.NONE)
        {
            // bInGame routes to BackMainMenu; otherwise the window is destroyed and the fantasy
            // view turned off.
            if (message.bInGame)
            {
                BackMainMenu();
            }
            else
            {
                DestroyWindow(null);
                FantasyController.Instance.DisactiveFantasy();
            }


            // The empty catch makes the follow-up pop-up best-effort: any exception, such as one
            // from a null afterStr, is dropped. afterStr is cleared so that the pop-up check runs
            // once per message.
            try
            {
                if (message.afterStr.Equals("newpop"))
                {
                    message.afterStr = string.Empty;
                    var installfornewpop = XmlSaveGameData.gameData.installfornewpop;
                    if (installfornewpop == 0)
                    {
                        PopRulesManager.GetInstance().OpenNewPopById(PopRulesEnum.entergame_everytime, null);
                    }
                }
            }
            catch
            {
            }
            return;
        }
    }
    private void BackMainMenu()
    {
        // With a PKRobat instance the PK result window follows. Without one, all windows are
        // hidden, the main menu is shown, and the mileage box view is raised unless it is already
        // visible.
        PKRobat pkr = PKRobat.GetInstance();
        if (pkr != null)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_PKResultView);
            DestroyWindow(null);
        }
        else
        {
            DestroyWindow(null);
            UIPopManager.HidAllWindow();
            UIPopManager.ShowWindow(WindowID.WindowID_MainMenuView);
            GameSession.AfterBackHome(2);
            if (!BaseView.IsShow<MileageBoxView>()) GlobalEvent.Dispatch(GlobalEventName.ShowMileageBoxView);
        }
    }

    private void resetBaoxiang()
    {
        if (baoxiangpoolableTool != null)
        {
            baoxiangpoolableTool.FreePooling();
        }
    }

    private void disableBaoxiangPar()
    {
        this.kaibaoxiangPar.gameObject.SetActive(false);
        this.kaibaoxiangPar.Stop();
    }

    private void enableBaoxiangPar()
    {
        this.kaibaoxiangPar.gameObject.SetActive(true);
        this.kaibaoxiangPar.Play();
    }

    /// <summary>
    /// Rebuilds the current box after resetUIforNext has freed the pool.
    /// </summary>
    private void restBoxforNext()
    {
        if (nowBoxType != BoxTypeEnum.NONE)
        {
            createBox(nowBoxType);
        }
    }

    private void openBaoxiang(GameObject g)
    {
        switch (openState)
        {
            case OpenBaoxiangEnum.openBaoxiang_ClickOpen:
                // NONE blocks further clicks until click2open moves on.
                openState = OpenBaoxiangEnum.openBaoxiang_NONE;
                StartCoroutine(click2open());
                break;
            // Order matters. doFly moves the prize icon out of PrizeUIRT before the reset hides
            // it. getNextBoxFromQue sets nowBoxType, so an empty queue closes the window inside
            // resetUIforNext. That reset also frees the box just built, so restBoxforNext builds
            // it again. With no boxes left, no fly is made.
            case OpenBaoxiangEnum.openBaoxiang_ClickBack:
                if (GameSession.OpenBoxQueue.Count > 0)
                {
                    doFly();
                }
                getNextBoxFromQue();
                resetUIforNext();
                restBoxforNext();
                break;
            case OpenBaoxiangEnum.openBaoxiang_NONE:
            default:
                break;
        }
    }

    private IEnumerator click2open()
    {
        yield return null;
        // Waits until createBox has finished and marked the box ready.
        while (tryPBoxAction())
        {
            yield return null;
        }
        doPBoxAction();
        // The button stays hidden through the two-second wait below, so the ClickBack state set
        // here cannot be clicked early.
        OpenBaoxiangBtn.SetActive(false);
        openState = OpenBaoxiangEnum.openBaoxiang_ClickBack;
        if (GameSession.OpenBoxQueue.Count > 0)
        {
            OpenBaoxiangBtnText.text = "下一个";
        }
        else
        {
            OpenBaoxiangBtnText.text = "返回";
        }
        // A preset prize is used once and then cleared, so later boxes draw their own.
        if (message.prize != null)
        {
            priceItem = message.prize;
            message.prize = null;
        }
        else if (HeroLoader.GetOpenBoxIconByBoxType(nowBoxType) == null)
        {
            // a lab box (DistanceBox, TasksBox): drawn from its rows of Data/LabDraw
            string[] prize = LabViewModel.OpenBox(LabBoxes().FilterUselessDKLuckDrawSet(nowBoxType)).DrawString.Split(',');
            priceItem = new SaveItemCount(int.Parse(prize[0]), int.Parse(prize[1]));
        }
        else
        {
            priceItem = HeroLoader.LuckDrawPrizeByBoxType(nowBoxType);
        }
        // Removes the previous prize icon before the new one is added.
        foreach (Transform selftrans in this.PrizeUIRT)
        {
            DestroyObject(selftrans.gameObject);
        }
        RectTransform rect = null;
        if (HeroLoader.IsFragmentContainById(priceItem.itemId))
        {
            rect = HeroLoader.RectFragmentPrefab(priceItem.itemId);
        }
        else
        {
            rect = HeroLoader.RectItemShopIcon(priceItem.itemId);
        }
        rect.SetParent(PrizeUIRT);
        rect.transform.localPosition = Vector3.zero;
        rect.sizeDelta = PrizeUIRT.sizeDelta;
        rect.gameObject.SetActive(true);
        rect.GetComponent<Image>().material = _setup.GetInstance().frontEffectMaterial;
        rect.transform.localScale = Vector3.one;
        // Remembers the icon and count for doFly, which runs on the next click.
        setTarget(rect, priceItem.count);
        // The animations run in parallel. The button comes back after two seconds, while the prize
        // info appears after t2Waitbaoxiang plus t2Scale, about 1.5 s with the defaults.
        StartCoroutine(starAllanimat());
        PrizeUIRT.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        OpenBaoxiangBtn.SetActive(true);
        doVBoxAction();
    }

    private IEnumerator starAllanimat()
    {
        yield return null;
        StartCoroutine(baoxiang());
        StartCoroutine(disRotateLight());
        StartCoroutine(showPrize());
    }


    private IEnumerator baoxiang()
    {
        // Timeline from the first frame of the opening: particles start at about 1.3 s, and the
        // box starts dropping at about 2.3 s.
        yield return null;
        animator.SetBool(ani_AutoRotate_Id, false);
        ani_ShowOpen_Id = Animator.StringToHash("ShowOpen");
        animator.SetBool(ani_ShowOpen_Id, true);
        AudioController.Instance.PlayEffect(13000076);
        yield return new WaitForSeconds(1.3f);
        enableBaoxiangPar();
        yield return new WaitForSeconds(1f);
        StartCoroutine(boxOut());

    }

    private IEnumerator boxOut()
    {
        yield return null;
        Transform parent = box.transform.parent;
        // Moves the box down 20 units per second along the parent's axes until boxNotReach turns
        // false; StopAllCoroutines in resetUIforNext ends the loop early.
        while (box != null && boxNotReach())
        {
            box.transform.Translate(0, -20f * Time.deltaTime, 0, parent);
            yield return null;
        }
    }
    private bool boxNotReach()
    {
        // Stops once local y is below -1370, since y + 1400 < 30.
        if (box.transform.localPosition.y + 1400f < 30f)
        {
            return false;
        }
        return true;
    }

    private IEnumerator showPrize()
    {
        yield return new WaitForSeconds(t2Waitbaoxiang);
        float t = t2Scale;
        float nt = 0f;
        // Scale rises linearly from 0 to 1: with t2Scale at 0.5, the prize is at half size after
        // 0.25 s.
        while (nt <= t)
        {
            yield return null;
            nt += Time.deltaTime;
            PrizeUIRT.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, nt / t);
        }
        ShowPrizeInfo();
    }

    private void ShowPrizeInfo()
    {
        if (HeroLoader.IsFragmentContainById(priceItem.itemId))
        {
            // For this item, counts of 5 and 15 clear the matching GameSession flags. When
            // IsLockClothesById(2000103) is true, the prize becomes item 3000002 at double the
            // count, for example 5 becomes 10, and it is labelled from the item table instead of
            // the fragment table.
            if (priceItem.itemId == 3000104)
            {
                if (priceItem.count == 5)
                {
                    GameSession.isFirstXyyFragmentBox = -1;
                }
                if (priceItem.count == 15)
                {
                    GameSession.isSecendXyyFragmentBox = -1;
                }
                if (GameSession.IsLockClothesById(2000103))
                {
                    priceItem.itemId = 3000002;
                    priceItem.count = priceItem.count * 2;
                    var fragmentIconById = HeroLoader.GetItemIconByItemId(priceItem.itemId);

                    itemCount.text = fragmentIconById.name + ":" + priceItem.count;
                    itemCount.gameObject.SetActive(true);
                }
                else
                {
                    var fragmentIconById = HeroLoader.GetFragmentIconById(priceItem.itemId);

                    itemCount.text = fragmentIconById.name + ":" + priceItem.count;
                    itemCount.gameObject.SetActive(true);
                }
            }
            else
            {
                var fragmentIconById = HeroLoader.GetFragmentIconById(priceItem.itemId);

                itemCount.text = fragmentIconById.name + ":" + priceItem.count;
                itemCount.gameObject.SetActive(true);
            }
        }
        else
        {
            var itemIconByItemId = HeroLoader.GetItemIconByItemId(priceItem.itemId);

            itemCount.text = itemIconByItemId.name + ":" + priceItem.count;
            itemCount.gameObject.SetActive(true);
        }
        // Crediting comes after any swap above, so the substituted item is the one granted and
        // queued.
        GameSession.ProductItemCount(priceItem);
        GameSession.AddShowPrizeQueue(priceItem);
        // Checked again with the possibly swapped id. The count is read after crediting, so it
        // includes this prize: with lockRole.value at 30 and 12 owned, the tip asks for 18 more.
        if (HeroLoader.IsFragmentContainById(priceItem.itemId))
        {
            var fragmentIconById = HeroLoader.GetFragmentIconById(priceItem.itemId);
            int itemCountInt = GameSession.GetItemCount(priceItem.itemId);
            int c = fragmentIconById.lockRole.value;
            int lockRoleId = fragmentIconById.lockRole.key;
            string contentname = string.Empty;
            // lockRole.key names either clothes or a pet; the tip reports it as unlocked when
            // either lock check is true.
            if (HeroLoader.IsContainClothesId(fragmentIconById.lockRole.key))
            {
                contentname = HeroLoader.GetClothesIconByClothesId(fragmentIconById.lockRole.key).name;
            }
            else
            {
                contentname = HeroLoader.GetPetIconByPetId(fragmentIconById.lockRole.key).name;
            }
            if (GameSession.IsLockClothesById(lockRoleId) || GameSession.IsLockPetById(lockRoleId))
            {
                fragmentTips.text = "恭喜您已解锁" + contentname;
            }
            else
            {
                fragmentTips.text = "已拥有" + itemCountInt + "个,再收集" + (c - itemCountInt) + "个可解锁" + contentname;
            }

            fragmentTips.gameObject.SetActive(true);
        }

    }

    private bool tryPBoxAction()
    {
        return !isBoxReady;
    }
    private void doPBoxAction()
    {
        isBoxReady = false;
    }
    private void doVBoxAction()
    {
        isBoxReady = true;
    }

    private IEnumerator rotateLight()
    {
        yield return null;
        // Starts the lights from the last one to the first.
        for (int i = RotateGo.Length - 1; i >= 0; i--)
        {
            this.RotateGo[i].StartUpdate();
        }
    }

    private IEnumerator disRotateLight()
    {
        yield return null;
        // 倒序停止
        for (int i = RotateGo.Length - 1; i >= 0; i--)
        {
            // One light stops per frame.
            yield return null;
            this.RotateGo[i].StopUpdate();
        }
    }


    private void createBox(BoxTypeEnum boxtype)
    {
        if (boxtype == BoxTypeEnum.NONE)
        {

            return;
        }
        // Boxes with an OpenBoxIcon take its name. The others are lab boxes and take the title of
        // the box that LabViewModel produces for the type.
        OpenBoxIcon boxIcon = HeroLoader.GetOpenBoxIconByBoxType(boxtype);
        BaoxiangTittle.text = boxIcon != null ? boxIcon.boxName : LabBoxes().ProduceBox(boxtype).GetBoxTittle();
        if (message.desc != null)
        {
            descText.text = message.desc;
        }
        else
        {
            descText.text = string.Empty;
        }

        fragmentTips.gameObject.SetActive(false);
        itemCount.gameObject.SetActive(false);
        // Each type gets its pooled prefab, placed at a fixed position, rotation and scale in the
        // window.
        switch (boxtype)
        {
            case BoxTypeEnum.DistanceBox: // no model of their own; both give stars
            case BoxTypeEnum.TasksBox:
            case BoxTypeEnum.StarBox:
                PosRotScale<Vector3, Vector3, Vector3> vc = new PosRotScale<Vector3, Vector3, Vector3>(
                                                           new Vector3(0f, -154f, -800f),
                                                           new Vector3(285f, 18f, 194f),
                                                           new Vector3(500, 500, 500));
                box = baoxiangpoolableTool.CreatePrefab(starBoxPrefab);
                fastSetTransform(box, vc.pos, vc.rot, vc.scale);
                break;
            case BoxTypeEnum.DiamondBox:
                PosRotScale<Vector3, Vector3, Vector3> vcd = new PosRotScale<Vector3, Vector3, Vector3>(
                                                          new Vector3(0f, -154f, -800f),
                                                           new Vector3(285f, 18f, 194f),
                                                            new Vector3(500, 500, 500));
                box = baoxiangpoolableTool.CreatePrefab(diamondBoxPrefab);
                fastSetTransform(box, vcd.pos, vcd.rot, vcd.scale);
                break;
            case BoxTypeEnum.RandomFreshBox:
                PositionRotationScale<Vector3, Vector3, Vector3> vcf = new PositionRotationScale<Vector3, Vector3, Vector3>(
                                                           new Vector3(70f, -40f, -800f),
                                                           new Vector3(285f, 18f, 194f),
                                                           new Vector3(650f, 650f, 650f));
                box = baoxiangpoolableTool.CreatePrefab(randomFreshBoxPrefab);
                fastSetTransform(box, vcf.position, vcf.rotation, vcf.scale);
                break;
            case BoxTypeEnum.RandomJuniorBox:
                PosRotationScale<Vector3, Vector3, Vector3> vck = new PosRotationScale<Vector3, Vector3, Vector3>(
                                                           new Vector3(30f, -90, -800f),
                                                           new Vector3(285f, 18f, 194f),
                                                           new Vector3(600f, 600f, 600f));
                box = baoxiangpoolableTool.CreatePrefab(randomJuniorBoxPrefab);
                fastSetTransform(box, vck.pos, vck.rotation, vck.scale);
                break;
            case BoxTypeEnum.RandomSeniorBox:
                PosRotScale<Vector3, Vector3, Vector3> vcl = new PosRotScale<Vector3, Vector3, Vector3>(
                                                           new Vector3(30f, -90, -800f),
                                                           new Vector3(285f, 18f, 194f),
                                                         new Vector3(500f, 500f, 500f));
                box = baoxiangpoolableTool.CreatePrefab(randomSeniorBoxPrefab);
                fastSetTransform(box, vcl.pos, vcl.rot, vcl.scale);
                break;
        }
        // The animator comes from the new box; doVBoxAction at the end then lets an open click
        // proceed.
        animator = box.GetComponent<Animator>();

        StartCoroutine(rotateBox());

        StartCoroutine(rotateLight());

        box.SetActive(true);
        doVBoxAction();
    }

    private IEnumerator rotateBox()
    {
        yield return null;
        ani_AutoRotate_Id = Animator.StringToHash("AutoRotate");
        animator.SetBool(ani_AutoRotate_Id, true);
    }

    private LabViewModelRemote LabBoxes()
    {
        return Facade.getInstance().GetModuleModel<LabViewController, LabViewModel>();
    }

    private void fastSetTransform(GameObject target, Vector3 pos, Vector3 rotation, Vector3 scale)
    {
        Transform targetTran = target.transform;
        targetTran.localPosition = pos;
        targetTran.localRotation = Quaternion.Euler(rotation);
        targetTran.localScale = scale;
        targetTran.SetLayerToChildren(gameObject.layer);
    }

    private void LuckDrawPrize()
    {

    }
    RectTransform moveItem;
    int targetCount;
    private void setTarget(RectTransform item, int count)
    {
        moveItem = item;
        targetCount = count;
    }

    public openboxList model;
    openboxList target;
    /// <summary>
    /// Clones the list entry model beside it. Because the clone is already parented, childCount - 2
    /// puts it just before the last child, for example index 4 among 6 children.
    /// </summary>
    private void doFly()
    {
        target = Instantiate(model) as openboxList;
        target.transform.SetParent(model.transform.parent);
        target.transform.SetSiblingIndex(model.transform.parent.childCount - 2);
        target.transform.localPosition = Vector3.zero;
        target.transform.localScale = Vector3.one;
        target.gameObject.SetActive(true);


        // The icon moves into the clone's slot over 0.5 s. Over 0.4 s it scales by the slot width
        // divided by the icon width, for example 100 / 200 = 0.5.
        moveItem.SetParent(target.parent);
        moveItem.DOLocalMove(Vector3.zero, 0.5f).OnComplete(complete);
        moveItem.DOScale(target.parent.sizeDelta.x / moveItem.sizeDelta.x, 0.4f);

    }

    /// <summary>
    /// Ends the fly by giving the icon the slot's size at scale 1 and writing the prize count into
    /// the clone.
    /// </summary>
    void complete()
    {
        moveItem.SetParent(target.parent);
        moveItem.sizeDelta = target.parent.sizeDelta;
        moveItem.localPosition = Vector3.zero;
        moveItem.localScale = Vector3.one;
        target.count.text = targetCount + "";
    }
}
