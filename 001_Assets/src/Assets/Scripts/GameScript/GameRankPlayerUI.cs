/*
 * Shows a slide-in card with another player's nickname, score and head icon. The card moves
 * between inPos and outPos using 0.5 s DOTween local-position tweens. SetNextPlayer fills the card
 * and animates it in, and OpenPlayerUI activates it and makes later fills slide straight in.
 * ClosePlayerUI, which Update also calls on the C key, slides the card out and then deactivates
 * it.
 */
using UnityEngine;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using lanrivio;

public class GameRankPlayerUI : MonoBehaviour, GameRankPlayerUIRemote
{

	[SerializeField]
	private Text Name;
	[SerializeField]
	private Text Score;

    [SerializeField]
    private GameObject PhotoRoot;
	private int nextPlayerScore;
	private int nextPlayerName;

	public Vector3 outPos;

	public Vector3 inPos;

	/// <summary>
	/// When true, SetNextPlayer skips the slide-out and only slides in. Only OpenPlayerUI sets it,
	/// and nothing here sets it back to false.
	/// </summary>
	private bool isFirst = false;


	// Update is called once per frame
	void Update()
	{
        if(Input.GetKeyDown(KeyCode.C)){
            ClosePlayerUI ();
        }
    }

    public void ClosePlayerUI(){
        
        // Snapping to inPos first makes the slide-out start from the shown position, even if an
        // earlier tween left the card somewhere else.
        this.transform.localPosition = inPos;
		this.transform.DOLocalMove (outPos, .5f).OnComplete(()=>{
			this.gameObject.SetActive(false);
		});
    }

    public void SetNextPlayer(DKSocialPlayer nextplayer)
    {
        Name.text = nextplayer.NickName;
        Score.text = nextplayer.WeekTopScore + "";
        ChangePhoto(nextplayer);
        this.transform.localScale = Vector3.one;
        // After OpenPlayerUI the card jumps to outPos and slides straight in. Before that, it
        // first slides out from inPos and then back in, a 1 s round trip.
        if (isFirst)
        {
            CallBackMove();
        }
        else
        {
            this.transform.localPosition = inPos;
            this.transform.DOLocalMove(outPos, .5f).OnComplete(() =>
            {
                CallBackMove();
            });

        }
    }

    private void CallBackMove()
    {
        this.transform.localPosition = outPos;
        this.transform.DOLocalMove(inPos, .5f);
    }

	
	 public void OpenPlayerUI(){
	 	this.gameObject.SetActive(true);
		isFirst = true;
	}
	
	/// <summary>
	/// 更新自己超越的玩家分数
	/// </summary>
	/// <param name="leftScore">超越分数</param>
	 public void UpdateScore2NextPlayer(int leftScore){
	  	this.Score.text = leftScore+"";
	 }

     
    private void ChangePhoto(DKSocialPlayer player)
    {
        
        // Destroy is deferred to the end of the frame, so the old icons disappear then. The new
        // icon is parented after this loop, so the loop does not remove it.
        foreach (Transform child in PhotoRoot.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        // The icon is built from the player's head image value converted to an int, then placed at
        // the root's origin at 80x80.
        RectTransform  photTransfm = HeroLoader.RectHeadIconByheadId(System.Convert.ToInt32(player.HeadImage2Enum()));
        photTransfm.SetParent(PhotoRoot.transform);
        photTransfm.transform.localPosition = Vector3.zero;
        photTransfm.transform.localScale = Vector3.one;
        photTransfm.transform.rectTransform().sizeDelta = new Vector2(80, 80);
        photTransfm.gameObject.SetActive(true);

    }
}
