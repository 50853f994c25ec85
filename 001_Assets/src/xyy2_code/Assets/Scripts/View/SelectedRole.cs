/*
 * Shows a role model chosen by clothes id under heroModeParent and can play a grow-in effect on
 * this object's transform.
 */
using UnityEngine;
using System.Collections;

public class SelectedRole : MonoBehaviour {
    public Transform heroModeParent;

    //角色外部的底板
    private Transform target;
    private GameObject nowHeroGameObject;

    //显示出角色效果的缩放
    private float time;
    private float scale;
    private float spentTime = 1f;



    void Awake()
    {
        target = transform;
    }

    public void CloseMode()
    {
        // The null check covers calls made before Awake has stored the transform.
        if(target!=null)
        target.gameObject.SetActive(false);
    }
    //根据服装Id寻找目标服装并且显示
    public void ChangeMode(int clothesId,bool isScale = false)
    {
        //选择角色模型的显示
        nowHeroGameObject = ViewBaseData.getInstance().GetHeroMode(clothesId, heroModeParent);  
        nowHeroGameObject.SetActive(true);
        target.gameObject.SetActive(true);

       
    }

    public void ScaleToOne()
    {
        StopCoroutine("Scale");
        StartCoroutine("Scale");
    }

    IEnumerator Scale()
    {
        time = 0;
        // Starts at 0.7 and each frame lerps the current scale toward 1 by time/spentTime, so most
        // of the growth happens early; after about one second the scale is set to exactly 1.
        // Restarting through ScaleToOne resets it to 0.7.
        scale = 0.7f;
        transform.localScale = Vector3.one * 0.7f;
        while (time < spentTime)
        {
            scale = Mathf.Lerp(scale, 1, time / spentTime);
            transform.localScale = Vector3.one * scale;
            time += Time.deltaTime;
            yield return null;
        }
        transform.localScale = Vector3.one;

    }
}
