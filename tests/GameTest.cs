using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with a save folder of its own, and with what the splash
/// scene keeps across scenes (LoadAndSave, ControllerVideoAd, ManagerGooglePlayGames).
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly LoadAndSave save;

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
        Scenes.Splash();
        save = LoadAndSave.loadAndSave;
        save.IdiomaActual = "English";
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(Application.persistentDataPath, true);
    }

    protected static void Tap(GameObject go) => go.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // A level woken as its scene would be.
    protected static Scenes.Level Level()
    {
        var level = Scenes.Level1();
        level.root.SetActive(true);
        return level;
    }
}
