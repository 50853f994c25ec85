/*
 * Moves and scales one item of the looping scroll list. SetPosition, called by the controller,
 * enlarges the item whose index matches the center and either starts a per-frame slide toward the
 * target or places the item at once. DoClick forwards the item's own index to the controller's
 * callback.
 */
using UnityEngine;
using System.Collections;

public class LoopScrollViewItem : MonoBehaviour {
    public int index;
    public int indexPre;
    public BaseScrollPrefabView baseScrollPrefabView;
    //用做优化，引用本身transform
    private Transform mTrs;

    //点击引用
    public DOClickDele myDoClick;
    public delegate void DOClickDele(int index);

    //目标位置
    private Vector3 targetPos=Vector3.one;

    //目标缩放比例
    private Vector3 targetScale = Vector3.one;

    //移动时间，默认0.3，可自由设定
    private float spentTime = 0.3f;

	// Use this for initialization
	void Awake () {
        mTrs = transform;
    }

    //设置目标位置跟移动时间
    public void SetPosition(float xValue, float yValue,float scaleValue,int centerIndex,bool isMove)
    {
        targetPos.x = xValue;
        targetPos.y = yValue;
        // The center item is shown at 1.5 times the given scale and also calls its attached view's
        // DoClick, so each layout pass raises the current selection again.
        if (centerIndex == index)
        {
            targetScale.x=targetScale.y = 1.5f*scaleValue;
            if(baseScrollPrefabView!=null)
            {
                baseScrollPrefabView.DoClick();
            }
        }
        else
        {
            targetScale.x = targetScale.y = scaleValue;
        }
        mTrs.localScale = targetScale;
        // Any slide still running is stopped first, so a new target replaces the old one instead
        // of two coroutines moving the same transform.
        StopCoroutine("MoveTo");
        if (isMove)
        {
            StartCoroutine("MoveTo");
        }
        else
        {
            mTrs.localPosition = targetPos;
        }
    }


    public void DoClick()
    {
        if(myDoClick!=null)
        myDoClick(index);
    }
    //移动开启携程
    IEnumerator MoveTo()
    {
        float time = 0;
        while (time < spentTime)
        {
            // Lerping from the current position rather than the start position makes the slide
            // fast at first and slower near the end; the assignment after the loop snaps to the
            // exact target once spentTime has passed.
            float x = Mathf.Lerp(mTrs.localPosition.x, targetPos.x, time / spentTime);
            mTrs.localPosition = new Vector3(x, targetPos.y, targetPos.z);
            time += Time.deltaTime;
            yield return null;
        }
        mTrs.localPosition = targetPos;
    }

    public void SetScale(float scaleValue)
    {
        targetScale.x=targetScale.y = scaleValue;
        mTrs.localScale = targetScale;
    }
}
