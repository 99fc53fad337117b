/*
 * Reaches the current Android activity through Unity's Java bridge and asks it for the build's
 * channel name.
 */
using UnityEngine;

public static class Tool
{
    public static AndroidJavaObject GetActivity()
    {
        return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 渠道名
    /// </summary>
    public static string GetChannelName()
    {
        return GetActivity().Call<string>("getChannelName");
    }
}
