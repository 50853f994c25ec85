/*
 * Scrolls a text banner to the left at 30 units per second after Play sets its text and start
 * position. Once the label has moved its own width plus 70 past startPos, FixedUpdate asks the
 * parent for the next banner. Once it is that far past endPos, FixedUpdate stops play.
 */
using UnityEngine;
using UnityEngine.UI;


public class Banner : MonoBehaviour
{
    public Text textLabel;
    public Vector3 startPos;
    public Vector3 endPos;
    public BannerController parent;
    bool bEnter= false;
    bool bEndEnter = false;
    float fLenght = 0;
    /// <summary>
    /// 动画是否正在播放
    /// </summary>
    public bool BEnter
    {
        get { return bEnter; }
        set { bEnter = value; }
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_content"></param>
    public void Play(string _content)
    {
        textLabel.text = _content;
        bEnter = true;
        // Example: a label 200 wide gives fLenght 270, so NextBaner fires once x drops below
        // startPos.x - 270.
        fLenght = textLabel.preferredWidth+70;
        transform.localPosition = startPos;
        bEndEnter = false;
    }

    void FixedUpdate()
    {
        if (!bEnter)
        {
            return;
        }

        if (transform.localPosition.x < (startPos.x - fLenght) && !bEndEnter)
        {
            // bEndEnter makes NextBaner fire once per Play, even though the position check keeps
            // holding on later frames.
            bEndEnter = true;
            parent.NextBaner();
        }
        if (transform.localPosition.x < (endPos.x - fLenght))
        {
            bEnter = false;
            parent.StopPlay();
        }
        transform.localPosition -= new Vector3(Time.deltaTime * 30, 0, 0);
    }
}
