/// <summary>
/// Pop rule ids counted from entergame_everytime (0) through btn_package (5).
/// </summary>
public enum PopRulesEnum
{
    entergame_everytime,
    backmain_firsttime,
    startrun_firsttime,
    btn_selecthero,
    btn_shop,
    btn_package,
}
