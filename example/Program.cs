// Plays the engine's part: registers the scenes and prefabs, loads scene 0, clicks Play, picks up
// the first room's key with the pointer and prints the toolbar and the saved game; then starts
// again, as a player would, and continues from that save.
using System;
using Example;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;

for (int start = 1; start <= 2; start++)
{
    Console.WriteLine("== start " + start);
    Engine.Reset();
    Steps.ClearSteps();
    Scenes.Register();
    SceneManager.LoadScene(0);
    Engine.Step();
    Engine.Click(GameObject.Find("/Canvas/Panel/Play"));
    while (SceneManager.GetActiveScene().name != "GameScene" || GameController.gameController.mainRoot.childCount == 0)
    {
        Engine.Step();
    }
    Engine.Run(1f);
    Transform room = GameController.gameController.mainRoot.GetChild(0);
    Console.WriteLine("room: " + PlayerPrefs.GetString("SaveScene"));
    Transform key = room.Find("Key");
    if (key.gameObject.activeInHierarchy)
    {
        Engine.Press(Camera.main.WorldToScreenPoint(key.position));
        Engine.Step();
        Engine.Release();
        Engine.Run(1f);
    }
    foreach (Transform grid in UIManager.instance.toolRoot)
    {
        Console.WriteLine("toolbar: " + grid.name + " x" + grid.GetComponent<ClickOnTools>().useTimes);
    }
    Console.WriteLine("saved game: " + PlayerPrefs.GetString("GameSaveData0"));
}
