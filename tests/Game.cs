/*
 * Starts each test from a fresh game. It writes a new temporary prefs file holding the encrypted
 * level 1 star count and experience, resets the static values that outlive a scene, registers the
 * scenes, loads one through SceneController and waits 0.1 s. The other helpers search only
 * FrameLoop's listed objects, so they never find prefabs and return the first name match.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// игра из сцен примера, с прогрессом в отдельном файле
static class Game
{
    public static void Open(int scene, int stars = 0, int experience = 0)
    {
        FrameLoop.PrefsFile = Path.GetTempFileName();
        File.WriteAllText(FrameLoop.PrefsFile, "Star1=" + Encryption.CryptInt(stars) + "\nExperiens=" + Encryption.CryptInt(experience));
        Array.Clear(StarController.star, 0, StarController.star.Length);
        ComplexityLevel.Complexity = 0;
        AutoSpawn.HardLevel = 1;
        MoveToWayPoint.kf = 20;
        Scenes.Register();
        Load(scene);
    }

    public static void Load(int scene)
    {
        FrameLoop.Reset();
        new GameObject("Loader").AddComponent<SceneController>().SceneLoad(scene);
        Player.Wait(0.1f);
    }

    public static GameObject Find(string name)
    {
        return FrameLoop.Objects.FirstOrDefault(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return Find(name) is GameObject go && go.activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static string Sprite(string name)
    {
        return Get<Image>(name).sprite.name;
    }

    public static void StartWaves()
    {
        // The first tap at this spot shows the hint, and the second removes it and starts the
        // waves.
        Player.Tap(64, 240);
        Player.Tap(64, 240);
    }

    // первый уровень останавливает время через 8 секунд, до нажатия на совет
    public static void PlayPastTheTip()
    {
        StartWaves();
        Player.Wait(8);
        Player.Press("TipOk");
    }
}
