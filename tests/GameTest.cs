using System;
using System.IO;
using System.Linq;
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
        save = Restart();
        save.IdiomaActual = "English";
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(Application.persistentDataPath, true);
    }

    // A new start of the game from the same save folder.
    protected static LoadAndSave Restart()
    {
        Engine.Reset();
        Scenes.Splash();
        return LoadAndSave.loadAndSave;
    }

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static void Tap(Component target) => target.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());

    protected static void Contact(Component a, GameObject b) => Scenes.Contact(a.gameObject, b);

    protected static GameObject Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Single();

    // An object with a collider, under the given parent.
    protected static GameObject Solid(string name, GameObject parent, string tag = "Untagged", bool trigger = false)
    {
        var go = Scenes.New(name, parent, tag);
        go.AddComponent<Collider2D>().isTrigger = trigger;
        return go;
    }

    // A level woken as its scene would be, after its first frame.
    protected static Scenes.Level Level()
    {
        var level = Scenes.Level1();
        level.root.SetActive(true);
        Engine.Frame();
        return level;
    }
}
