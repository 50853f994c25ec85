/*
 * Plays a one-shot expression banner. Each time the object is enabled, the left and right pieces
 * start 700 units out to either side and slide toward the center while they and their backgrounds
 * fade in. The pieces then fade out while the whole banner drifts up toward local y 450, and
 * finally the object deactivates itself. OnEnable resets positions and alphas and calls
 * PlayAnimation, which schedules ChangeStep and StopAnimation with Invoke. FixedUpdate reads the
 * bUpdate, bStep1 and bStep2 flags those methods set to decide which motion to apply, and because
 * StopAnimation deactivates the object, activating it again replays the whole sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressionSingle_lanrivio : MonoBehaviour
{
    /// <summary>
    /// Key that ExpressionView_lanrivio compares against when choosing which banner to activate.
    /// </summary>
    public ExpressionEnum expressionType;

    /// <summary>
    /// Seconds until StopAnimation; ChangeStep fires at 70% of this, so with 3 the fade-out phase
    /// begins at 2.1 s.
    /// </summary>
    private float fShowTime = 3f;   //显示时间
    /// <summary>
    /// Horizontal distance from center where the left piece (negative x) and right piece (positive
    /// x) begin.
    /// </summary>
    private float startPosX = 700f;
    /// <summary>
    /// Lerp rate for the slide: at a 0.02 s fixed step the factor is 0.2, so each step covers 20%
    /// of the remaining gap and x goes -700, -560, -448.
    /// </summary>
    private float fSpeed = 10f; //移动速度

    private Transform leftGo;
    private Transform rightGo;
    private Transform leftGoBg;
    private Transform rightGoBg;

    private Image leftGoImage;
    private Image rightGoImage;
    private Image leftGoBgImage;
    private Image rightGoBgImage;

    private Text leftText;
    private Text rightText;

    /// <summary>
    /// Captured once in Awake so every replay starts from the same place, even after step 2 has
    /// moved the banner upward.
    /// </summary>
    private Vector3 startPos;

    private bool bUpdate;
    /// <summary>
    /// bStep1 is the slide-and-fade-in phase and bStep2 the fade-out-and-rise phase; ChangeStep
    /// turns one off as it turns the other on, so they are never true together.
    /// </summary>
    private bool bStep1;
    private bool bStep2;

    void Awake()
    {
        leftGo = transform.FindChild("left");
        rightGo = transform.FindChild("right");
        leftGoBg = transform.FindChild("leftBg");
        rightGoBg = transform.FindChild("rightBg");

        leftGoImage = leftGo.GetComponent<Image>();
        leftGoBgImage = leftGoBg.GetComponent<Image>();
        rightGoImage = rightGo.GetComponent<Image>();
        rightGoBgImage = rightGoBg.GetComponent<Image>();

        // A side with no Image is treated as text; later code uses this Image null check to choose
        // whether to color the Image or the Text.
        if (leftGoImage == null)
        {
            leftText = leftGo.GetComponent<Text>();
        }
        if (rightGoImage == null)
        {
            rightText = rightGo.GetComponent<Text>();
        }
        startPos = transform.localPosition;
    }

    void OnEnable()
    {
        transform.localPosition = startPos;
        leftGo.localPosition = new Vector3(-startPosX, leftGo.localPosition.y, leftGo.localPosition.z);
        rightGo.localPosition = new Vector3(startPosX, rightGo.localPosition.y, rightGo.localPosition.z);
        leftGoBg.localPosition = new Vector3(-startPosX, leftGoBg.localPosition.y, leftGoBg.localPosition.z);
        rightGoBg.localPosition = new Vector3(startPosX, rightGoBg.localPosition.y, rightGoBg.localPosition.z);

        // The backgrounds end up at x 0, so only the foreground pieces slide in while the
        // backgrounds just fade.
        leftGoBg.localPosition = new Vector3(0, leftGoBg.localPosition.y, leftGoBg.localPosition.z);
        rightGoBg.localPosition = new Vector3(0, rightGoBg.localPosition.y, rightGoBg.localPosition.z);

        // All four pieces start fully transparent with their RGB kept, so step 1 fades them in
        // from zero.
        if (leftGoImage != null)
        {
            leftGoImage.color = new Color(leftGoImage.color.r, leftGoImage.color.g, leftGoImage.color.b, 0);
        }
        else
        {
            leftText.color = new Color(leftText.color.r, leftText.color.g, leftText.color.b, 0);
        }
        leftGoBgImage.color = new Color(leftGoBgImage.color.r, leftGoBgImage.color.g, leftGoBgImage.color.b, 0);

        if (rightGoImage != null)
        {
            rightGoImage.color = new Color(rightGoImage.color.r, rightGoImage.color.g, rightGoImage.color.b, 0);
        }
        else
        {
            rightText.color = new Color(rightText.color.r, rightText.color.g, rightText.color.b, 0);
        }
        rightGoBgImage.color = new Color(rightGoBgImage.color.r, rightGoBgImage.color.g, rightGoBgImage.color.b, 0);

        PlayAnimation();
    }

    void PlayAnimation()
    {
        // Both delays are measured from the moment of enabling, so the two calls can run in either
        // order.
        Invoke("StopAnimation", fShowTime);
        Invoke("ChangeStep", fShowTime * 0.7f);
        bUpdate = true;
        bStep1 = true;
    }

    void ChangeStep()
    {
        bStep1 = false;
        bStep2 = true;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so every Lerp factor here is
        // applied once per physics step.
        if (bUpdate)
        {
            if (bStep1)
            {
                leftGo.localPosition = new Vector3(Mathf.Lerp(leftGo.localPosition.x, 0, Time.deltaTime * fSpeed), leftGo.localPosition.y, leftGo.localPosition.z);
                rightGo.localPosition = new Vector3(Mathf.Lerp(rightGo.localPosition.x, 0, Time.deltaTime * fSpeed), rightGo.localPosition.y, rightGo.localPosition.z);


                // With a 0.02 s step, alpha closes 4% of its gap to 1 each step, which reaches
                // about 0.986 by the 2.1 s switch.
                float imageAlpha = 2f;
                if (leftGoImage != null)
                {
                    leftGoImage.color = new Color(leftGoImage.color.r, leftGoImage.color.g, leftGoImage.color.b, Mathf.Lerp(leftGoImage.color.a, 1, Time.deltaTime * imageAlpha));
                }
                else
                {
                    leftText.color = new Color(leftText.color.r, leftText.color.g, leftText.color.b, Mathf.Lerp(leftText.color.a, 1, Time.deltaTime * imageAlpha));
                }
                leftGoBgImage.color = new Color(leftGoBgImage.color.r, leftGoBgImage.color.g, leftGoBgImage.color.b, Mathf.Lerp(leftGoBgImage.color.a, 1, Time.deltaTime * imageAlpha));

                if (rightGoImage != null)
                {
                    rightGoImage.color = new Color(rightGoImage.color.r, rightGoImage.color.g, rightGoImage.color.b, Mathf.Lerp(rightGoImage.color.a, 1, Time.deltaTime * imageAlpha));
                }
                else
                {
                    rightText.color = new Color(rightText.color.r, rightText.color.g, rightText.color.b, Mathf.Lerp(rightText.color.a, 1, Time.deltaTime * imageAlpha));
                }
                rightGoBgImage.color = new Color(rightGoBgImage.color.r, rightGoBgImage.color.g, rightGoBgImage.color.b, Mathf.Lerp(rightGoBgImage.color.a, 1, Time.deltaTime * imageAlpha));
            }

            if (bStep2)
            {
                // Uses a faster rate than the fade-in so the pieces are nearly invisible within
                // the remaining 0.9 s.
                float imageAlpha = 5f;
                if (leftGoImage != null)
                {
                    leftGoImage.color = new Color(leftGoImage.color.r, leftGoImage.color.g, leftGoImage.color.b, Mathf.Lerp(leftGoImage.color.a, 0, Time.deltaTime * imageAlpha));
                }
                else
                {
                    leftText.color = new Color(leftText.color.r, leftText.color.g, leftText.color.b, Mathf.Lerp(leftText.color.a, 0, Time.deltaTime * imageAlpha));
                }
                leftGoBgImage.color = new Color(leftGoBgImage.color.r, leftGoBgImage.color.g, leftGoBgImage.color.b, Mathf.Lerp(leftGoBgImage.color.a, 0, Time.deltaTime * imageAlpha));

                if (rightGoImage != null)
                {
                    rightGoImage.color = new Color(rightGoImage.color.r, rightGoImage.color.g, rightGoImage.color.b, Mathf.Lerp(rightGoImage.color.a, 0, Time.deltaTime * imageAlpha));
                }
                else
                {
                    rightText.color = new Color(rightText.color.r, rightText.color.g, rightText.color.b, Mathf.Lerp(rightText.color.a, 0, Time.deltaTime * imageAlpha));
                }
                rightGoBgImage.color = new Color(rightGoBgImage.color.r, rightGoBgImage.color.g, rightGoBgImage.color.b, Mathf.Lerp(rightGoBgImage.color.a, 0, Time.deltaTime * imageAlpha));

                // The whole banner rises toward local y 450 while it fades; OnEnable restores
                // startPos for the next play.
                transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 450, Time.deltaTime * 2f), transform.localPosition.z);
            }
        }
    }

    void StopAnimation()
    {
        // Clearing the flags stops FixedUpdate from animating, and deactivating lets the next
        // SetActive(true) run OnEnable again.
        bUpdate = false;
        bStep1 = false;
        bStep2 = false;
        gameObject.SetActive(false);
    }
}
