/*
 * Keeps an object as JSON in PlayerPrefs under its type's short name; a missing or empty entry
 * reads back as a new T.
 */
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 数据持久化  按类型名存在PlayerPrefs
/// </summary>
public static class JsonTool
{
    public static T Read<T>() where T : new()
    {
        string json = PlayerPrefs.GetString(typeof(T).Name);
        return string.IsNullOrEmpty(json) ? new T() : JsonConvert.DeserializeObject<T>(json);
    }

    public static void Save<T>(T data)
    {
        PlayerPrefs.SetString(typeof(T).Name, JsonConvert.SerializeObject(data));
    }
}
