using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The opponent of a PK (versus) run: a robot on the "PKRobat" prefab, made by PKView.
/// It runs beside the player, at a pace of its own, up to a distance taken from the player's last runs
/// (GameSession.GetRealDistanceForRobat); the player wins by running past that distance.
/// </summary>
public class PKRobat : MonoBehaviour
{
    /// <summary>
    /// The last instance to wake wins. OnDestroy clears it only while it still points to this
    /// robot.
    /// </summary>
    private static PKRobat instance = null;

    /// <summary>0: friends battle (交友对战), 1: contest (竞赛对战)</summary>
    public int state;
    /// <summary>Still looking for an opponent.</summary>
    public bool isWaiting;
    public int heroClothId;
    public int otherHeadIconId;
    /// <summary>The robot's distance in this run.</summary>
    public int currentDis;
    /// <summary>The robot has stopped: it has reached its final distance.</summary>
    public bool robatOver;
    /// <summary>The player has run past the robot's final distance.</summary>
    public bool isWin;
    /// <summary>The opponent panel of the game HUD.</summary>
    public PKPlayerUI opponentUI;

    private const string ReliveCountKey = "reliveCount";

    private int targetDis;
    private bool isRunning;
    private float robatDis;
    private float lastPlayerDis;
    private float pace = 1f;
    private float paceTimer;

    public static PKRobat GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// The player has chosen a battle (state set before): pay its stars and look for an opponent.
    /// </summary>
    public void ReadyToStartBattle()
    {
        // state must be set before this call: a friends battle costs 300 stars, a contest 500.
        GameSession.ConsumeMoneyInGame(new SaveItemCount(StaticResourceInfo.Item_Star_ID, state == 0 ? 300 : 500));
        isRunning = false;
        robatOver = false;
        isWin = false;
        currentDis = 0;
        robatDis = 0f;
        targetDis = GameSession.GetRealDistanceForRobat();
        // This renames the GameObject. UpdateOpponentUI shows this name as the opponent's
        // nickname.
        name = RandomNickName.GetRandomNickName();
        isWaiting = true;
        // Stopping first keeps a repeated call from running two searches. The string form is
        // needed to stop the coroutine by name.
        StopCoroutine("FindOpponent");
        StartCoroutine("FindOpponent");
    }

    private IEnumerator FindOpponent()
    {
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        isWaiting = false;
    }

    /// <summary>
    /// Dresses the opponent: a random outfit and head icon.
    /// </summary>
    public void SetRobatClothID()
    {
        // An empty list leaves the previous id in place.
        if (HeroLoader.clothesIconList.Count > 0)
        {
            heroClothId = HeroLoader.clothesIconList[Random.Range(0, HeroLoader.clothesIconList.Count)].clothesId;
        }
        if (HeroLoader.playerHeadIconList.Count > 0)
        {
            otherHeadIconId = HeroLoader.playerHeadIconList[Random.Range(0, HeroLoader.playerHeadIconList.Count)].headId;
        }
    }

    /// <summary>
    /// The picture of the opponent's outfit.
    /// </summary>
    public Sprite GetRobatCloth()
    {
        RectTransform icon = HeroLoader.RectHeroIcon(heroClothId);
        if (icon == null)
        {
            return null;
        }
        Image image = icon.GetComponent<Image>();
        Sprite sprite = image != null ? image.sprite : null;
        // Only the icon object is destroyed; the sprite it referenced is returned.
        Destroy(icon.gameObject);
        return sprite;
    }

    /// <summary>
    /// The opponent is found and the countdown is over: the run starts, and the robot runs with it.
    /// </summary>
    public void StartBattleRightNow()
    {
        //a PK allows two revives, counted from the start of the battle
        PlayerPrefs.DeleteKey(ReliveCountKey);
        robatOver = false;
        isWin = false;
        currentDis = 0;
        robatDis = 0f;
        // The player's distance at the start is the baseline, so distance covered earlier is not
        // given to the robot.
        lastPlayerDis = lanrivio.PlayerSession.GetInstance().GetPlayerDistance();
        isRunning = true;
        UIPopManager.HidWindowById(WindowID.WindowID_MainMenuView);
        GameSession.InitUseItemData();
        lanrivio.PlayerSession.GetInstance().ClickStartGame();
    }

    void FixedUpdate()
    {
        if (!isRunning || lanrivio.PlayerSession.GetInstance() == null)
        {
            return;
        }
        float playerDis = lanrivio.PlayerSession.GetInstance().GetPlayerDistance();
        // The robot moves only in steps where the player moved forward.
        float runDis = playerDis - lastPlayerDis;
        lastPlayerDis = playerDis;
        if (!robatOver && runDis > 0f)
        {
            paceTimer -= Time.fixedDeltaTime;
            if (paceTimer <= 0f)
            {
                // A pace of 0.85 to 1.15 is drawn every 2 to 5 s. paceTimer starts at 0, so the
                // first moving step draws a pace. At pace 1.1, 10 m by the player gives the robot
                // 11.
                pace = Random.Range(0.85f, 1.15f);
                paceTimer = Random.Range(2f, 5f);
            }
            robatDis += runDis * pace;
            // The robot stops at its target: with a target of 800, a distance of 805 becomes 800
            // and the robot is done.
            if (robatDis >= targetDis)
            {
                robatDis = targetDis;
                robatOver = true;
            }
            currentDis = (int)robatDis;
        }
        // The player wins only after the robot has stopped and the player is past its distance.
        // isWin is reset only by a new battle.
        if (robatOver && !isWin && playerDis > currentDis)
        {
            isWin = true;
        }
        UpdateOpponentUI();
    }

    private void UpdateOpponentUI()
    {
        if (opponentUI == null)
        {
            return;
        }
        opponentUI.name.text = name;
        opponentUI.score.text = currentDis.ToString();
        opponentUI.state.text = robatOver ? "已经结束" : "还在继续";
    }

    /// <summary>
    /// The battle is over or left: the robot goes.
    /// </summary>
    public void DestoryPKRobat()
    {
        isRunning = false;
        // The revive count is cleared when leaving as well, so it does not carry into later runs.
        PlayerPrefs.DeleteKey(ReliveCountKey);
        if (instance == this)
        {
            // Cleared before Destroy, because Destroy takes effect only at the end of the frame.
            // GetInstance returns null at once.
            instance = null;
        }
        Destroy(gameObject);
    }
}
