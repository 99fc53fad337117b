/*
 * Makes one T per closed type on first use, on a GameObject named after T that DontDestroyOnLoad
 * keeps across scene loads.
 */
using UnityEngine;

/// <summary>
/// 单例 切换场景不销毁
/// </summary>
public class UnityDoDesSingle<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T instance;

    public static T Get
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                instance = obj.AddComponent<T>();
                DontDestroyOnLoad(obj);
            }
            return instance;
        }
    }
}
