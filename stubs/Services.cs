// Stand-ins for the analytics SDK (StatisticsManager), the ad SDKs (ATSDKManager, AdManager) and the
// game's server (HttpTool): each logs what it was asked; the server keeps a token for a new user.
using System;
using UnityEngine;

public class StatisticsManager : MonoBehaviour
{
    public void Init(float time) { Debug.Log("Analytics started: " + time); }
}

public class ATSDKManager : MonoBehaviour
{
    public bool TopOnOptimize_SW;
    public void Init() { Debug.Log("Ad SDK started"); }
}

public class AdManager : MonoBehaviour
{
    public void InitializeAllAd() { Debug.Log("Ads initialized"); }
}

public class HttpTool : MonoBehaviour
{
    public Action<int> RefreshAdNumView;

    public void Register(Action done)
    {
        GamePlayerDataModel model = UnityDoDesSingle<GameDataManager>.Get.GameDataModel;
        model.Token = Guid.NewGuid().ToString("N");
        JsonTool.Save(model);
        Debug.Log("Registered, token kept: " + model.Token);
        done();
    }

    public void Sion(Action done)
    {
        Debug.Log("Signed in with token: " + UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token);
        done?.Invoke();
    }

    public void RefreshWebDownLoadTaskData() { Debug.Log("No download tasks"); }
}
