public class X1Config
{
    /// <summary>
    /// 是否检查作弊用户
    /// </summary>
    public static bool ISX1Banned = false;

    public static bool IsLoadAd = false;

    /// <summary>
    /// 开启时不发金币和红包
    /// </summary>
    public static bool ISOPENAD = false;
}
