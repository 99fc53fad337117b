/*
 * Tests the startup path: permission requests, the load screen's timed move to the main scene with
 * registration or sign-in, the risk-user stop, and an AES round trip. The tests touch static state
 * (PlayerPrefs, singletons, switches, Permission lists), so each one resets it through Fresh.Game.
 * They record every loaded scene name through sceneLoaded, call Engine.Run with a time, then check
 * the outcome.
 */
using System;
using System.Collections.Generic;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared PlayerPrefs, fresh models and every switch off.</summary>
public static class Fresh
{
    public static GameDataManager Game()
    {
        // With no saved player data, the first load acts as a new user.
        PlayerPrefs.DeleteAll();
        GameDataManager game = UnityDoDesSingle<GameDataManager>.Get;
        game.GameDataModel = null;
        game.GameTaskModel = null;
        game.IsSameData = false;
        X1Config.ISX1Banned = X1Config.ISOPENAD = false;
        UnityPlayerActivity.isRiskUser = false;
        GameManager.IsHaveJudgeInstall = false;
        Permission.granted.Clear();
        Permission.requested.Clear();
        Permission.denied.Clear();
        return game;
    }
}

public class StartTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    GameDataManager game = Fresh.Game();
    List<string> loaded = new List<string>();

    public StartTests() { SceneManager.sceneLoaded += Loaded; }
    /// <summary>
    /// Unsubscribing stops the handler from adding to this test's list once it is over.
    /// </summary>
    public void Dispose() { SceneManager.sceneLoaded -= Loaded; }
    void Loaded(Scene scene, LoadSceneMode mode) { loaded.Add(scene.name); }

    // What the scene "lOAD" holds.
    static AsyncLoadScene LoadScreen()
    {
        AsyncLoadScene load = new GameObject().AddComponent<AsyncLoadScene>();
        load.progressValue = new GameObject().AddComponent<Slider>();
        load.yichang = new GameObject();
        // Starting inactive lets the risk-user test see the load screen turn it on.
        load.yichang.SetActive(false);
        return load;
    }

    [Fact]
    public void PermissionsAreAskedOneByOneThenTheLoadSceneLoads()
    {
        AndroidPermissionMgr.permissionList.Clear();
        Permission.granted.Add("android.permission.READ_EXTERNAL_STORAGE");
        Permission.denied.Add("android.permission.WRITE_EXTERNAL_STORAGE");
        new GameObject().AddComponent<AndroidPermissionMgr>();
        Engine.Run(1);
        // READ_EXTERNAL_STORAGE is already granted and is not asked for, while the denied WRITE
        // permission is still asked for in turn.
        Assert.Equal(new[] { "android.permission.READ_PHONE_STATE", "android.permission.WRITE_EXTERNAL_STORAGE", "android.permission.ACCESS_FINE_LOCATION" }, Permission.requested);
        Assert.Equal(new[] { "lOAD" }, loaded);
    }

    [Fact]
    public void LoadScreenRegistersANewUserAndSignsInAReturningOne()
    {
        AsyncLoadScene load = LoadScreen();
        // At 3.9 seconds nothing has loaded; after 0.3 more, 4.2 in all, main has loaded.
        Engine.Run(3.9f);
        Assert.Empty(loaded);
        Engine.Run(0.3f);
        Assert.Equal(1, load.progressValue.value);
        Assert.Equal(new[] { "main" }, loaded);
        Assert.True(GameManager.IsHaveJudgeInstall);
        string token = JsonTool.Read<GamePlayerDataModel>().Token;
        Assert.NotEmpty(token);

        // Clearing the in-memory model makes the second load read the saved token, which proves a
        // sign-in rather than a second registration.
        game.GameDataModel = null;
        LoadScreen();
        Engine.Run(4.3f);
        Assert.Equal(new[] { "main", "main" }, loaded);
        Assert.Equal(token, game.GameDataModel.Token);
    }

    [Fact]
    public void ARiskUserSeesYichangAndGoesNoFurther()
    {
        X1Config.ISX1Banned = true;
        UnityPlayerActivity.isRiskUser = true;
        AsyncLoadScene load = LoadScreen();
        Engine.Run(5);
        Assert.True(load.yichang.activeSelf);
        Assert.Empty(loaded);
        // The token stays empty, so no registration happened.
        Assert.Empty(game.GameDataModel.Token);
    }

    [Fact]
    public void NetworkAesGivesTheTextBackWhole()
    {
        // The non-ASCII characters check that multi-byte text survives encryption and decryption.
        string text = "{\"token\":\"订单 42\"}";
        string cipher = AESTool.Encrypte(text);
        Assert.NotEqual(text, cipher);
        Assert.Equal(text, AESTool.Decrypte(cipher));
    }
}
