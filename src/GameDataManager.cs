/*
 * Holds the player's saved data and the daily limits that apply to it. Each model is read from
 * JsonTool the first time it is accessed, then cached, and written back with JsonTool.Save after
 * changes. The Gold and HbMoney setters also raise update actions so that views can refresh. The
 * class also chooses the reward multiplier for the next ad from a countdown table and resets daily
 * counters across several managers and PlayerPrefs when a new day begins. It builds task objects
 * by combining saved progress with reward values taken from Config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager : UnityDoDesSingle<GameDataManager>
{
    /// <summary>
    /// Ins creates a new GameObject with this component the first time it is read while ins is
    /// null; nothing in this class assigns ins any other way.
    /// </summary>
    private static GameDataManager ins;

    public static GameDataManager Ins
    {
        get
        {
            if (ins == null)
            {
                GameObject obj = new GameObject();
                obj.name = nameof(GameDataManager);
                ins = obj.AddComponent<GameDataManager>();
            }
            return ins;
        }
    }

    // 下载APK地址
    public string DownLoadApkUrl = "http://192.168.1.195/6666.apk";

    /// <summary>
    /// 下载版本号
    /// </summary>
    public string DownLoadVersion = "";

    /// <summary>
    /// 每天可领取的每日红包次数
    /// </summary>
    public int MaxCommonHbMoney = 500;


    /// <summary>
    /// 每天最大可看广告红包值
    /// </summary>
    public int MaxAdHbMoney = 15000;


    /// <summary>
    /// 每日可看广告的次数
    /// </summary>
    public int MaxPassLevelNum = 60;


    public int ykyRewardMaxNum = 15;

    public int ykyInsMaxNum = 20;

    public Action<int> HbMoneyUpdateAction;

    public Action<float> GlodUpdateAction;


    /// <summary>
    /// This always returns true, so the IsOpenHB check in AddHb never returns early.
    /// </summary>
    public bool IsOpenHB
    {
        get
        {
            return true;
        }
    }

    public float Gold
    {
        get
        {
            return GameDataModel.gold;
        }

        // Each assignment fires GlodUpdateAction with the new value and then saves the whole
        // GameDataModel, so a single Gold += also writes the file.
        set
        {
            GameDataModel.gold = value;
            GlodUpdateAction?.Invoke(GameDataModel.gold);
            JsonTool.Save(GameDataModel);
        }
    }

    public int HbMoney
    {
        get
        {
            return GameDataModel.HBMoney;
        }
        set
        {

            GameDataModel.HBMoney = value;
            HbMoneyUpdateAction?.Invoke(GameDataModel.HBMoney);
            JsonTool.Save(GameDataModel);
        }
    }

    public int BubbleEveryDayMaxNum = 50;


    private GoWorkModel goworkmodel;
    /// <summary>
    /// Assigning GoWorkModel saves it straight away. The GameDataModel and GameTaskModel setters
    /// only replace the cached object.
    /// </summary>
    public GoWorkModel GoWorkModel
    {
        get
        {
            if (goworkmodel == null)
                goworkmodel = JsonTool.Read<GoWorkModel>();
            return goworkmodel;
        }
        set
        {
            goworkmodel = value;
            JsonTool.Save(goworkmodel);
        }
    }



    private GamePlayerDataModel gameDataModel;
    /// <summary>
    /// The first read loads the model from JsonTool, and later reads return the same cached object.
    /// Edits made through it reach storage only when Save is called.
    /// </summary>
    public GamePlayerDataModel GameDataModel
    {
        get
        {
            if (gameDataModel == null)
                gameDataModel = JsonTool.Read<GamePlayerDataModel>();
            return gameDataModel;
        }
        set
        {
            gameDataModel = value;
        }
    }


    private GameTaskModel gameTaskModel;
    public GameTaskModel GameTaskModel
    {
        get
        {
            if (gameTaskModel == null)
                gameTaskModel = JsonTool.Read<GameTaskModel>();
            return gameTaskModel;
        }
        set
        {
            gameTaskModel = value;
        }
    }


    private Texture wxIcon;
    public Texture WxIcon
    {
        get
        {
            if (wxIcon == null)
                wxIcon = Resources.Load<Texture>("wxIcon");
            return wxIcon;
        }
        set
        {
            wxIcon = value;
        }
    }


    /// <summary>
    /// 看了多少广告
    /// </summary>
    public void SetWithdrawTicket(int num,int getnum=0)
    {
        UnityDoDesSingle<HttpTool>.Get.RefreshAdNumView?.Invoke(num);
    }

    public AwardMultiplicityNum AwardMultiplicityNum
    {
        get {
            _ = GameManager.Ins.IsSameData;
            return GameDataModel.awardMultiplicityNumData;
        }
    }

    /// <summary>
    /// Each key is a multiplier and each value is how many multiplied ads that multiplier covers;
    /// GetAwardMultiplicity walks the pairs in enumeration order. Entries with 0 never match
    /// because the running sum does not grow, and an entry of -1 makes its key apply with a count
    /// of -1.
    /// </summary>
    public Dictionary<int, int> AwardMultiplicityConfig = new Dictionary<int, int>
    {
        { 10,1},
        { 9,0},
        { 8,3},
        { 7,0},
        { 6,10},
        { 5,20},
        { 4,0},
        { 3,30},
        { 2,0}
    };


    /// <summary>
    ///获取下一次广告能领取的倍数
    /// </summary>
    /// <returns></returns>
    public int GetAwardMultiplicity(out int cishu,bool isnum=false)
    {
        Debug.Log("总可看广告次数" + (GameManager.EveryDayMaxAdNum - GameDataModel.DayLookAdSumNum));
        // When isnum is true, only the number of ads left today is reported through cishu, and the
        // multiplier returned is 0.
        if(isnum)
        {
            cishu =  GameManager.EveryDayMaxAdNum - GameDataModel.DayLookAdSumNum;
            return 0;
        }
        else
        {
            // The counts are summed until the sum exceeds DayLookMultiplicityAdSumNum. For
            // example, after 5 multiplied ads the sums run 1, 1, 4, 4 and then 14, so 6 is
            // returned with cishu 9. Once 64 or more have been watched, the result falls back to 3
            // and cishu is the number of ads left today.
            cishu = 0;
            int sum = 0;
            foreach (var key in AwardMultiplicityConfig.Keys)
            {
                if (AwardMultiplicityConfig[key] == -1)
                {
                    cishu = -1;
                    return key;
                }
                sum += AwardMultiplicityConfig[key];
                if (sum > GameDataModel.DayLookMultiplicityAdSumNum)
                {
                    cishu =  sum - GameDataModel.DayLookMultiplicityAdSumNum;
                    return key;
                }
            }
          
            cishu = GameManager.EveryDayMaxAdNum - GameDataModel.DayLookAdSumNum;
            return 3;
        }
    }

    /// <summary>
    /// 看了多少广告
    /// </summary>
    public void Subtract(bool isMultiplicity)
    {
        // Multiplied ads also count toward DayLookAdSumNum, so both counters grow by one for such
        // an ad.
        if (isMultiplicity)
        {
            GameDataModel.DayLookMultiplicityAdSumNum += 1;
            Debug.Log("加一次已经多倍领取次数");
        }
        GameDataModel.DayLookAdSumNum += 1;
        JsonTool.Save(GameDataModel);
    }

    public void AddHb(int glod = 0, bool iswushi = true)
    {
        // When X1Config.ISOPENAD is set, AddHb and AddGlod leave the balances unchanged.
        if(X1Config.ISOPENAD)
        {
            return;
        }
        if (!IsOpenHB)
        {
            return;
        }



        // The HbMoney setter fires HbMoneyUpdateAction and saves, and then the model is saved once
        // more.
        HbMoney += glod;
        JsonTool.Save(GameDataModel);
    }

    public void AddGlod(float glod = 0)
    {
        if (X1Config.ISOPENAD)
        {
            return;
        }
        Gold += glod;
        JsonTool.Save(GameDataModel);
    }

    public void AddLevelGrade(int i = 1)
    {
        // The "play" task progress is advanced by one before the level counter is increased and
        // saved.
        UnityDoDesSingle<TaskManager>.Get.RefreshTask(new TaskArgs() { sign = "play", amount = 1 });
        GameDataModel.AddLevelGrade(i);
        JsonTool.Save(GameDataModel);
    }


    /// <summary>
    /// 相机大小
    /// </summary>
    private float cameraOrthSize = float.MaxValue;
    private float CameraOrthSize
    {
        get
        {
            // float.MaxValue means the size has not been computed yet, and once computed it is
            // cached. Example: on a 1080x1920 screen the rate is 0.5625, the height is 36, the top
            // is 18 and the size is 18. Taller screens give a smaller size.
            if (cameraOrthSize == float.MaxValue)
            {
                float screenSizeRate = Screen.width * 1f / Screen.height;
                float screenWidth = 20.25f;
                float screenHeight = screenWidth / screenSizeRate;
                float screenTopPos = screenHeight / 2;
                cameraOrthSize = 18 - (screenTopPos - 18);
            }
            return cameraOrthSize;
        }
    }


    private Dictionary<int, TaskTest> PrincipalTaskDic { get => Config.PrincipalTaskDic; }//校验任务数据


    private Dictionary<int, TaskTest> EverydayTaskDic { get => Config.EverydayTaskDic; }

    /// <summary>
    /// 刷新金币和红包显示
    /// </summary>
    public void Init()
    {
        // Pushes the current balances to listeners, so views that subscribed earlier show the
        // saved values.
        GlodUpdateAction?.Invoke(Gold);
        HbMoneyUpdateAction?.Invoke(HbMoney);
    }

    /// <summary>
    /// 第二天初始化
    /// </summary>
    public bool EveryDataInitialization()
    {
        // Clears the daily state in this manager, OnLineAward, GoWorkModel, several PlayerPrefs
        // keys, the online-time scripts, GatherPrice and GatherCore. It then passes
        // DailyResetAttribute to InitConfigTool.Init and sets IsSameData, so the method always
        // returns true.
        Debug.Log("不是一天");
        /// 每日任务 
        this.GameTaskModel.everydayTask = new List<Task>();
        /// 每天十次任务计数
        this.GameTaskModel.TenEveryTask = new Task();
        /// 每天多倍领取配置
        GameDataModel.awardMultiplicityNumData = new AwardMultiplicityNum();
        /// 获取数据持久化
        JsonTool.Save(GameDataModel);
        /// 在线时长
        UnityDoDesSingle<OnLineAward>.Get.OnLineNumModel = new OnLineNumModel();

        JsonTool.Save(UnityDoDesSingle<OnLineAward>.Get.OnLineNumModel);
        PlayerPrefs.DeleteKey("LuckyDrow");
        PlayerPrefs.SetInt("LuckyDrow", 20);
        //打工挣钱
        this.GoWorkModel = new GoWorkModel();
        JsonTool.Save(this.GoWorkModel);
        //每日初始化
        this.gameDataModel.DayCommonBuyHBMoney = 0;
        this.gameDataModel.DayAdBuyHBMoney = 0;
        this.gameDataModel.PassLevelNum = 0;
        this.gameDataModel.DayWithdrawNum = 0;
        this.GameDataModel.AccomplishDownLoadTaskNum = 0;
        this.GameDataModel.IsPay = false;
        JsonTool.Save(GameDataModel);
        PlayerPrefs.DeleteKey("提示次数");
        //在线次数
        WEBTimeManagerScript.CurrentOnLineTime = 0; //当前在线次数
        WEBTimeManagerScript.LastUpLineTimerOnLine = 0;// 最后上传间隔
        OnLineTimeManagerScript.OnLineGetAwardCount = 0;

        PlayerPrefs.DeleteKey("CurrDayMaxAwardNum");
        PlayerPrefs.DeleteKey("DayGetNum");
        PlayerPrefs.DeleteKey("DayCustomsClearance");
        //每天广告领取
        GameDataModel.DayLookAdSumNum = 0;
        GameDataModel.DayLookMultiplicityAdSumNum = 0;


        GameDataModel.ykyRewardNum = 0;

        GameDataModel.ykyInsNum = 0;

        //每天的广告类型
        GameDataModel.feeDayNum = 0;
        GameDataModel.intDayNum = 0;
        GameDataModel.bannerDayNum = 0;

        ///金蛋索引
        GatherPrice.GoldenIndex = 0;
        GatherPrice.GreenIndex = 0;
        GatherCore.DailyReset();
        JsonTool.Save(GameDataModel);
        InitConfigTool.Init(typeof(DailyResetAttribute));
        IsSameData = true;
        return IsSameData;
    }

    public bool IsSameData = false;
    /// <summary>
    /// 刷新在线界面
    /// </summary>
    public Action OnlineRefView;

    public bool isone = false;

    private bool isDayone;

    /// <summary>
    /// Refreshes tasks through GameManager.AppTask(false) and TaskManager, then lets the online
    /// view redraw through OnlineRefView.
    /// </summary>
    public void InitView()
    {

        Debug.Log("刷新任务");

        GameManager.Ins.AppTask(false);
        UnityDoDesSingle<TaskManager>.Get.RefreshAllTask();
        OnlineRefView?.Invoke();
    }





    /// <summary>
    /// Returns null for an id that is not in the principal config. A saved task with the same id
    /// has its awardGold and hbMoney overwritten from config before it is returned, so rewards
    /// follow the config. Otherwise a new Task is built from the config, and it is not added to the
    /// saved list.
    /// </summary>
    public Task GetPrincipalTaskModel(int id)
    {
        if (PrincipalTaskDic.ContainsKey(id))
        {
            TaskTest principalTask = PrincipalTaskDic[id];

            for (int i = 0; i < this.GameTaskModel.principalTask.Count; i++)
            {
                if (this.GameTaskModel.principalTask[i].id == id)
                {
                    this.GameTaskModel.principalTask[i].awardGold = principalTask.awardGold;
                    this.GameTaskModel.principalTask[i].hbMoney = principalTask.hbMoney;
                    return this.GameTaskModel.principalTask[i];
                }
            }
            List<TaskCondition> taskConditions = ReturnCondition(principalTask);
            return new Task { id = id, describe = principalTask.describe, condition = taskConditions, awardGold = principalTask.awardGold, hbMoney = principalTask.hbMoney };
        }
        else
        {
            return null;
        }

    }

    /// <summary>
    /// Same lookup as GetPrincipalTaskModel, but against the daily config and the saved daily
    /// tasks, which EveryDataInitialization empties at the start of each day.
    /// </summary>
    public Task GetEverydayTaskModel(int id)
    {
        if (EverydayTaskDic.ContainsKey(id))
        {
            TaskTest taskTest = EverydayTaskDic[id];

            for (int i = 0; i < this.GameTaskModel.everydayTask.Count; i++)
            {
                if (this.GameTaskModel.everydayTask[i].id == id)
                {
                    this.GameTaskModel.everydayTask[i].awardGold = taskTest.awardGold;
                    this.GameTaskModel.everydayTask[i].hbMoney = taskTest.hbMoney;
                    return this.GameTaskModel.everydayTask[i];
                }
            }
            List<TaskCondition> taskConditions = ReturnCondition(taskTest);
            return new Task { id = id, describe = taskTest.describe, condition = taskConditions, awardGold = taskTest.awardGold, hbMoney = taskTest.hbMoney };
        }
        else
        {
            return null;
        }

    }


    /// <summary>
    /// Targets are checked in the order play, turntable, adv, and only the first positive one
    /// becomes a condition. A config row with several targets yields one condition, and a row with
    /// none yields an empty list.
    /// </summary>
    List<TaskCondition> ReturnCondition(TaskTest taskTest)
    {
        List<TaskCondition> taskConditions = new List<TaskCondition>();

        if (taskTest.play_target_num > 0)
        {
            taskConditions.Add(new TaskCondition { conditionSign = "play", targetAmount = taskTest.play_target_num });
        }
        else if (taskTest.turntable_target_num > 0)
        {
            taskConditions.Add(new TaskCondition { conditionSign = "turntable", targetAmount = taskTest.turntable_target_num });
        }
        else if (taskTest.adv_target_num > 0)
        {
            taskConditions.Add(new TaskCondition { conditionSign = "adv", targetAmount = taskTest.adv_target_num });
        }
        return taskConditions;
    }

    /// <summary>
    /// Returns null when taskId is not in the principal config.
    /// </summary>
    public TaskTest GetTask(int taskId)
    {
        TaskTest task = null;
        PrincipalTaskDic.TryGetValue(taskId, out task);
        return task;
    }

    public TaskTest GetEverydayTask(int taskId)
    {
        TaskTest task = null;
        EverydayTaskDic.TryGetValue(taskId, out task);
        return task;
    }
    public void HuoQuWebData()
    {
        StartCoroutine(GameManager.LoopFun(1, () =>
        {

        }));
    }
}
