/*
 * Drives whole level flows on a Level1 scene from the shared setup. These include the tutorial and
 * intro, the level clock and its time-up ending, walking and turning characters, enemies, slopes,
 * jump pads and springboards, portals, pickups, star thresholds and turning tiles that trade cell
 * points. Tests step time with Engine.Run and Engine.Frame and check texts and flags at both edges
 * of each delay. The Tile helper builds a turning tile with its click handler so the two tile
 * tests share one setup.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels : GameTest
{
    [Fact]
    public void J11_TutorialHoldsTheIntroThenTheClockCountsDownToTimeUp()
    {
        // Level1 is woken by hand, not through Level(). The tutorial, InitTuto and the 3-second
        // timeLevel must already be set when the root first becomes active.
        var level = Scenes.Level1();
        var tutorial = Scenes.New<ControllerSceneTutorial>("Tutorial", level.root);
        tutorial.ControllerSceneMain = level.scene;
        level.scene.InitTuto = true;
        level.clock.timeLevel = 3;
        level.root.SetActive(true);
        var scene = level.scene;
        // While the tutorial holds, two seconds pass and the start canvas stays hidden.
        Engine.Run(2);
        Assert.False(scene.canvasInicial.activeSelf);

        tutorial.ButtonSkip();
        Assert.False(tutorial.gameObject.activeSelf);
        // After the skip the intro texts change every 0.7 seconds: LEVEL 1! at 0.75, READYYY! at
        // 1.45 and GOOOOOO! at 2.15. At 2.85 the text hides and the clock is enabled.
        Engine.Run(0.75f);
        Assert.Equal("LEVEL 1!", scene.finishText.text);
        Engine.Run(0.7f);
        Assert.Equal("READYYY!", scene.finishText.text);
        Engine.Run(0.7f);
        Assert.Equal("GOOOOOO!", scene.finishText.text);
        Assert.False(scene.PanelGo.activeSelf);
        Assert.False(level.clock.enabled);
        Engine.Run(0.7f);
        Assert.False(scene.finishText.gameObject.activeSelf);
        Assert.True(level.clock.enabled);
        var clock = level.clock.GetComponent<Text>();
        // The clock shows 3 on its first enabled frame and 2 one second later.
        Engine.Frame();
        Assert.Equal("3", clock.text);
        Engine.Run(1);
        Assert.Equal("2", clock.text);

        // A bronze coin taken before time runs out is still kept. The save ends with 5 bronze
        // coins, the same value one coin adds in J14.
        Contact(level.players[0], level.bronzeCoin);
        // Two more seconds bring the clock to 0, show TIME IS UP! and trigger IsDead. Both players
        // are gone 1.3 seconds later, and the finish canvas shows 3.3 seconds after that.
        Engine.Run(2);
        Assert.Equal("0", clock.text);
        Assert.Equal("TIME IS UP!", scene.finishText.text);
        Assert.Contains("IsDead", level.players[0].GetComponent<Animator>().triggers);
        Engine.Run(1.3f);
        Assert.True(level.players[0] == null && level.players[1] == null);
        Engine.Run(3.3f);
        Assert.True(scene.canvasFinish.activeSelf);
        Assert.Equal("Time Is Up", scene.textFinishCanvas.text);
        Assert.Equal(5, LoadAndSave.loadAndSave.coinsBronze);
    }

    [Fact]
    public void J12_TapWalksObstaclesAndCharactersTurnAnEnemyKills()
    {
        var level = Level();
        var player = level.players[0];
        var body = player.GetComponent<Rigidbody2D>();
        Engine.Frame();
        Assert.Equal(0, body.velocity.x);
        // Tapping starts the walk at velocity 2 on the next frame, with IsWalk set.
        Tap(player);
        Engine.Frame();
        Assert.Equal(2, body.velocity.x);
        Assert.True(player.GetComponent<Animator>().GetBool("IsWalk"));

        // An Obstacle reverses the walk to -2 and flips localScale.x to -1 so the sprite faces the
        // new way.
        Contact(player, Solid("Wall", level.root, "Obstacle"));
        Engine.Frame();
        Assert.Equal(-2, body.velocity.x);
        Assert.Equal(-1, player.transform.localScale.x);

        var other = level.players[1];
        // Touching the other character marks it clicked. 0.4 seconds later this player's speed is
        // 2 and the other's is -2.
        Contact(player, other.gameObject);
        Assert.True(other.IsClicked);
        Engine.Run(0.4f);
        Assert.Equal(2, player.speed);
        Assert.Equal(-2, other.speed);

        var enemy = Solid("Enemy", level.root, "EnemieM");
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<EnemieDefaultController>().Speed = 1;
        Assert.Equal(2, level.scene.cantPlayers);
        // Two contacts are sent in a row, but the player count drops only from 2 to 1, so a
        // repeated hit is not counted twice. The player is gone within 1.1 seconds of IsDead.
        Contact(player, enemy);
        Contact(player, enemy);
        Assert.Equal(1, level.scene.cantPlayers);
        Assert.Contains("IsDead", player.GetComponent<Animator>().triggers);
        Engine.Run(1.1f);
        Assert.True(player == null);
    }

    [Fact]
    public void J12_EnemiesTurnAtObstaclesAndDieByTheAttack()
    {
        var level = Level();
        var enemy = Solid("Enemy", level.root, "EnemieM");
        enemy.AddComponent<Rigidbody2D>();
        var controller = enemy.AddComponent<EnemieDefaultController>();
        controller.Speed = 1;
        controller.DeadPS = level.particle.GetComponent<ParticleSystem>();
        Engine.Frame();
        // With Speed 1 the enemy moves at velocity 1 after its first frame; an Obstacle flips
        // Speed to -1.
        Assert.Equal(1, enemy.GetComponent<Rigidbody2D>().velocity.x);
        Contact(controller, Solid("Wall", level.root, "Obstacle"));
        Assert.Equal(-1, controller.Speed);

        var attack = Scenes.New<AtackParticle>("Attack", level.root);
        // The attack particle's collision with the enemy destroys it by the next frame.
        attack.SendMessage("OnParticleCollision", enemy);
        Engine.Frame();
        Assert.True(enemy == null);
    }

    [Fact]
    public void J13_SlopesPadsSpringboardsAndPortals()
    {
        var level = Level();
        var player = level.players[0];
        var body = player.GetComponent<Rigidbody2D>();
        var animator = player.GetComponent<Animator>();
        var ground = Solid("Ground", level.root, "Ground");
        Tap(player);
        // On a Ground_Incli slope with velocity zeroed, the player slides with velocity.x held at
        // 0. Landing on plain Ground ends the slide and brings back the walking velocity of 2.
        Contact(player, Solid("Slope", level.root, "Ground_Incli"));
        body.velocity = Vector2.zero;
        Engine.Frame();
        Assert.True(animator.GetBool("IsSlide"));
        Assert.Equal(0, body.velocity.x);
        Contact(player, ground);
        Engine.Frame();
        Assert.False(animator.GetBool("IsSlide"));
        Assert.Equal(2, body.velocity.x);

        var pad = Scenes.New("Pad", level.root);
        var padAnimator = pad.AddComponent<Animator>();
        var top = Solid("PadTop", pad);
        top.AddComponent<AudioSource>();
        top.AddComponent<ControllerJump>().forceJump = 2;
        player.forceJump = 300;
        // With the pad's forceJump 2 and the player's 300, the launch sets velocity to exactly
        // (6,12). Both the player and the pad's parent animator get IsJump.
        Contact(player, top);
        Assert.Equal(new Vector2(6, 12), body.velocity);
        Assert.Contains("IsJump", animator.triggers);
        Assert.Contains("IsJump", padAnimator.triggers);

        // The springboard action with {1,2} sets velocity to (12,12) and clears IsClicked. The
        // velocity holds through a frame, and touching the ground sets IsClicked again.
        player.SendMessage("SaltarinAction", new float[] { 1, 2 });
        Assert.False(player.IsClicked);
        Assert.Equal(new Vector2(12, 12), body.velocity);
        Engine.Frame();
        Assert.Equal(new Vector2(12, 12), body.velocity);
        Contact(player, ground);
        Assert.True(player.IsClicked);

        var receiver = Scenes.New("Receiver", level.root);
        receiver.transform.position = new Vector3(10, 3, 0);
        var portal = Solid("Portal", level.root, trigger: true);
        portal.AddComponent<AudioSource>();
        var controller = portal.AddComponent<ControllerPortal>();
        controller.portal_receiver = receiver;
        controller.InPortal = level.particle.GetComponent<ParticleSystem>();
        controller.DesfaseExitPortal = new Vector3(1, 0, 0);
        Engine.Frame();
        // Entering the portal moves the player to (12,3,0), beside the receiver at (10,3,0).
        Contact(player, portal);
        Assert.Equal(new Vector3(12, 3, 0), player.transform.position);
    }

    [Fact]
    public void J14_PickupsFlyToTheHudAndAddUp()
    {
        var level = Level();
        var scene = level.scene;
        Contact(level.players[0], level.coin);
        // The coin first flies to the HUD. The score is still empty at 0.9 seconds and reads 100
        // at 1.9 seconds, once the coin is destroyed.
        Engine.Run(0.9f);
        Assert.Equal("", scene.score.text);
        Engine.Run(1);
        Assert.Equal("100", scene.score.text);
        Assert.True(level.coin == null);

        Contact(level.players[1], level.bronzeCoin);
        var cell = Solid("Cell", level.root, trigger: true);
        var cells = cell.AddComponent<CellsControler>();
        cells.cash = 3;
        cells.textPoints = level.textPoints;
        cells.EfectCoin = level.particle.GetComponent<ParticleSystem>();
        // MetodoALlamar names the scene method the cell pays into, here the cell point counter.
        cells.MetodoALlamar = "CellPoints";
        Contact(level.players[0], cell);
        Engine.Run(2);
        // One bronze coin shows ": 5" and a cell worth 3 shows "= 3". The score stays at 100, so
        // neither pickup adds to it.
        Assert.Equal(": 5", scene.textCoinBronzeCanvasInit.text);
        Assert.Equal("= 3", scene.cellPointsText.text);
        Assert.Equal("100", scene.score.text);
    }

    [Fact]
    public void J15_EachStarThresholdFiresOnceWithItsMessage()
    {
        var level = Level();
        var scene = level.scene;
        var message = scene.MSMSit.GetComponent<Text>();
        // 150 points fill half the bar and fire the first star once; its "Good!" appears after 0.3
        // seconds and is cleared, with its panel hidden, by 1.3 seconds.
        scene.AddPoints(150);
        Assert.Equal(0.5f, scene.fillScore.fillAmount);
        Assert.Single(scene.Astart1.triggers);
        Assert.Empty(scene.Astart2.triggers);
        Engine.Run(0.3f);
        Assert.Equal("Good!", message.text);
        Engine.Run(1);
        Assert.Equal("", message.text);
        Assert.False(scene.MSMSit.activeSelf);

        // Reaching 200 fires only the second star, with "Great!", and reaching 300 fires the
        // third, with "Awesome!". Going on to 400 fires no star again.
        scene.AddPoints(50);
        Assert.Single(scene.Astart1.triggers);
        Assert.Single(scene.Astart2.triggers);
        Assert.Equal("Great!", message.text);
        scene.AddPoints(100);
        Assert.Single(scene.Astart3.triggers);
        Assert.Equal("Awesome!", message.text);
        scene.AddPoints(100);
        Assert.Single(scene.Astart3.triggers);
    }

    // A turning tile that costs 3 cell points.
    static TurnController Tile(Scenes.Level level, bool beginOpen = false)
    {
        var tile = Scenes.New("Tile", level.root, "Turn");
        tile.AddComponent<Animator>();
        tile.AddComponent<AudioSource>();
        var turn = tile.AddComponent<TurnController>();
        turn.cellPoints = 3;
        turn.BeginOpen = beginOpen;
        // The cost text starts inactive and shows "-3" or "+3" on each turn.
        turn.textPoints = Scenes.New<TextMesh>("TurnText", tile, false).gameObject;
        // The click handler is linked back to this tile's TurnController. TextGeneric is the
        // prefab for the floating "Few points" message.
        var click = tile.AddComponent<ObjectDetectedClick>();
        click.turnController = turn;
        click.TextGeneric = Scenes.New("TextGeneric", level.prefabs, "TextGeneric");
        click.TextGeneric.AddComponent<TextMesh>();
        return turn;
    }

    [Fact]
    public void J16_TurningTilesCostAndRefundCellPoints()
    {
        var level = Level();
        level.scene.ChangeCellPoints(5);
        var turn = Tile(level);
        var tile = turn.gameObject;
        var animator = tile.GetComponent<Animator>();
        var check = Scenes.New<CheckTurn>("CheckTurn", level.root);
        check.MeTurn = tile;
        check.MeCollider = Scenes.New("TurnCollider", level.root, active: false);

        // Turning with 5 points spends 3, leaving "= 2". It sets IsTurn, shows "-3" and enables
        // the CheckTurn collider.
        Tap(turn);
        Engine.Frame();
        Assert.Equal("= 2", level.scene.cellPointsText.text);
        Assert.True(animator.GetBool("IsTurn"));
        Assert.Equal("-3", turn.textPoints.GetComponent<TextMesh>().text);
        Assert.True(check.MeCollider.activeSelf);

        // Turning back refunds the 3, giving "= 5". It sets IsTurnInverse, shows "+3" and disables
        // the collider; the text hides within 0.6 seconds.
        Tap(turn);
        Engine.Frame();
        Assert.Equal("= 5", level.scene.cellPointsText.text);
        Assert.True(animator.GetBool("IsTurnInverse"));
        Assert.Equal("+3", turn.textPoints.GetComponent<TextMesh>().text);
        Assert.False(check.MeCollider.activeSelf);
        Engine.Run(0.6f);
        Assert.False(turn.textPoints.activeSelf);

        // With 2 points, below the cost of 3, the tap is refused, points stay at 2 and "Few
        // points" appears.
        level.scene.ChangeCellPoints(-3);
        Tap(turn);
        Assert.Equal(2, level.scene.cellPoints);
        Assert.Equal("Few points", Tagged("TextGeneric").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void J16_AnActiveTurnCanBeUndoneWithTooFewPoints()
    {
        var level = Level();
        var turn = Tile(level, beginOpen: true);
        Engine.Frame();
        // A tile that begins open charges its 3 at start even from 0, leaving -3. Undoing it still
        // refunds, back to 0.
        Assert.Equal(-3, level.scene.cellPoints);
        Tap(turn);
        Assert.Equal(0, level.scene.cellPoints);
    }
}
