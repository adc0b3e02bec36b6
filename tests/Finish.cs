using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Finish : GameTest
{
    /// <summary>
    /// This counts the finish screen's star images that show the golden sprite, which gives the
    /// number of stars awarded.
    /// </summary>
    static int Golden(ControllerScene scene) => scene.startsFinish.Count(s => s.sprite == scene.startGolden);

    static string EndMessage(ControllerScene scene) => scene.TextFinish.GetComponent<Text>().text;

    [Fact]
    public void J21_LastCharacterHomeEndsTheLevelAndSavesItsResult()
    {
        var level = Level();
        var scene = level.scene;
        Engine.Run(3);
        foreach (var player in level.players) Tap(player);
        Contact(level.players[0], level.coin);
        Contact(level.players[1], level.bronzeCoin);
        // This gives the collected coins time to register before either character reaches the
        // door.
        Engine.Run(2);

        Contact(level.players[0], level.door);
        // After the first character is home, one character still remains, so the level is not over
        // yet.
        Assert.Equal(1, scene.cantPlayers);
        Contact(level.players[1], level.door);
        int timeLeft = level.clock.timePoints;
        // The clock is read when the last character arrives, so its remaining seconds become the
        // time bonus.
        Assert.InRange(timeLeft, 55, 58);
        Assert.Equal("GAME FINISHED!", scene.finishText.text);
        Engine.Run(4.6f);
        // The clock must stay stopped through the finish sequence; otherwise the score compared
        // below would drift.
        Assert.Equal(timeLeft, level.clock.timePoints);
        Assert.True(scene.canvasFinish.activeSelf);
        Assert.False(scene.canvasInicial.activeSelf);
        Assert.Equal("5", scene.textCoinCanvas.text);
        // The score is 200 points plus the seconds left. With 57 seconds left, for example, the
        // text is "257".
        Assert.Equal("" + (200 + timeLeft), scene.textScoreCanvas.text);
        Assert.Equal(scene.textScoreCanvas.text, scene.textHighScoreCanvas.text);
        Assert.True(scene.coronaHighScore.activeSelf);
        Assert.True(scene.EfectMenosDos.activeSelf);
        Assert.True(scene.BotonNextLevel.activeSelf);
        Engine.Run(2);
        Assert.Equal(2, Golden(scene));
        Assert.Equal("Two stars!", EndMessage(scene));
        Assert.True(scene.playerWin.activeSelf);

        // Restart reloads the save data, so these checks read what was written, not the objects
        // held in memory.
        var saved = Restart();
        Assert.Equal(5, saved.coinsBronze);
        Assert.Equal(200 + timeLeft, saved.puntuacionMaximaWorld_1[0]);
        Assert.Equal(2, saved.numberStartsWorld_1[0]);
        Assert.Equal(2, saved.cantStarts);
    }

    // Loads a level of that world and ends it with these points: both characters home, no time bonus.
    static ControllerScene Finished(int world, int points, Action<ControllerScene> setUp = null)
    {
        // Loading a scene and running one frame destroys the previous level's objects before the
        // new level is built.
        SceneManager.LoadScene("lvl1_1");
        Engine.Frame();
        var level = Level();
        level.scene.NumberWorld = world;
        setUp?.Invoke(level.scene);
        level.scene.AddPoints(points);
        foreach (var player in level.players)
        {
            // The players' own points are cleared so that the score equals the points argument
            // exactly.
            player.points = 0;
            player.FinishDoor();
        }
        // Seven seconds covers the finish sequence, which takes about 6.6 seconds in the first
        // test.
        Engine.Run(7);
        return level.scene;
    }

    [Fact]
    public void J21_StarsGainedOverTheSavedOnesAreAddedOnce()
    {
        save.numberStartsWorld_2[0] = 1;
        save.puntuacionMaximaWorld_2[0] = 500;
        save.cantStarts = 4;
        // A finish with 300 points earns 3 stars. That is 2 more than the saved 1, so the total
        // goes from 4 to 6. The saved high score of 500 is kept and the crown stays hidden.
        var scene = Finished(2, 300);
        Assert.Equal(3, save.numberStartsWorld_2[0]);
        Assert.Equal(6, save.cantStarts);
        Assert.Equal("500", scene.textHighScoreCanvas.text);
        Assert.False(scene.coronaHighScore.activeSelf);
        Assert.Equal(3, Golden(scene));
        Assert.Equal("Perfect score!", EndMessage(scene));
        Assert.True(scene.EfectMasDos.activeSelf);

        // One star is fewer than the 3 already saved, so neither the total nor the level's record
        // changes.
        scene = Finished(2, 150);
        Assert.Equal(6, save.cantStarts);
        Assert.Equal(3, save.numberStartsWorld_2[0]);
        Assert.Equal(1, Golden(scene));
        Assert.Equal("One star!", EndMessage(scene));
    }

    [Fact]
    public void J21_NoStarsShowsTheLoserAndExpertLevelsSaveTheirOwnScore()
    {
        // World 100 writes to the Expert arrays of world 1. With the third star's threshold
        // lowered to 250, a score of 280 earns three stars.
        var scene = Finished(100, 280, s => s.thirdStartCondition = 250);
        Assert.Equal(280, save.puntuacionMaximaWorld_1_Expert[0]);
        Assert.Equal(3, save.numberStartsWorld_1_Expert[0]);
        Assert.Equal("Three stars!", EndMessage(scene));

        scene = Finished(1, 50, s => s.CantStartsForNextLevel = 4);
        Assert.True(scene.EfectNothing.activeSelf);
        Assert.True(scene.playerLoser.activeSelf);
        Assert.Equal("No stars this time", EndMessage(scene));
        Assert.Equal(0, Golden(scene));
        Assert.False(scene.BotonNextLevel.activeSelf);

        // The last level of a world hides the next-level button even after a winning finish.
        scene = Finished(1, 150, s => s.IsFinishLevelInWorld = true);
        Assert.False(scene.BotonNextLevel.activeSelf);
    }

    [Fact]
    public void J22_PausePlaySpeedAndNextLevelButtons()
    {
        var level = Level();
        var scene = level.scene;
        var panning = Camera.main.gameObject.AddComponent<MoveToCameraTouch>();
        scene.SeMueveLaCamara = true;
        scene.SpeedTime = Scenes.New<Text>("SpeedTime", level.root);
        Engine.Run(3);
        var clock = level.clock.GetComponent<Text>();
        string before = clock.text;

        scene.Pause();
        Assert.True(scene.menuPause.activeSelf);
        Assert.False(panning.AmSingle);
        Engine.Run(2);
        // While paused, time does not advance, so the clock text stays the same.
        Assert.Equal(before, clock.text);
        scene.Play();
        Assert.False(scene.menuPause.activeSelf);
        Assert.True(panning.AmSingle);
        Assert.Equal(1, Time.timeScale);

        scene.SpeedTimeDuplicate();
        Assert.Equal(("x2", 2f), (scene.SpeedTime.text, Time.timeScale));
        Engine.Run(0.5f);
        // At x2, deltaTime is the frame time times 2, so half a second of frames takes one second
        // off the clock.
        Assert.Equal("" + (int.Parse(before) - 1), clock.text);
        scene.SpeedTimeDuplicate();
        Assert.Equal(("x4", 4f), (scene.SpeedTime.text, Time.timeScale));
        scene.SpeedTimeDuplicate();
        // The speed button cycles through x1, x2, x4 and back to x1.
        Assert.Equal(("x1", 1f), (scene.SpeedTime.text, Time.timeScale));

        scene.BotonNextLevelFunction();
        Assert.Contains("ExitNivel", scene.canvasFinish.GetComponent<Animator>().triggers);
        Engine.Run(0.75f);
        // The loading canvas is still inactive after 0.75 seconds, and the next level, lvl1_2,
        // becomes active within another 0.1 seconds.
        Assert.False(scene.canvasLoading.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal("lvl1_2", ActiveScene);
    }

    [Fact]
    public void J23_TouchDragsTheCameraTheOtherWayWithinItsBox()
    {
        var root = Scenes.New("Level", null, active: false);
        var move = Scenes.MainCamera(root).gameObject.AddComponent<MoveToCameraTouch>();
        move.RateDrag = 0.5f;
        move.leftPoint = Scenes.New("Left", root).transform;
        move.rightPoint = Scenes.New("Right", root).transform;
        move.rightPoint.position = new Vector3(10, 0, 0);
        move.topPoint = Scenes.New("Top", root).transform;
        move.topPoint.position = new Vector3(0, -8, 0);
        move.Right = Scenes.New("ArrowRight", root, active: false);
        move.RightBool = true;
        root.SetActive(true);

        Input.touches = new[] { new Touch { deltaPosition = new Vector2(-4, 2) } };
        Engine.Frame();
        // The camera moves opposite to the finger, scaled by RateDrag 0.5. A drag of (-4, 2) gives
        // (2, -1).
        Assert.Equal(new Vector3(2, -1, 0), move.transform.position);
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(-100, 100) } };
        Engine.Frame();
        // The large drag would reach (52, -51), but it is clamped to the right point's x of 10 and
        // the top point's y of -8.
        Assert.Equal(new Vector3(10, -8, 0), move.transform.position);
        Input.touches = new Touch[0];
        Assert.True(move.Right.activeSelf);
        Engine.Run(6);
        // After six seconds the arrow object has been destroyed, and a destroyed object compares
        // equal to null.
        Assert.True(move.Right == null);
    }

    [Fact]
    public void J24_AnAdEveryFewLevelScenes()
    {
        Action<Scene, LoadSceneMode> build = (scene, mode) => Level();
        SceneManager.sceneLoaded += build;
        try
        {
            // Select is lazy, so the seven loads run only when ToArray enumerates inside the try,
            // while build is still subscribed to sceneLoaded.
            var ads = Enumerable.Range(0, 7).Select(i =>
            {
                SceneManager.LoadScene("lvl1_1");
                Engine.Frame();
                return Debug.messages.Count(m => m == "Advertisement: video ad shown");
            });
            // The count of ads shown rises on the third and sixth level loads.
            Assert.Equal(new[] { 0, 0, 1, 1, 1, 2, 2 }, ads.ToArray());
        }
        finally
        {
            SceneManager.sceneLoaded -= build;
        }
    }
}
