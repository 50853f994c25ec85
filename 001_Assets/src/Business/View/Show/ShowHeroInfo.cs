/*
 * Shows the player's profile: name, level, registration time, all-time and weekly best scores, and
 * a 160x160 head icon. The player info object is fetched on each enable and redrawn whenever
 * RefreshPlayerInfo fires. The button opens the photo-change popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowHeroInfo : MonoBehaviour 
{
	private SavePlayerInfo playerInfo;
	public Text playerNameText;
	public Transform playerHeadParent;
	public Text playerLevelText;
	public Text registTimeText;
	public Text historyHighScoreText;
	public Text weekHighScoreText;
	[Space(30)]
	public GameObject alertheadBtn;
	/// <summary>
	/// Redraws on RefreshPlayerInfo reuse the object fetched here rather than fetching it again.
	/// The subscription lasts only while the view is enabled.
	/// </summary>
	void OnEnable ()
	{
		playerInfo = GameSession.GetPlayerInfo ();
		ShowInfo ();
		GameSession.RefreshPlayerInfo += ShowInfo;
	}

	void Start ()
	{
		EventTriggerListener.Get (alertheadBtn).onClick += ChangeHeadEvent;
	}

	void ShowInfo ()
	{
		// Nothing is drawn when no player info is available.
		if (playerInfo == null) {
			return;
		}
		playerNameText.text = playerInfo.playerName;
		playerLevelText.text = "Lv." + playerInfo.level;
		registTimeText.text = playerInfo.registTime + string.Empty;
		historyHighScoreText.text = playerInfo.historyHighScore + string.Empty;
		weekHighScoreText.text = playerInfo.weekHighScore + string.Empty;
		foreach (Transform child in playerHeadParent) {
			Destroy (child.gameObject);
		}
		RectTransform headIcon = HeroLoader.RectHeadIconByheadId (playerInfo.headIconId) as RectTransform;
		headIcon.SetParent (playerHeadParent);
		headIcon.localPosition = Vector2.zero;
		headIcon.localScale = Vector2.one;
		headIcon.sizeDelta = new Vector2 (160.0f, 160.0f);
		headIcon.gameObject.SetActive (true);
	}

	public void ChangeHeadEvent (GameObject sender)
	{
	  UIPopManager.ShowWindow(WindowID.WindowID_ChangePhotoPop);
	}

	void OnDisable ()
	{
		GameSession.RefreshPlayerInfo -= ShowInfo;
	}
}
