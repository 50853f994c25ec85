/// <summary>
/// Menu states READY (0), RUN (1), PAUSE (2), GAMEOVER (3) and RESUME (4).
/// </summary>
public enum MenuStatusEnum {
    READY,
    RUN,
    PAUSE,
    GAMEOVER,
    RESUME,
}
