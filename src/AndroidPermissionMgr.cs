/*
 * Asks the Android user for a fixed list of permissions one at a time, then loads the "lOAD"
 * scene. A permission that is not yet granted is requested, and a coroutine checks it again after
 * a short delay; the walk then moves on whether or not it was granted. Permissions that are
 * already granted are skipped at once.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Android;
using static Tool;



public class AndroidPermissionMgr : MonoBehaviour
{
    /// <summary>
    /// This list is static and so shared by every instance, and each Init call appends the four
    /// entries again.
    /// </summary>
    public static List<string> permissionList = new List<string>();
    int index;
    void Start()
    {
        Init();
    }
    public void Init()
    {
        permissionList.Add("android.permission.READ_PHONE_STATE");         //手机识别码
        permissionList.Add("android.permission.READ_EXTERNAL_STORAGE");    //读取存储卡
        permissionList.Add("android.permission.WRITE_EXTERNAL_STORAGE");   //写入存储卡
        permissionList.Add("android.permission.ACCESS_FINE_LOCATION");   //定位




        StartCheckPermission(0.02f);
    }
    public void StartCheckPermission(float time)
    {
        if (permissionList.Count > 0)
        {
            Get(permissionList[index], time);
        }
    }
    /// <summary>
    /// When asked is true, the result of the earlier request is not checked, so each permission is
    /// requested at most once and the index always moves forward.
    /// </summary>
    void Get(string type, float time, bool asked = false)
    {
        if (!asked && !Permission.HasUserAuthorizedPermission(type))
        {
            Permission.RequestUserPermission(type);
            StartCoroutine(Check(type, time));
        }
        else//已经获取到权限，或已请求过一次
        {
            if (index < permissionList.Count - 1)
            {
                index++;
                Get(permissionList[index], time);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("lOAD");
            }

        }
    }

    IEnumerator Check(string type, float time)
    {
        yield return new WaitForSeconds(time);
        Get(type, time, true);
    }

}
