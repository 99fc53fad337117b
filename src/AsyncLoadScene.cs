/*
 * Runs start-up on the loading screen. When X1Config.ISX1Banned is set, it first asks the Android
 * side whether the user is a risk user; if so, the yichang object is shown and start-up stops
 * there, and otherwise Init runs. Init sets up the statistics and ad SDK managers and starts
 * loading the "main" scene in the background. It then logs in with a saved token, or registers a
 * new user and initialises ads in the register callback. The main scene is switched in only when
 * the progress slider's four-second tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using static Tool;

public class AsyncLoadScene : MonoBehaviour
{
    private AsyncOperation async;
    public Slider progressValue;

    public GameObject yichang;

    private void Start()
    {
        if(X1Config.ISX1Banned)
        {
            GetActivity().Call("IsRiskUser", new riskCallback(yichang,Init));
        }
        else
        {
            Init();
        }
        
    }

    private void Init()
    {
        Debug.Log("游戏名字" + Application.productName);
        UnityDoDesSingle<StatisticsManager>.Get.Init(0.1f);
        // Logging stays enabled only for the build whose channel name marks it as having no
        // channel, so channel builds run without logs.
        Debug.unityLogger.logEnabled = GetChannelName()=="无渠道";
        UnityDoDesSingle<ATSDKManager>.Get.Init();
        LoadScene();
        Debug.Log("Token存在:" + !string.IsNullOrEmpty(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token));
        if (X1Config.IsLoadAd)
        {
            UnityDoDesSingle<AdManager>.Get.InitializeAllAd();
        }
        // When a token is saved, ads are initialised here even if IsLoadAd already did so above.
        // Without a token, ads wait until the Register callback runs.
        if (!string.IsNullOrEmpty(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token))
        {
            Debug.Log("Token");
            UnityDoDesSingle<AdManager>.Get.InitializeAllAd();
            if (UnityDoDesSingle<ATSDKManager>.Get.TopOnOptimize_SW)
            {
                GetActivity().Call("SNCCSetUserId", UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token);
            }
            UnityDoDesSingle<HttpTool>.Get.RefreshWebDownLoadTaskData();
            UnityDoDesSingle<HttpTool>.Get.Sion(null);
        }
        else
        {
           
            UnityDoDesSingle<HttpTool>.Get.Register(() => {
                UnityDoDesSingle<AdManager>.Get.InitializeAllAd();
                });
        }
        GameManager.IsHaveJudgeInstall = new AndroidJavaClass("com.huitoos.install.Tool").CallStatic<bool>("lacksPermission", GetActivity());
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    /// <returns></returns>
    [GameStartInit(0)]
    public void LoadScene()
    {
        Debug.Log("加载场景");
        async = SceneManager.LoadSceneAsync("main");
        // Holding activation back keeps the scene from switching in before the slider tween
        // reaches 1 four seconds later.
        async.allowSceneActivation = false;
        progressValue.DOValue(1, 4).OnComplete(() =>
        {
            async.allowSceneActivation = true;
        });
    }

    private class riskCallback : AndroidJavaProxy
    {
        GameObject yichang;
        System.Action action;
        public riskCallback(GameObject yichang,System.Action action) : base("com.sntech.ads.callback.RiskUserCallback")
        {
            this.yichang = yichang;
            this.action = action;
        }
        /// <summary>
        /// Called from Java through the proxy. A false result runs the stored action, which is
        /// Init, so start-up continues only for users who are not flagged.
        /// </summary>
        void callback(bool isRisk)
        {
            Debug.Log("是否是作弊的" + isRisk.ToString());
            if (isRisk)
            {
                yichang.SetActive(true);
            }
            else
            {
                action?.Invoke();
            }
        }

    }


}
