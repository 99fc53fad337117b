// The engine's part at start: the first scene, what the scene "lOAD" holds when it loads, and the frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name != "lOAD")
        return;
    AsyncLoadScene load = new GameObject("AsyncLoadScene").AddComponent<AsyncLoadScene>();
    load.progressValue = new GameObject("progressValue").AddComponent<Slider>();
    load.yichang = new GameObject("yichang");
    load.yichang.SetActive(false);
};
new GameObject("AndroidPermissionMgr").AddComponent<AndroidPermissionMgr>();
while (Engine.time < 10 && SceneManager.GetActiveScene().name != "main")
    Engine.Run(Engine.Step);
if (SceneManager.GetActiveScene().name != "main")
{
    Console.WriteLine("The scene \"main\" is not active after 10 s of game time.");
    return 1;
}
Console.WriteLine("The scene \"main\" is active after " + Engine.time + " s of game time.");
return 0;
