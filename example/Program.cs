/*
 * Drives the run as a script. Main registers a sceneLoaded handler that builds each scene's
 * objects with Scenes and activates them. It then loads build index 0 and steps Engine frames,
 * using RunUntil to wait for each scene before touching it. The three static fields are written
 * only by that handler, so Main reads each one only after RunUntil has seen its scene become
 * active. Taps and contacts are played by calling the scripts' handlers and Scenes.Contact
 * directly, with fixed Engine.Run waits between them. The results are read back from UI Text
 * fields and from the LoadAndSave singleton.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the host's part, as Unity would, and plays the game from its first scene: the
/// splash, the cover, the world-1 level select and level 1, where it taps both characters and plays
/// the physics' part for their contacts. The save stays in Application.persistentDataPath, so a
/// second run starts from the progress of the first.
/// </summary>
static class Program
{
    static ControllerScenePortada portada;
    static ControllerScene_PortNormal levelSelect;
    static Scenes.Level level;

    static void Main()
    {
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        // LoadScene(0) below picks "Splash" by its index in this array.
        SceneManager.scenesInBuild = new[] { "Splash", "PORTADA", "PORTADANORMAL", "lvl1_1" };
        // Each builder returns its objects under an inactive root, and this handler is what
        // activates them. Splash and Level1 give a root that is activated directly, while Portada
        // and LevelSelect give a controller whose parent root Wake activates.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("-- scene " + scene.name);
            if (scene.name == "Splash") Scenes.Splash().SetActive(true);
            if (scene.name == "PORTADA") Scenes.Wake(portada = Scenes.Portada());
            if (scene.name == "PORTADANORMAL") Scenes.Wake(levelSelect = Scenes.LevelSelect<ControllerScene_PortNormal>());
            if (scene.name == "lvl1_1") (level = Scenes.Level1()).root.SetActive(true);
        };
        SceneManager.LoadScene(0);
        // This first frame lets the Splash load happen, so the save singleton built by its handler
        // can be read on the next line.
        Engine.Frame();
        var save = LoadAndSave.loadAndSave;
        // Index 0 is level 1's slot, because Scenes.Level1 sets NumberLevelWorld to 0.
        Console.WriteLine($"Saved progress: {save.coinsBronze} coins, {save.cantStarts} stars, level 1 high score {save.puntuacionMaximaWorld_1[0]}, language {save.IdiomaActual}");

        RunUntil("PORTADA");
        Engine.Run(1);
        Console.WriteLine("Cover: tap play");
        // Plays the cover's play button by calling its handler with the target scene name.
        portada.ChanceScene("PORTADANORMAL");
        RunUntil("PORTADANORMAL");
        Engine.Run(1);
        PrintStars();
        Console.WriteLine("Level select: tap level 1");
        levelSelect.ChanceSceneWithLoading("lvl1_1");
        RunUntil("lvl1_1");

        var scene = level.scene;
        string shown = null;
        // The clock starts disabled and is enabled only when the intro ends. Each new intro text
        // is printed once, because shown keeps the last one printed.
        while (!level.clock.enabled)
        {
            Engine.Frame();
            if (scene.finishText.gameObject.activeSelf && scene.finishText.text != shown) Console.WriteLine("Intro: " + (shown = scene.finishText.text));
        }
        Engine.Run(1);
        Console.WriteLine("Tap both characters; one takes the coin, the other the bronze coin");
        // An empty PointerEventData is enough here, because the click is delivered straight to
        // each character's ObjectDetectedClick.
        foreach (var player in level.players) player.GetComponent<ObjectDetectedClick>().OnPointerClick(new PointerEventData());
        Engine.Run(1);
        // The coins' colliders are triggers, so Contact delivers OnTriggerEnter2D to both sides.
        Scenes.Contact(level.players[0].gameObject, level.coin);
        Scenes.Contact(level.players[1].gameObject, level.bronzeCoin);
        Engine.Run(2);
        Console.WriteLine($"HUD: score {scene.score.text}, bronze coins {scene.textCoinBronzeCanvasInit.text}, clock {level.clock.GetComponent<UnityEngine.UI.Text>().text}");
        Console.WriteLine("Both characters reach the door");
        foreach (var player in level.players) Scenes.Contact(player.gameObject, level.door);
        Engine.Run(1);
        Console.WriteLine("Message: " + scene.finishText.text);
        // Seven seconds at 0.02 s per frame is 350 frames before the end canvas is read.
        Engine.Run(7);
        Console.WriteLine($"End canvas: {scene.textFinishCanvas.text}; score {scene.textScoreCanvas.text}, coins {scene.textCoinCanvas.text}, "
            + $"high score {scene.textHighScoreCanvas.text}{(scene.coronaHighScore.activeSelf ? " (new, crown)" : "")}, "
            + $"golden stars {scene.startsFinish.Count(s => s.sprite == scene.startGolden)}: {scene.TextFinish.GetComponent<UnityEngine.UI.Text>().text}");
        Console.WriteLine("Next level button: " + (scene.BotonNextLevel.activeSelf ? "shown" : "hidden"));

        scene.BotonScene("PORTADANORMAL");
        RunUntil("PORTADANORMAL");
        Engine.Run(1);
        PrintStars();
        // The save file persists, so these values are also the starting values shown by the next
        // run.
        Console.WriteLine($"Saved: {save.coinsBronze} coins, {save.cantStarts} stars, level 1 high score {save.puntuacionMaximaWorld_1[0]}");
    }

    static void RunUntil(string scene)
    {
        // Fails once frame passes 5000, about 100 s of 0.02 s frames, so a scene that never loads
        // cannot hang the run.
        for (int frame = 0; SceneManager.GetActiveScene().name != scene; frame++)
        {
            if (frame > 5000) throw new TimeoutException("scene " + scene + " did not load");
            Engine.Frame();
        }
    }

    static void PrintStars()
        => Console.WriteLine("Level 1 stars lit: " + levelSelect.starts1_0.Count(s => s.color.r == 1) + " of " + levelSelect.starts1_0.Length);
}
