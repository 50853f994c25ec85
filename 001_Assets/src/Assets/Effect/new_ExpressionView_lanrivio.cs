/*
 * Singleton that plays an expression banner by activating the first ExpressionSingle_lanrivio
 * whose type matches, unless the game has effects turned off.
 */
using UnityEngine;
using System.Collections.Generic;
using lanrivio;

//表情显示
public class ExpressionView_lanrivio : MonoBehaviour
{
    static ExpressionView_lanrivio instance;
    public List<ExpressionSingle_lanrivio> expressionList;

    public static ExpressionView_lanrivio GetInstance()
    {
        return instance;
    }

	void Awake()
	{
        instance = this;
	}

    //播放动画
	public void PlayAnimation(ExpressionEnum type)
	{
        if (InGameScript.GetInstance().BStopEffect)
        {
            return;
        }
        for (int i = 0; i < expressionList.Count; i++)
        {
            if (expressionList[i].expressionType == type)
            {
                // Activating the banner runs its OnEnable, which starts the animation; a banner
                // that is already active is not restarted.
                expressionList[i].gameObject.SetActive(true);
                break;
            }
        }
	}
}
