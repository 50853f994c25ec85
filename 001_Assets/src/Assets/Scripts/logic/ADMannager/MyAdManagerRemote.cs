/// <summary>
/// Contract with a single parameterless PlayInterstitial call.
/// </summary>
interface MyAdManagerRemote {
    void PlayInterstitial();
}
