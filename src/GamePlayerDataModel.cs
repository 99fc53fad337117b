using System;
using UnityEngine;
using static Tool;

public class GamePlayerDataModel
{

    /// <summary>
    /// 金币
    /// </summary>
    public float gold;

    /// <summary>
    /// 红包
    /// </summary>
    public int HBMoney;



    public int DayCommonBuyHBMoney;//每天购买红包累计获得的R1红包数量
    public int DayAdBuyHBMoney;//每天广告购买红包累计获得的R1红包数量



    /// <summary>
    /// 当前的美食家
    /// </summary>
    public int CurrRoleIndex;

    /// <summary>
    /// 是否有满级的
    /// </summary>
    public bool isMax;

    /// <summary>
    /// 是否进入设置
    /// </summary>
    public bool IsGoSetting;

    /// <summary>
    /// 是否领取过了设置奖励
    /// </summary>
    public bool IsGetSettingAward;



    /// <summary>
    /// 小广告
    /// </summary>
    public int PassLevelNum;




    /// <summary>
    /// 当天穿山甲广告收益总值计算
    /// </summary>
    public int CsjAdNum;



    /// <summary>
    /// 优量汇每日广告展示数
    /// </summary>
    public int YlbAdNum;

    /// <summary>
    /// 优量汇 信息流广告总的数据计算
    /// </summary>
    public int YlhAdNum;

    /// <summary>
    /// 是否完成了新手引导
    /// </summary>
    public bool IsFinishGuide;





    /// <summary>
    /// 是否大于48小时
    /// </summary>
    public bool IsTwoDay;






    /// <summary>
    /// 当前提现次数
    /// </summary>
    public int WithdrawTicket;


    /// <summary>
    /// 总获得提现券的次数
    /// </summary>
    public int DayGetWithdrawTicket;


    /// <summary>
    /// 提现次数
    /// </summary>
    public int DayWithdrawNum;





    /// <summary>
    /// 当前关卡
    /// </summary>
    public int LevelGrade = 1;

    /// <summary>
    /// 总看广告的次数
    /// </summary>
    public int AllLookAdSumNum;

    /// <summary>
    /// 每天的看广告的次数
    /// </summary>
    public int DayLookAdSumNum;
    /// <summary>
    /// 每天的看红包广告的次数
    /// </summary>
    public int DayLookHbAdSumNum;

    /// <summary>
    /// Count of multiplied-reward ads today; GetAwardMultiplicity compares it with the running tier
    /// totals.
    /// </summary>
    public int DayLookMultiplicityAdSumNum;


    public int WithdrawNum;

    public int AccomplishDownLoadTaskNum;
    public AwardMultiplicityNum awardMultiplicityNumData = new AwardMultiplicityNum();

    public string Token = "";

    public string TempToken = "";

    public string AdToken = "";

    /// <summary>
    /// Starts true for a new save; the daily reset sets it to false.
    /// </summary>
    public bool IsPay=true;

    public string WxName = "找茬我最强";
    public string WxIconUrl = "";
    public float totalMoney ;

    public int csjCbk;

    public int CsjAdSumNum;

    public int ykyRewardNum;

    public int ykyInsNum;

    /// <summary>
    /// 每天激励的次数
    /// </summary>
    public int intDayNum;
    /// <summary>
    /// 每天福利的次数
    /// </summary>
    public int feeDayNum;
    /// <summary>
    /// 每天banner次数
    /// </summary>
    public int bannerDayNum;

    /// <summary>
    /// 首次登陆游戏时间
    /// </summary>
    public string OneSionTime = "2021/7/12 16:30:09";

    /// <summary>
    /// No bounds check; a negative i lowers the level.
    /// </summary>
    public void AddLevelGrade(int i = 1)
    {
        LevelGrade += i;
    }

    public bool IsOldUser
    {
        get
        {
            // True once any ad has been counted, and it stays true since nothing shown lowers the
            // total.
            return AllLookAdSumNum > 0;
        }
    }


}
/// <summary>
/// Serializable so it is saved inside the player model; the daily reset replaces it with these
/// defaults.
/// </summary>
[System.Serializable]
public class AwardMultiplicityNum
{
    public int Ten = 1;
    public int Eight = 3;
    public int Six = 5;
    public int Five = 20;
    public int Sum = 100;//可提现的总次数


}
