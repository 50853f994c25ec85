/*
 * Floating score popup. On enable it jumps to a random offset from its start position and shows
 * one digit image per character of score. It then rises with decaying speed while fading in,
 * holds, fades out, and deactivates itself. The two TiaoZiType profiles set different offsets,
 * slowdowns and fade speeds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using lanrivio;


//跳字
public class TiaoZi_lanrivio : MonoBehaviour
{	
	public TiaoZiType type;	//类型
	
	public Image add;
	
	public List<Image> scoreImageList;	//分数图片
	
	public int score;	//分数
	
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
        addPosY = 5f;

        if (type == TiaoZiType.TiaoZiTypeScore)   //分数
        {
            // Random.Range with int arguments excludes its maximum, so the x offset is -40..39 and
            // the y offset -60..59.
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
		
        // One image per character: for example, score 305 enables the first 3 images. The list
        // must hold at least that many images.
        scoreLength = score.ToString().Length;
        for (int i = 0; i < scoreLength; ++i)
        {
        	scoreImageList[i].enabled = true;
            SetImageColorA(scoreImageList[i], 0);
        }

        for (int i = scoreLength; i < scoreImageList.Count; ++i)
        {
        	scoreImageList[i].enabled = false;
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
            // The rise per step starts at 5 and shrinks geometrically, giving 4.75 and then about
            // 4.51 with the 0.95 factor.
            addPosY *= posAccelera;
            fadeSpeed *= fadeAccelera;
            float y = transform.localPosition.y + addPosY;
    		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
    		fColorA += Time.deltaTime * fadeSpeed;
    		for (int i = 0; i < scoreLength; ++i)
    		{
    			// fColorA drives the phases: from 0 to 1 the popup fades in, from 1 to 2 alpha is
    			// left unchanged, from 2 to 3 alpha is 3 - fColorA, and above 3 the popup stops.
    			if (fColorA <= 1)
    			{
    				SetImageColorA(scoreImageList[i], fColorA);
    			}
    			else if (fColorA > 2 && fColorA <= 3)
    			{
    				float colorA = 3 - fColorA;
    				SetImageColorA(scoreImageList[i], colorA);
    			}
    			else if (fColorA > 3)
    			{
    				StopTiaoZi();
    			}
    		}
    	}
    }

    void SetImageColorA(Image image, float a)
    {
    	image.color = new Color(image.color.r, image.color.g, image.color.b, a);
        // The add image always takes the same alpha as the digits.
        add.color = new Color(add.color.r, add.color.g, add.color.b, a);
    }
}
