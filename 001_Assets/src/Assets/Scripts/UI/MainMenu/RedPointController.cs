/*
 * Keeps six main-menu red-dot markers in step with GameSession's red-point state. Awake stores the
 * component as the static instance returned by GetInstance and hides every marker, so none shows
 * before the first refresh. While the component is enabled, RedPointEvent is subscribed to
 * GameSession.RefreshRedPointHandler and sets each marker's visibility from
 * GameSession.GetRedPointState for its PointTypeEnum value.
 */
using UnityEngine;

public class RedPointController : MonoBehaviour
{
    static RedPointController instance = null;
    public Transform redpoint_playerLevel;
    public Transform redpoint_sign;
    public Transform redpoint_luckdraw;
    public Transform redpoint_activity;
    public Transform redpoint_lockHeroMain;
    public Transform redpoint_bag;

    public static RedPointController GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
        redpoint_playerLevel.gameObject.SetActive(false);
        redpoint_sign.gameObject.SetActive(false);
        redpoint_luckdraw.gameObject.SetActive(false);
        redpoint_activity.gameObject.SetActive(false);
        redpoint_lockHeroMain.gameObject.SetActive(false);
        redpoint_bag.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        GameSession.RefreshRedPointHandler += RedPointEvent;
    }

    private void OnDisable()
    {
        // Unsubscribing on disable stops the static event from calling into this component once it
        // is disabled or destroyed.
        GameSession.RefreshRedPointHandler -= RedPointEvent;
    }

    private void RedPointEvent()
    { 
        redpoint_playerLevel.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.playerLevel));
        redpoint_sign.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.sign));
        redpoint_luckdraw.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.luckdraw));
        redpoint_activity.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.activity));
        redpoint_lockHeroMain.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.lockHeroMain));
        redpoint_bag.gameObject.SetActive(GameSession.GetRedPointState(PointTypeEnum.bag));
    }
}
