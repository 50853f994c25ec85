/// <summary>
/// Contract for rule queries, bag-view actions and a check on an integer view id.
/// </summary>
public interface RulesAndroidRemote {
    bool IsShowUIRule();
    bool IsPopUIRule();
    void SetBagOnUIAtMostTwo();
    void PopABagView();
    bool IsViewIdFix(int viewid);
}
