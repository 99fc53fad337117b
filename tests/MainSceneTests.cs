using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests
{
    GameDataManager game = Fresh.Game();

    [Fact]
    public void OrderConfigIsReadFromTheServersData()
    {
        // The order table arrives as a JSON string inside the JSON, so it is escaped twice: once
        // for C# and once for the outer object.
        InitConfigTool.Init(typeof(InitConfigAttribute), JsonMapper.ToObject("{\"MaxOrderLevel\":9,\"NoFakeHbWithdrawIndex\":30,\"OrderConfig\":\"{\\\"1\\\":{\\\"2\\\":5}}\"}"));
        Assert.Equal(9, OrderDataConfig.MaxOrderLevel);
        Assert.Equal(30, OrderDataConfig.NoFakeHbWithdrawIndex);
        Assert.Equal(5, OrderDataConfig.OrderConfig[1][2]);
    }

    [Fact]
    public void MissingOrderConfigKeysFallBackToTheDefaults()
    {
        // Values unlike the defaults go in first, so the asserts prove that an empty object writes
        // the defaults rather than leaving old ones.
        OrderDataConfig.MaxOrderLevel = OrderDataConfig.NoFakeHbWithdrawIndex = 1;
        OrderDataConfig.OrderConfig = null;
        InitConfigTool.Init(typeof(InitConfigAttribute), JsonMapper.ToObject("{}"));
        Assert.Equal(7, OrderDataConfig.MaxOrderLevel);
        Assert.Equal(50, OrderDataConfig.NoFakeHbWithdrawIndex);
        Assert.Equal(9, OrderDataConfig.OrderConfig.Count);
        Assert.Equal(2888, OrderDataConfig.OrderConfig[9][2]);
    }

    [Fact]
    public void OrderItemShowsHaveAndNeedOfTheCurrentOrder()
    {
        OrderDataConfig.OrderConfig = new Dictionary<int, Dictionary<int, int>>
        {
            { 1, new Dictionary<int, int> { { 2, 2 } } },
            { 2, new Dictionary<int, int> { { 2, 14 } } },
            { 3, new Dictionary<int, int> { { 2, 45 } } },
        };
        GameObject obj = new GameObject();
        OrderItem item = obj.AddComponent<OrderItem>();
        item.num_text = obj.AddComponent<Text>();
        item.icon = obj.AddComponent<Image>();
        item.slider = obj.AddComponent<Slider>();
        // WithdrawNum 1 makes the current order key 2, whose need for item 2 is 14, so holding 5
        // shows 5/14.
        game.GameDataModel.WithdrawNum = 1;
        item.Init(2, 5);
        Assert.Equal("jin", item.icon.sprite.name);
        Assert.Equal("5/14", item.num_text.text);
        Assert.Equal(14, item.slider.maxValue);
        Assert.Equal(5, item.slider.value);

        // Key 9 is missing, so the largest key, 3, is used and its 45 becomes the need.
        game.GameDataModel.WithdrawNum = 8; // past the last order
        item.Refresh(6);
        Assert.Equal("6/45", item.num_text.text);
    }

    [Fact]
    public void GoldAndHbGrowFireTheirActionsAndAreKept()
    {
        float gold = 0;
        int hb = 0;
        game.GlodUpdateAction = value => gold = value;
        game.HbMoneyUpdateAction = value => hb = value;
        game.AddGlod(2.5f);
        // The action gets the running total, not the increment: 30 then 12 report 42.
        game.AddHb(30);
        game.AddHb(12);
        Assert.Equal(2.5f, gold);
        Assert.Equal(42, hb);
        GamePlayerDataModel kept = JsonTool.Read<GamePlayerDataModel>();
        Assert.Equal(2.5f, kept.gold);
        Assert.Equal(42, kept.HBMoney);

        gold = hb = 0;
        // Init alone fires both actions again with the kept totals.
        game.Init();
        Assert.Equal(2.5f, gold);
        Assert.Equal(42, hb);
    }

    [Fact]
    public void NothingIsGivenWhileIsOpenAdIsSet()
    {
        X1Config.ISOPENAD = true;
        game.AddGlod(5);
        game.AddHb(5);
        Assert.Equal(0, game.Gold);
        Assert.Equal(0, game.HbMoney);
    }

    [Fact]
    public void AdMultipleStepsDownAsAdsAreWatched()
    {
        // ads watched at a multiple -> (multiple, ads left at it), from the sums of AwardMultiplicityConfig
        Dictionary<int, (int, int)> expected = new Dictionary<int, (int, int)>
        {
            { 0, (10, 1) }, { 1, (8, 3) }, { 3, (8, 1) }, { 4, (6, 10) }, { 14, (5, 20) }, { 34, (3, 30) }, { 63, (3, 1) },
            { 64, (3, GameManager.EveryDayMaxAdNum - 64) },
        };
        // Tiers hold 1 ad at 10, 3 at 8, 10 at 6, 20 at 5 and 30 at 3; after ad 64 the multiple
        // stays 3 up to the daily limit, so 36 are left there.
        for (int ads = 0; ads <= 64; ads++)
        {
            int multiple = game.GetAwardMultiplicity(out int left);
            if (expected.ContainsKey(ads))
                Assert.Equal(expected[ads], (multiple, left));
            game.Subtract(true);
        }
        // Subtract(false) leaves the multiplicity count at 65, the true calls alone, yet all 66
        // calls come off the day's 100, leaving 34.
        game.Subtract(false);
        Assert.Equal(65, game.GameDataModel.DayLookMultiplicityAdSumNum);
        Assert.Equal(0, game.GetAwardMultiplicity(out int today, true));
        Assert.Equal(GameManager.EveryDayMaxAdNum - 66, today);
    }

    [Fact]
    public void ANewDayResetsTheDayCountsOnce()
    {
        // Yesterday in LastDay sets up a day change for the reads below.
        PlayerPrefs.SetString("LastDay", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        game.Subtract(true);
        game.GameDataModel.PassLevelNum = 3;
        game.GameDataModel.awardMultiplicityNumData.Sum = 1;
        game.GameTaskModel.everydayTask.Add(new Task());
        WEBTimeManagerScript.CurrentOnLineTime = 7;

        // Sum back at 100 after being set to 1 shows that this first read ran the day's reset that
        // cleared the counts below.
        Assert.Equal(100, game.AwardMultiplicityNum.Sum);
        Assert.True(game.IsSameData);
        Assert.Equal(0, game.GameDataModel.DayLookAdSumNum);
        Assert.Equal(0, game.GameDataModel.DayLookMultiplicityAdSumNum);
        Assert.Equal(0, game.GameDataModel.PassLevelNum);
        Assert.Empty(game.GameTaskModel.everydayTask);
        Assert.Equal(0, WEBTimeManagerScript.CurrentOnLineTime);
        Assert.Equal("20", PlayerPrefs.GetString("LuckyDrow"));

        // A count made after the reset survives the next read, so the reset ran only once.
        game.Subtract(true);
        _ = game.AwardMultiplicityNum;
        Assert.Equal(1, game.GameDataModel.DayLookAdSumNum);
    }

    [Fact]
    public void PlayingALevelCountsForPlayTasks()
    {
        Task task = game.GetPrincipalTaskModel(1);
        Assert.Equal("play", task.condition[0].conditionSign);
        Assert.Equal(Config.PrincipalTaskDic[1].play_target_num, task.condition[0].targetAmount);
        Assert.Equal(Config.PrincipalTaskDic[1].awardGold, task.awardGold);

        // One level passed adds 1 to the play condition of main-line task 1 and daily task 1,
        // while daily task 3, an ad-count task, stays at 0.
        game.AddLevelGrade(2);
        Assert.Equal(3, game.GameDataModel.LevelGrade);
        Assert.Equal(1, game.GetPrincipalTaskModel(1).condition[0].currentAmount);
        Assert.Equal(1, game.GetEverydayTaskModel(1).condition[0].currentAmount);
        Assert.Equal(0, game.GetEverydayTaskModel(3).condition[0].currentAmount);
        Assert.Equal(1, JsonTool.Read<GameTaskModel>().everydayTask[0].condition[0].currentAmount);

        // An id outside the tables gives null, while GetEverydayTask returns the table's own row.
        Assert.Null(game.GetPrincipalTaskModel(99));
        Assert.Null(game.GetEverydayTaskModel(99));
        Assert.Null(game.GetTask(99));
        Assert.Same(Config.EverydayTaskDic[2], game.GetEverydayTask(2));
    }

    [Fact]
    public void InitViewBringsEveryTaskInAndRefreshesTheOnlineView()
    {
        bool refreshed = false;
        game.OnlineRefView = () => refreshed = true;
        game.InitView();
        Assert.True(refreshed);
        GameTaskModel kept = JsonTool.Read<GameTaskModel>();
        Assert.Equal(Config.PrincipalTaskDic.Count, kept.principalTask.Count);
        // Index 2 holding row 3's reward shows the daily tasks are listed in table order.
        Assert.Equal(Config.EverydayTaskDic[3].hbMoney, kept.everydayTask[2].hbMoney);
    }

    [Fact]
    public void AdCountViewIsToldTheNumber()
    {
        int shown = -1;
        UnityDoDesSingle<HttpTool>.Get.RefreshAdNumView = num => shown = num;
        game.SetWithdrawTicket(7);
        Assert.Equal(7, shown);
    }

    [Fact]
    public void KeptDataIsReadBackByANewStart()
    {
        game.AddHb(25);
        // Nulling the model makes the next read load it again, and 25 coming back shows AddHb had
        // saved it; WxIcon needs a wxIcon file under the Resources folder beside the test program.
        game.GameDataModel = null;
        Assert.Equal(25, game.HbMoney);
        Assert.Equal("wxIcon", game.WxIcon.name);
    }

    [Fact]
    public void WebDataLoopRunsEverySecond()
    {
        int runs = 0;
        game.HuoQuWebData();
        new GameObject().AddComponent<GameManager>().StartCoroutine(GameManager.LoopFun(1, () => runs++));
        // LoopFun waits first, so runs fall 1, 2 and 3 s after start and 3.5 s ends before the
        // fourth; steps of 1/64 add up exactly in floats, so whole-second wake times are met on
        // time.
        Engine.Run(3.5f);
        Assert.Equal(3, runs);
    }
}
