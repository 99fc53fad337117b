/*
 * Gathers shared game helpers: a GameManager made on first use, a daily check keyed on the local
 * date, a coroutine that repeats an action, and a download-task refresh handed to HttpTool.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager ins;

    public static GameManager Ins
    {
        get
        {
            // Unlike UnityDoDesSingle, this object is not passed to DontDestroyOnLoad.
            if (ins == null)
            {
                GameObject obj = new GameObject();
                obj.name = nameof(GameManager);
                ins = obj.AddComponent<GameManager>();
            }
            return ins;
        }
    }

    /// <summary>
    /// 每天可看广告的次数
    /// </summary>
    public static int EveryDayMaxAdNum = 100;

    public static bool IsHaveJudgeInstall;

    /// <summary>
    /// 是否同一天  新的一天先初始化每日数据
    /// </summary>
    public bool IsSameData
    {
        get
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // LastDay is stored before the reset runs, so later reads on the same local date skip
            // EveryDataInitialization.
            if (PlayerPrefs.GetString("LastDay") != today)
            {
                PlayerPrefs.SetString("LastDay", today);
                UnityDoDesSingle<GameDataManager>.Get.EveryDataInitialization();
            }
            return UnityDoDesSingle<GameDataManager>.Get.IsSameData;
        }
    }

    public static IEnumerator LoopFun(float seconds, Action action)
    {
        while (true)
        {
            // Waits before each call, so the first action comes one interval after start; only
            // stopping the coroutine ends the loop.
            yield return new WaitForSeconds(seconds);
            action?.Invoke();
        }
    }

    /// <summary>
    /// 刷新下载任务
    /// </summary>
    public void AppTask(bool isShow)
    {
        UnityDoDesSingle<HttpTool>.Get.RefreshWebDownLoadTaskData();
    }
}
