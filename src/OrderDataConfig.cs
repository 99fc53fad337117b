/*
 * Holds order and withdrawal settings as static tables with built-in defaults, which Init replaces
 * from a JSON config. Each order level maps item ids to the count required. OrderItem shows one
 * item's progress as "have/need" text and a slider, reading the need from OrderControl's current
 * order. Init parses each setting in its own try block, so a missing or malformed key falls back
 * to its default while the other keys still load.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderDataConfig
{

    /// <summary>
    /// Ten withdrawal options keyed by id, with amounts that rise from 30 to 10000.
    /// </summary>
    public static List<WithdrawWayConfig> fakeWithdrawWayConfigs =  new List<WithdrawWayConfig>()
    {
        new WithdrawWayConfig(){id=1,canWithdrawWayMoney=30},
        new WithdrawWayConfig(){id=2,canWithdrawWayMoney=30},
        new WithdrawWayConfig(){id=3,canWithdrawWayMoney=30},
        new WithdrawWayConfig(){id=4,canWithdrawWayMoney=40},
        new WithdrawWayConfig(){id=5,canWithdrawWayMoney=40},
        new WithdrawWayConfig(){id=6,canWithdrawWayMoney=50},
        new WithdrawWayConfig(){id=7,canWithdrawWayMoney=100},
        new WithdrawWayConfig(){id=8,canWithdrawWayMoney=1000},
        new WithdrawWayConfig(){id=9,canWithdrawWayMoney=5000},
        new WithdrawWayConfig(){id=10,canWithdrawWayMoney=10000},
    };

    /// <summary>
    /// Item ids are the inner keys of OrderConfig. IconPath names the sprite that OrderItem.Init
    /// loads from Resources.
    /// </summary>
    public static Dictionary<int, ItemModel> itemConfig = new Dictionary<int, ItemModel>()
    {
        { 1, new ItemModel() {Id=1,Name="白蛋",AwardNum=1,IconPath="bai" } },
        { 2, new ItemModel() {Id=2,Name="金蛋",AwardNum=2,IconPath="jin" } }
    };

    /// <summary>
    /// The outer key is the order level, and the inner map goes from item id to required count. In
    /// these defaults item 1 always needs 0, and item 2 rises from 2 at level 1 to 2888 at level 9.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> OrderConfig = new Dictionary<int, Dictionary<int, int>>()
    {
        {
            1,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,2 },
            }
        },
        {
            2,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,14 }
            }
        },
        {
            3,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,45 }
            }
        },
        {
            4,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,96 }
            }
        },
        {
            5,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,165 }
            }
        },
        {
            6,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,250 }
            }
        },
        {
            7,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,410 }
            }
        },
        {
            8,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,880 }
            }
        },
        {
            9,
            new Dictionary<int, int>()
            {
                { 1,0 },
                { 2,2888}
            }
        },
    };

    /// <summary>
    /// This default of 7 is also restored when the MaxOrderLevel key is missing or not an integer.
    /// </summary>
    public static int MaxOrderLevel = 7;

    public static bool IsDB()
    {
        return true;
    }



    public static int NoFakeHbWithdrawIndex = 50;

    /// <summary>
    /// Takes the whole config JSON and reads the keys MaxOrderLevel, NoFakeHbWithdrawIndex and
    /// OrderConfig from it, each independently of the others.
    /// </summary>
    [InitConfig]
    public static void Init(JsonData jsonData)
    {
        try
        {
            // A missing key throws from the JsonData indexer, and non-numeric text throws from
            // int.Parse; both cases land in the catch.
            MaxOrderLevel = int.Parse(jsonData["MaxOrderLevel"].ToString());
        }
        catch (Exception e)
        {
            MaxOrderLevel = 7;
            Debug.LogError("获取不能提现的订单错误" + e);
        }
        try
        {
            NoFakeHbWithdrawIndex = int.Parse(jsonData["NoFakeHbWithdrawIndex"].ToString());
        }
        catch (Exception e)
        {
            NoFakeHbWithdrawIndex = 50;
            Debug.LogError("获取低于多少的用户不显示假红包的基础档提现错误" + e);
        }
        try
        {
            // The OrderConfig value is turned back into JSON text with ToString and then
            // deserialised by Newtonsoft.Json, which converts object keys such as "1" into int
            // keys.
            OrderConfig = JsonConvert.DeserializeObject<Dictionary<int, Dictionary<int, int>>>(jsonData["OrderConfig"].ToString());
        }
        catch (Exception e)
        {
            Debug.LogError("获取订单配置失败----" + e);
            // This fallback table lists only item 2 at each level, unlike the field's starting
            // default, which also lists item 1 with a count of 0.
            OrderConfig = new Dictionary<int, Dictionary<int, int>>()
            {
                {
                    1,
                    new Dictionary<int, int>()
                    {
                        { 2,2 },
                    }
                },
                {
                    2,
                    new Dictionary<int, int>()
                    {
                        { 2,14 }
                    }
                },
                {
                    3,
                    new Dictionary<int, int>()
                    {
                        { 2,45 }
                    }
                },
                {
                    4,
                    new Dictionary<int, int>()
                    {
                        { 2,96 }
                    }
                },
                {
                    5,
                    new Dictionary<int, int>()
                    {
                        { 2,165 }
                    }
                },
                {
                    6,
                    new Dictionary<int, int>()
                    {
                        { 2,250 }
                    }
                },
                {
                    7,
                    new Dictionary<int, int>()
                    {
                        { 2,410 }
                    }
                },
                {
                    8,
                    new Dictionary<int, int>()
                    {
                        { 2,880 }
                    }
                },
                {
                    9,
                    new Dictionary<int, int>()
                    {
                        { 2,2888}
                    }
                },
            };
        }
    }
}


public class OrderItem : MonoBehaviour
{
    public Text num_text;
    public Text name_text;
    public Image icon;
    public Slider slider;

    private int bindItemId;
    /// <summary>
    /// Returns 0 before Init binds an item. After that it looks up the bound item id in the current
    /// order on every read.
    /// </summary>
    private int NeedNum
    {
        get
        {
            if (bindItemId == 0)
                return 0;
            return OrderControl.GetCurrOrder()[bindItemId];
        }
    }
    private void Start()
    {
    }

    /// <summary>
    /// binditemid must be a key of itemConfig (1 or 2) for the icon lookup. The icon is sized to
    /// its sprite before the first Refresh.
    /// </summary>
    public void Init(int binditemid, int havenum)
    {
        bindItemId = binditemid;
        icon.sprite = Resources.Load<Sprite>(OrderDataConfig.itemConfig[binditemid].IconPath);
        icon.SetNativeSize();
        Refresh(havenum);
    }

    /// <summary>
    /// Example: havenum 5 with a need of 14 shows "5/14" and sets the slider to 5 of 14. The need
    /// is read again on each call, so a change to the current order shows up here.
    /// </summary>
    public void Refresh(int havenum)
    {
        num_text.text = string.Format("{0}/{1}", havenum, NeedNum);
        slider.maxValue = NeedNum;
        slider.value = havenum;
    }
}
