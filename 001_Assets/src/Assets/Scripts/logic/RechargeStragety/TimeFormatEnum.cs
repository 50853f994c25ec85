/// <summary>
/// Time format choices, TimeFormat_NONE (0) through TimeFormat_YdotMdotD (3).
/// </summary>
public enum TimeFormatEnum {
    TimeFormat_NONE,
    TimeFormat_y_M_d,
    TimeFormat_y_M_d_H_m_s,
    TimeFormat_YdotMdotD
}
