/*
 * Shows a tip that drifts down and fades out over about one second when the adventure or challenge
 * button is clicked. Start records the tip's resting position and hides it, and PlayTips restarts
 * the tip from that position. The bPlayTips flag ignores clicks while an animation is running.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class NewVersionTips : MonoBehaviour
{
    public GameObject maoxianBtn;
    public GameObject tiaozhanBtn;      //挑战
    public GameObject pkBtn;            //pk

    public GameObject tips;
    public Image tipsImage;
    public Text tipsText;

    Vector3 startTipsPos;

    /// <summary>
    /// True from PlayTips until the fade coroutine ends.
    /// </summary>
    bool bPlayTips = false;

	void Start ()
    {
        EventTriggerListener.Get(maoxianBtn).onClick = MaoXianBtnEnent;
        EventTriggerListener.Get(tiaozhanBtn).onClick = TiaoZhanBtnEnent;

        startTipsPos = tips.transform.localPosition;
        tips.gameObject.SetActive(false);
    }

    void PKBtnEnent(GameObject go)
    {
        PlayTips();
    }

    void TiaoZhanBtnEnent(GameObject go)
    {
        PlayTips();
    }
    void MaoXianBtnEnent(GameObject go)
    {
        PlayTips();
    }
    

    void PlayTips()
    {
        if(bPlayTips)
            return;
        bPlayTips = true;
        tips.transform.localPosition = startTipsPos;
        tips.gameObject.SetActive(true);
        StartCoroutine(PlayTipsIEnum());
    }

    IEnumerator PlayTipsIEnum()
    {
        yield return null;
        float color_a = 1;
        // Alpha drops by the frame time each frame, so the loop lasts about 1 s at any frame rate.
        // The tip moves down 20 units per second, about 20 units in total. Colors are written
        // before the decrement, so the last alpha written is never below 0.
        while ( color_a >= 0)
        {
            tips.transform.localPosition = new Vector3(tips.transform.localPosition.x, tips.transform.localPosition.y - Time.deltaTime * 20, tips.transform.localPosition.z);
            tipsImage.color = new Color(tipsImage.color.r, tipsImage.color.g, tipsImage.color.b, color_a);
            tipsText.color = new Color(tipsText.color.r, tipsText.color.g, tipsText.color.b, color_a);
            color_a -= Time.deltaTime;
            yield return null;
        }
        bPlayTips = false;
        tips.gameObject.SetActive(false);
    }
}
