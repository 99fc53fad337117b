/*
 * Holds online-time counters as statics and a component whose model loads from PlayerPrefs through
 * JsonTool on first read.
 */
using UnityEngine;

public class OnLineNumModel
{
}

public class OnLineAward : MonoBehaviour
{
    private OnLineNumModel onLineNumModel;
    public OnLineNumModel OnLineNumModel
    {
        get
        {
            // Because null triggers the load, assigning null makes the next read fetch the saved
            // copy again.
            if (onLineNumModel == null)
                onLineNumModel = JsonTool.Read<OnLineNumModel>();
            return onLineNumModel;
        }
        set
        {
            onLineNumModel = value;
        }
    }
}

public class WEBTimeManagerScript
{
    /// <summary>
    /// 当前在线次数
    /// </summary>
    public static int CurrentOnLineTime;

    /// <summary>
    /// 最后上传间隔
    /// </summary>
    public static int LastUpLineTimerOnLine;
}

public class OnLineTimeManagerScript
{
    public static int OnLineGetAwardCount;
}
