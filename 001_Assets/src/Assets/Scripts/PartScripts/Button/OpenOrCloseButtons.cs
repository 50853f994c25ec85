/*
 * Drives an expandable main-menu button group. A controller button toggles a set of slot objects
 * between open and closed with movement tweens. Each slot from targetObj holds one content button.
 * Slots whose button shows a red point are kept outside and stay visible at their posListOut
 * positions, while the other slots animate out from the controller and back into it. OnEnable
 * re-parents the content buttons into slots and sorts the slots into inside and outside queues.
 * OnDisable rebuilds the queues so the next enable starts again from targetObj order. A 0.3 second
 * lock blocks toggles while a move runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenOrCloseButtons : MonoBehaviour {
    public GameObject controllerButton;
    public MySButton controllerMyButton;
    public MainMenuButtonMove[] targetObjAndroid;
    public MainMenuButtonMove[] targetObjIos;

    public MovePos[] posList;
    public Vector3[] posListOut;
    public Vector3 specailPos;
    public MainMenuButtonMoveContent[] contentSet;

    private Queue<MainMenuButtonMove> containerOutSide;
    private Queue<MainMenuButtonMove> containerInSide;
    private bool isNowOpen = false;
    private bool isMove = false;

    private MainMenuButtonMove[] targetObj;

    private void Awake()
    {
        // Slots are always taken from the Android array, and the inside queue starts with every
        // slot in array order.
        targetObj = targetObjAndroid;
        containerInSide = new Queue<MainMenuButtonMove>(targetObj);
        containerOutSide = new Queue<MainMenuButtonMove>();
    }

    private void Start()
    {
        EventTriggerListener.Get(controllerButton.gameObject).onClick += ControllerButtonEvent;
    }

    private void OnEnable()
    {
        // Each enable starts collapsed, and red points are refreshed first because they decide
        // which content goes outside.
        isNowOpen = false;
        controllerMyButton.ShowA(false);
        ChangeControllerRedPoint();
        DoChangeStatue(false);

        // Each content entry takes the slot at the front of the inside queue; an inside entry
        // returns that slot to the rear. Example: slots s0, s1, s2 with content [in, out, in]
        // leave inside {s0, s2} and outside {s1}.
        for (int i = 0, len = contentSet.Length; i < len; i++)
        {
            MainMenuButtonMoveContent tempM = contentSet[i];
            MainMenuButtonMove tempMM = containerInSide.Dequeue();

            tempM.mybutton.transform.SetParent(tempMM.transform);
            tempM.mybutton.transform.rectTransform().anchoredPosition = Vector2.zero;

            if (tempM.isoutside)
            {
                containerOutSide.Enqueue(tempMM);
            }
            else
            {
                containerInSide.Enqueue(tempMM);
            }
        }

        // Outside slots are placed straight at their resting spots with their tweens disabled, so
        // they appear without animating. They are shown even though DoChangeStatue(false) hid
        // every slot above.
        MainMenuButtonMove[] outSideArray = containerOutSide.ToArray();
        for (int i = 0, len = outSideArray.Length; i < len; i++)
        {
            outSideArray[i].rectTransform().anchoredPosition = new Vector2(-0.5f, posListOut[i].y);
            if (outSideArray[i].tween_S != null)
            {
                outSideArray[i].tween_S.enabled = false;
            }
            if (outSideArray[i].tween_P != null)
            {
                outSideArray[i].tween_P.enabled = false;
            }
            outSideArray[i].gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        // Collapses every slot before the queues are rebuilt, since the contents are sorted again
        // on the next enable.
        DoMoveButton(false);
        containerInSide = new Queue<MainMenuButtonMove>(targetObj);
        containerOutSide = new Queue<MainMenuButtonMove>();
    }

    private void InitPosVector()
    {
        // Gives each slot its posList path, except the last slot, which ends at specailPos.
        if (targetObj != null && targetObj.Length > 0)
        {
            for (int i = 0, count = targetObj.Length; i < count; i++)
            {
                if (i == count - 1)
                {
                    targetObj[i].InitPos(posList[i].from, specailPos);
                }
                else
                {
                    targetObj[i].InitPos(posList[i].from, posList[i].to);
                }
            }
        }
    }

    private void ControllerButtonEvent(GameObject go)
    {
        // Clicks during a running move are ignored until InvokeMoveOver clears the flag 0.3
        // seconds later.
        if (isMove) return;

        isMove = true;

        ControllerButtonChange();

        // Slots are activated before opening so they can animate; closing does not deactivate them
        // here.
        if (!isNowOpen)
        {
            DoChangeStatue(true);
        }

        // Called with the state from before the toggle, so true means opening.
        HDoMoveButton(!isNowOpen);

        isNowOpen = !isNowOpen;

        // Cancelling first keeps only one pending unlock, timed from the latest click.
        CancelInvoke("InvokeMoveOver");
        Invoke("InvokeMoveOver", 0.3f);
    }

    private void InvokeMoveOver()
    {
        isMove = false;
    }

    private void DoChangeStatue(bool flag)
    {
        if (targetObj != null && targetObj.Length > 0)
        {
            for (int i = 0, count = targetObj.Length; i < count; i++)
            {
                targetObj[i].gameObject.SetActive(flag);
            }
        }
    }

    private void DoMoveButton(bool isHideSelf)
    {
        if (targetObj != null && targetObj.Length > 0)
        {
            for (int i = 0, count = targetObj.Length; i < count; i++)
            {
                targetObj[i].Move(isHideSelf);
            }
        }
    }

    private void HDoMoveButton(bool isHideSelf)
    {
        // Outside slots use the posList entries that follow the inside ones, so posList needs at
        // least as many entries as there are slots. Example: with 2 inside and 1 outside, the
        // inside slots use posList[0] and [1], and the outside slot starts at posList[2].from and
        // ends at posListOut[0].
        if (isHideSelf)
        {
            MainMenuButtonMove[] outSideArray = containerOutSide.ToArray();
            MainMenuButtonMove[] inSideArray = containerInSide.ToArray();

            for (int i = 0, len = outSideArray.Length; i < len; i++)
            {
                MainMenuButtonMove tempMove = outSideArray[i];
                // Outside slots neither scale nor hide, so they stay visible in both states.
                tempMove.isScale = false;
                tempMove.isCanHide = false;
                tempMove.InitPos(posList[i + inSideArray.Length].from, posListOut[i]);

                tempMove.Move(true);
            }

            for (int i = 0, len = inSideArray.Length; i < len; i++)
            {
                MainMenuButtonMove tempMove = inSideArray[i];
                tempMove.isScale = true;
                tempMove.isCanHide = true;
                tempMove.InitPos(posList[i].from, posList[i].to);

                tempMove.Move(true);
            }
        }
        else
        {
            MainMenuButtonMove[] outSideArray = containerOutSide.ToArray();
            MainMenuButtonMove[] inSideArray = containerInSide.ToArray();

            for (int i = 0, len = inSideArray.Length; i < len; i++)
            {
                MainMenuButtonMove tempMove = inSideArray[i];
                tempMove.isScale = true;
                tempMove.isCanHide = true;
                tempMove.InitPos(posList[i].from, posList[i].to);

                tempMove.Move(false);
            }

            for (int i = 0, len = outSideArray.Length; i < len; i++)
            {
                MainMenuButtonMove tempMove = outSideArray[i];
                tempMove.isScale = false;
                tempMove.isCanHide = false;
                tempMove.InitPos(posList[i + inSideArray.Length].from, posListOut[i]);
                tempMove.Move(false);
            }
        }
    }

    private void EnableFalseAll()
    {
        if (targetObj != null && targetObj.Length > 0)
        {
            for (int i = 0, count = targetObj.Length; i < count; i++)
            {
                targetObj[i].EnableFalse();
            }
        }
    }

    private void ControllerButtonChange()
    {
        controllerMyButton.ShowA(!isNowOpen);
    }

    [System.Serializable]
    public struct MainMenuButtonMoveContent
    {
        public GameObject mybutton;
        public bool isoutside;
    }

    private MyButton[] c_MyButtons;
    public MyButton[] C_MyButtons
    {
        get
        {
            // Built on first use and then cached; a content object without MyButton leaves a null
            // entry, which ChangeControllerRedPoint skips.
            if (c_MyButtons == null)
            {
                c_MyButtons = new MyButton[contentSet.Length];
                for (int i = 0; i < contentSet.Length; i++)
                {
                    c_MyButtons[i] = contentSet[i].mybutton.GetComponent<MyButton>();
                }
            }
            return c_MyButtons;
        }
    }

    public void ChangeControllerRedPoint()
    {
        bool isRedPoint = false;
        for (int i = 0; i < C_MyButtons.Length; i++)
        {
            if (C_MyButtons[i] != null)
            {
                if (C_MyButtons[i].IsShowRedPoint())
                {
                    isRedPoint = true;
                    // Writes through the array index, because MainMenuButtonMoveContent is a
                    // struct and a changed copy would be lost. A null button keeps its previous
                    // isoutside. The controller shows a red point if any content button does.
                    contentSet[i].isoutside = true;
                }
                else
                {
                    contentSet[i].isoutside = false;
                }
            }
        }

        controllerMyButton.ShowRedPoint(isRedPoint);
    }
}

[System.Serializable]
public class MovePos
{
    public Vector3 from;
    public Vector3 to;
}
