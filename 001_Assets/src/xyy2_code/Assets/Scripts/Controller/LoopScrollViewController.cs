/*
 * Lays out a ring of child items along a linear position curve and shifts them by whole steps,
 * keeping the index of the enlarged center item. Init must run before any shift: it gathers the
 * items, builds the curve and places them with a zero shift. Item clicks arrive through
 * DoChangeByIndex and drags through Beign, DragDo and End. Both paths end in Move, which turns
 * each item's running indexPre plus the shift into an x position and tells the item whether to
 * slide or jump.
 */
using UnityEngine;

public class LoopScrollViewController : MonoBehaviour {

    //用于定位界面item的X轴坐标
    public AnimationCurve positionCurve; 

    public LoopScrollViewItem[] loopItemObject;

    //默认选中的下表和滚动范围
    public float posCurveFactor = 120f;
    public int defaultIndex = 3;
    public int showCount=5;

    //当前选中的item坐标
    private int curIndex;

    //动画曲线关键帧
    private Keyframe[] ks;

    //出边界的item直接定位，不播放移动动画
    bool isMove;

    //滚动边界
    float Xend;

    //退出滑动
    private bool isEnd;

    //初始化时的相关初始化工作
    public void Init()
    {
        loopItemObject = GetComponentsInChildren<LoopScrollViewItem>();
        curIndex = defaultIndex;
        // The curve rises from 0 at time 0 to 1 at the item count, and PingPong wrapping reflects
        // times outside that range back into it, so indexPre can keep growing or shrinking. With 5
        // items, indexPre 2 evaluates to 0.4, which times posCurveFactor 120 gives x 48.
        positionCurve= AnimationCurve.Linear(0, 0, loopItemObject.Length, 1);
        positionCurve.preWrapMode = WrapMode.PingPong;
        positionCurve.postWrapMode = WrapMode.PingPong;
        for (int i = 0; i < loopItemObject.Length; i++)
        {
            loopItemObject[i].index = i;
            loopItemObject[i].indexPre = i;
            loopItemObject[i].myDoClick = DoChangeByIndex;
        }
        // Xend is the curve value two slots before the end, 0.6 with 5 items; Move makes items at
        // or beyond it, or at or below 0, jump instead of slide.
        Xend = GetXPosValue(0, loopItemObject.Length-2);
        DoChange(0);
    }


    

    public void DoChangeByIndex(int index)
    {
        if (index == curIndex)
        {
            return;
        }
        if (!isCanChange)
        {
            return;
        }
        // The flag is cleared while Move runs, so a call that arrives during Move returns without
        // effect.
        isCanChange = false;
        // Unlike DoChange, this shift is not wrapped: with curIndex 3, clicking item 1 shifts
        // every item by 2.
        int moveCount = curIndex-index;
        curIndex = index;
        Move(moveCount);
        isCanChange = true;
    }

    bool isCanChange=true;
    //外部调用接口，控制向哪个方向滑动。
    public void DoChange(int moveCount)
    {
        if(loopItemObject==null ||loopItemObject.Length<=0 || !loopItemObject[0].gameObject.activeSelf)
        {
            return;
        }
        if (!isCanChange)
        {
            return;
        }
        isCanChange = false;
        curIndex -= moveCount;
        // Wraps into 0..count-1 even for negative values: with 5 items, curIndex 0 and a shift of
        // 1 give -1, then (-1 % 5 + 5) % 5 = 4.
        curIndex = (curIndex % loopItemObject.Length + loopItemObject.Length) % loopItemObject.Length;
        Move(moveCount);
        isCanChange = true;
    }

    private void Move(int moveCount)
    {
        for (int i = 0; i < loopItemObject.Length; i++)
        {
            float x = GetXPosValue(moveCount, loopItemObject[i].indexPre);
            if (showCount >= loopItemObject.Length - 1)
            {
                isMove = true;
            }
            else if (x <= 0 || x >= Xend)
            {
                isMove = false;
            }
            else
            {
                isMove = true;
            }
            loopItemObject[i].indexPre += moveCount;
            loopItemObject[i].SetPosition(x * posCurveFactor, 0, 1, curIndex, isMove);
        }
    }
    //根据curve曲线计算image的X轴坐标
    private float GetXPosValue(float sliderValue, float added)
    {
        float x = positionCurve.Evaluate(sliderValue + added);
        return x;
    }



    Vector2 touchfirst = Vector2.zero;
    Vector2 touchsecond = Vector2.zero;

    public void Beign()
    {
        isEnd = false;
        touchfirst = Input.mousePosition;
    }

    public void DragDo()
    {
        if (isEnd)
        {
            return;
        }
        touchsecond = Input.mousePosition;
        if (touchsecond.x < touchfirst.x)
        {
            Debug.Log("左");
        }
        if (touchsecond.x > touchfirst.x)
        {
            Debug.Log("右");
        }
        Debug.Log(touchfirst.x - touchsecond.x);
        // Every 100 pixels of horizontal travel since the last call counts as one step, truncated
        // toward zero and capped at ±2; a 250-pixel drag right gives 2, and an 80-pixel drag gives
        // 0, which lays the items out again without shifting them.
        int movecount = (int)((touchsecond.x - touchfirst.x) * 0.01);
        if (movecount > 2)
        {
            movecount = 2;
        }
        if (movecount < -2)
        {
            movecount = -2;
        }
        DoChange(movecount);
        touchfirst = touchsecond;
    }

    public void End()
    {
        // Setting isEnd makes later DragDo calls return until Beign runs again; End then takes one
        // more step in the direction moved since the last DragDo.
        isEnd = true;
        touchsecond = Input.mousePosition;
        if (touchsecond.x < touchfirst.x)
        {
            DoChange(-1);
        }
        else if (touchsecond.x > touchfirst.x)
        {
            DoChange(1);
        }
        
    }
}
