/// <summary>
/// The ad networks an AdSequence can name. EMPTY shows nothing.
/// </summary>
public enum AdNetwork
{
    EMPTY,
    ADMOBINTERSTITIAL,
    CHARTBOOST,
    UNITYADS,
    UNITYADSREWARDEDVIDEO,
    CHARTBOOSTREWARDEDVIDEO
}
