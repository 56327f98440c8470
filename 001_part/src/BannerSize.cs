/// <summary>
/// The AdMob banner sizes AdManager can request.
/// </summary>
public enum BannerSize
{
    Banner,
    IABBanner,
    Leaderboard,
    MediumRectangle,
    SmartBanner
}
