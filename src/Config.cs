/*
 * Holds the two fixed task tables, main-line and daily, keyed by task ids 1 to 3. Each row sets
 * just one target count (levels passed, wheel spins or ads watched) beside its gold and hbMoney
 * rewards. TaskManager walks these keys and hands each id to GameDataManager's getters, which
 * build a Task from the row.
 */
using System.Collections.Generic;

public class Config
{
    /// <summary>
    /// 主线任务表
    /// </summary>
    public static Dictionary<int, TaskTest> PrincipalTaskDic = new Dictionary<int, TaskTest>()
    {
        { 1, new TaskTest() { describe = "通关10关", awardGold = 100, hbMoney = 50, play_target_num = 10 } },
        { 2, new TaskTest() { describe = "转盘抽奖5次", awardGold = 200, hbMoney = 100, turntable_target_num = 5 } },
        { 3, new TaskTest() { describe = "观看视频10次", awardGold = 300, hbMoney = 150, adv_target_num = 10 } },
    };

    /// <summary>
    /// 每日任务表
    /// </summary>
    public static Dictionary<int, TaskTest> EverydayTaskDic = new Dictionary<int, TaskTest>()
    {
        { 1, new TaskTest() { describe = "通关3关", awardGold = 50, hbMoney = 20, play_target_num = 3 } },
        { 2, new TaskTest() { describe = "转盘抽奖2次", awardGold = 80, hbMoney = 30, turntable_target_num = 2 } },
        { 3, new TaskTest() { describe = "观看视频5次", awardGold = 100, hbMoney = 50, adv_target_num = 5 } },
    };
}
