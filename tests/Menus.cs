/*
 * Checks the menu scenes and their buttons: the splash fade into the cover, delayed scene changes
 * from the cover and the level selects, the game-service screens, settings and language, music
 * toggling, the back key, and stars per world. ActiveScene tells whether a scene load has
 * happened, so each change is checked on both sides of its delay. Two helpers keep an object
 * across a load and count the lit stars for a given level-select controller type.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Menus : GameTest
{
    [Fact]
    public void J01_SplashFadesThenOpensTheMainMenu()
    {
        SceneManager.scenesInBuild = new[] { "Splash", "PORTADA" };
        var root = Scenes.Splash();
        var panel = root.GetComponentInChildren<Image>();
        root.SetActive(true);
        // The panel stays fully opaque for the first second and is mid-fade at 1.3. By 1.5 the
        // PORTADA scene is active and the panel alpha is back at 0.95 or above.
        Engine.Run(1);
        Assert.Equal(1, panel.color.a);
        Engine.Run(0.3f);
        Assert.InRange(panel.color.a, 0.2f, 0.8f);
        Engine.Run(0.2f);
        Assert.Equal("PORTADA", ActiveScene);
        Assert.True(panel.color.a >= 0.95f);
    }

    [Fact]
    public void J02_CoverShowsItsCanvasThenChangesSceneAfterTheClick()
    {
        var portada = Scenes.Portada();
        portada.BotonClick = new AudioClip();
        Scenes.Wake(portada);
        // The main canvas appears between 0.7 and 0.9 seconds after waking.
        Engine.Run(0.7f);
        Assert.False(portada.canvasMain.activeSelf);
        Engine.Run(0.2f);
        Assert.True(portada.canvasMain.activeSelf);

        // ChanceScene plays the click clip, fires chanceScene exactly once and hides the canvas.
        // The named scene loads between 0.9 and 1.1 seconds later.
        portada.ChanceScene("PORTADANORMAL");
        Assert.Same(portada.BotonClick, portada.GetComponent<AudioSource>().clip);
        Assert.True(portada.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "chanceScene" }, portada.animMain.triggers);
        Assert.False(portada.canvasMain.activeSelf);
        Engine.Run(0.9f);
        Assert.NotEqual("PORTADANORMAL", ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("PORTADANORMAL", ActiveScene);
    }

    [Fact]
    public void J02_MusicOffStopsTheCameraMusic()
    {
        // The setting is changed before the cover wakes, so the camera music never starts playing.
        save.Music = false;
        Scenes.Wake(Scenes.Portada());
        Engine.Frame();
        Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J03_CoverAsksTheGameServiceForItsScreens()
    {
        var portada = Scenes.Portada();
        Scenes.Wake(portada);
        portada.Ranking();
        portada.Logros();
        // Debug.messages records every log line, so the filter keeps just the two Social calls in
        // the order they were made.
        Assert.Equal(new[] { "Social: leaderboard screen", "Social: achievements screen" }, Debug.messages.Where(m => m.StartsWith("Social")));
    }

    [Fact]
    public void J04_SettingsPanelTogglesAndTheLanguageIsSavedAndRead()
    {
        var config = Scenes.New<ConfigurationBoton>("Config", null);
        config.panelConfig = Scenes.New("panelConfig", null, active: false);
        config.BotonConfig();
        Assert.True(config.panelConfig.activeSelf);
        config.BotonConfig();
        Assert.False(config.panelConfig.activeSelf);

        // Choosing a language reloads PORTADA on the next frame and saves the choice. A new level
        // then greets in Spanish at 0.75 seconds, the same timing as J11.
        config.ChanceToIdiom("Spanish");
        Engine.Frame();
        Assert.Equal("PORTADA", ActiveScene);
        Assert.Equal("Spanish", Restart().IdiomaActual);
        var level = Level();
        Engine.Run(0.75f);
        Assert.Equal("!NIVEL 1!", level.scene.finishText.text);
    }

    [Fact]
    public void J05_MusicButtonFlipsAndSavesTheSettingAndMutes()
    {
        var button = Scenes.New("Music", null, active: false);
        var listener = button.AddComponent<AudioListener>();
        var music = button.AddComponent<MusicOnOff>();
        music.IconMusic = Scenes.New<Image>("Icon", button);
        music.IconMusicOn = new Sprite();
        music.IconMusicOff = new Sprite();
        button.SetActive(true);
        // The icon starts on the On sprite while the saved Music is true.
        Engine.Frame();
        Assert.Same(music.IconMusicOn, music.IconMusic.sprite);

        // Flipping shows the Off sprite and disables the AudioListener. The next frame reloads
        // PORTADA, and the saved Music reads false after a restart.
        music.OnOffMusic();
        Assert.Same(music.IconMusicOff, music.IconMusic.sprite);
        Assert.False(listener.enabled);
        Engine.Frame();
        Assert.Equal("PORTADA", ActiveScene);
        Assert.False(Restart().Music);

        var global = Scenes.New<ControllerMusicGlobal>("MusicGlobal", null, false);
        var audio = Scenes.New<AudioSource>("Audio", null);
        // With Music off, ControllerMusicGlobal disables the AudioSource on each listed object;
        // the entry without one must not stop it.
        global.ObjectsConAudio = new[] { audio.gameObject, Scenes.New("NoAudio", null) };
        global.gameObject.SetActive(true);
        Engine.Frame();
        Assert.False(audio.enabled);
    }

    [Fact]
    public void J06_BackKeyQuitsOnTheCoverAndGoesBackElsewhere()
    {
        var back = Scenes.New<ControllerBotonBack>("Back", null);
        back.NameSceneToLoad = "PORTADA";
        // The back controller is carried into lvl1_1, where Escape loads NameSceneToLoad. A second
        // Escape on PORTADA requests quit and stays on the cover.
        DontDestroyOnLoadAndLoad(back, "lvl1_1");
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("PORTADA", ActiveScene);
        Assert.False(Application.quitRequested);

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
        Assert.Equal("PORTADA", ActiveScene);
    }

    static void DontDestroyOnLoadAndLoad(Component kept, string scene)
    {
        // DontDestroyOnLoad comes before LoadScene so the kept controller survives the load; the
        // frame lets the load take effect.
        Object.DontDestroyOnLoad(kept);
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static int Lit<T>() where T : ControllerScene_PortNormal, new()
    {
        var select = Scenes.LevelSelect<T>();
        Scenes.Wake(select);
        Engine.Frame();
        // A star counts as lit when its red channel is 1.
        return select.starts1_0.Count(s => s.color.r == 1);
    }

    [Fact]
    public void J07_EachLevelSelectLightsItsWorldsStars()
    {
        // Each level-select type reads the first level of its own world, so the three different
        // counts prove the sources are not mixed.
        save.numberStartsWorld_1[0] = 1;
        save.numberStartsWorld_1_Expert[0] = 2;
        save.numberStartsWorld_2[0] = 3;
        Assert.Equal(1, Lit<ControllerScene_PortNormal>());
        Assert.Equal(2, Lit<ControllerScene_PortNormal_Expert>());
        Assert.Equal(3, Lit<ControllerScene_CandyLevels>());
    }

    [Fact]
    public void J07_LevelSelectShowsItsCanvasThenChangesScene()
    {
        var select = Scenes.LevelSelect<ControllerScene_CandyLevels>();
        Scenes.Wake(select);
        Engine.Run(0.9f);
        Assert.True(select.canvasNormal.activeSelf);
        select.ChanceScene("lvl2_1");
        Assert.Contains("chanceScene", select.animNormal.triggers);
        Engine.Run(0.9f);
        Assert.NotEqual("lvl2_1", ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("lvl2_1", ActiveScene);
    }

    [Fact]
    public void J08_LoadingCanvasShowsAndLoadsTheNamedScene()
    {
        var select = Scenes.LevelSelect<ControllerScene_PortNormal>();
        Scenes.Wake(select);
        Engine.Frame();
        // The loading canvas appears together with the load, between 0.9 and 1.1 seconds.
        select.ChanceSceneWithLoading("lvl1_1");
        Engine.Run(0.9f);
        Assert.False(select.canvasLoading.activeSelf);
        Engine.Run(0.2f);
        Assert.True(select.canvasLoading.activeSelf);
        Assert.Equal("lvl1_1", ActiveScene);

        var level = Level();
        // In a level, BotonScene shows the loading canvas at once and loads on the next frame.
        level.scene.BotonScene("PORTADANORMAL");
        Assert.True(level.scene.canvasLoading.activeSelf);
        Engine.Frame();
        Assert.Equal("PORTADANORMAL", ActiveScene);
    }
}
