public class GatherPrice
{
    /// <summary>
    /// 金蛋索引
    /// </summary>
    public static int GoldenIndex;
    public static int GreenIndex;
}

public class GatherCore
{
    /// <summary>
    /// 每日重置
    /// </summary>
    public static void DailyReset()
    {
    }
}
