/*
 * Score popup drawn with Text instead of digit images. On enable it writes the score into three
 * Text styles and shows the one that matches the score's size. It then moves and fades the same
 * way as TiaoZi_lanrivio before deactivating itself.
 */
using UnityEngine;
using UnityEngine.UI;
using lanrivio;


//跳字
public class new_TiaoZi_lanrivio : MonoBehaviour
{	
	public int score;

    public Text minScoreText;
    public Text middleScoreText;
    public Text maxScoreText;

	private int scoreLength;	//分数长度
	private float fColorA;
	
	private float addPosY = 0.1f, fadeSpeed = 1f;	//上升速度 渐隐速度
    private float posAccelera = 0.95f, fadeAccelera = 1.2f;

    private Vector3 startPos;
	
	private bool bUpdate;	//是否更新
	
	void Awake ()
	{
        startPos = transform.localPosition;
	}

	void OnEnable()
	{
		bUpdate = true;

        minScoreText.text = score.ToString();
	    middleScoreText.text = score.ToString();
	    maxScoreText.text = score.ToString();

        minScoreText.gameObject.SetActive(false);
        middleScoreText.gameObject.SetActive(false);
        maxScoreText.gameObject.SetActive(false);

        // A score up to 50 uses the small style, 51 to 100 the middle style, and anything larger
        // the big style.
        if (score <= 50)
        {
            minScoreText.gameObject.SetActive(true);
        }
        else if (score <= 100)
        {
            middleScoreText.gameObject.SetActive(true);
        }
        else
        {
            maxScoreText.gameObject.SetActive(true);
        }

        addPosY = 5f;

        // This cut uses < 50, so a score of exactly 50 gets the small text but the slower,
        // upward-biased motion profile.
        if (score <50)   //分数
        {
            transform.localPosition = startPos + new Vector3(UnityEngine.Random.Range(-40, 40), UnityEngine.Random.Range(-60, 60), 0);
            posAccelera = 0.95f;
            fadeAccelera = 1.2f;
            fadeSpeed = 1f;
        }
        else   //鲲
        {
            transform.localPosition = startPos + new Vector3(UnityEngine.Random.Range(0, 40), UnityEngine.Random.Range(20, 60), 0);
            posAccelera = 0.99f;
            fadeAccelera = 1f;
            fadeSpeed = 0.5f;
        }

        fColorA = 0;
	}

    void StopTiaoZi()
    {
    	bUpdate = false;
    	gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
    	if (bUpdate)
    	{
            // fadeSpeed grows by a factor of 1.2 each step in the first profile and stays at 0.5
            // in the second, so second-profile popups linger about 6 s before fColorA passes 3.
            addPosY *= posAccelera;
            fadeSpeed *= fadeAccelera;
            float y = transform.localPosition.y + addPosY;
    		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
            fColorA += Time.deltaTime * fadeSpeed;
            // Alpha ramps in while fColorA goes from 0 to 1, stays put from 1 to 2, ramps out as 3
            // - fColorA, and the popup stops once fColorA passes 3.
            if (fColorA <= 1)
            {
                SetImageColorA(fColorA);
            }
            else if (fColorA > 2 && fColorA <= 3)
            {
                float colorA = 3 - fColorA;
                SetImageColorA(colorA);
            }
            else if (fColorA > 3)
            {
                StopTiaoZi();
            }
    	}
    }

    /// <summary>
    /// All three texts get the alpha, hidden ones included, so whichever one is active fades
    /// correctly.
    /// </summary>
    void SetImageColorA(float a)
    {
        minScoreText.color = new Color(minScoreText.color.r, minScoreText.color.g, minScoreText.color.b, a);
        middleScoreText.color = new Color(middleScoreText.color.r, middleScoreText.color.g, middleScoreText.color.b, a);
        maxScoreText.color = new Color(maxScoreText.color.r, maxScoreText.color.g, maxScoreText.color.b, a);
    }
}
