/*
 * Picks the order-table row for the player's next withdrawal.
 */
using System.Collections.Generic;
using System.Linq;

public class WithdrawWayConfig
{
    public int id;
    public int canWithdrawWayMoney;
}

public class ItemModel
{
    public int Id;
    public string Name;
    public int AwardNum;
    public string IconPath;
}

public class OrderControl
{
    /// <summary>
    /// 当前订单  已提现次数的下一档 超过最后一档取最后一档
    /// </summary>
    public static Dictionary<int, int> GetCurrOrder()
    {
        // WithdrawNum 1 gives key 2; with keys 1 to 3, WithdrawNum 8 asks for 9 and falls back to
        // key 3. An empty table makes Max throw.
        int index = UnityDoDesSingle<GameDataManager>.Get.GameDataModel.WithdrawNum + 1;
        if (!OrderDataConfig.OrderConfig.ContainsKey(index))
            index = OrderDataConfig.OrderConfig.Keys.Max();
        return OrderDataConfig.OrderConfig[index];
    }
}
