/*
 * Covers saving across restarts and first-start defaults, plus small components: mesh normal
 * reversal, random particle rotation, positive scale on keys and shields, the menu walker,
 * counters, and the quit and link buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Misc : GameTest
{
    [Fact]
    public void J25_ProgressIsThereAfterANewStart()
    {
        save.coinsBronze = 42;
        save.numberStartsWorld_2[3] = 2;
        save.puntuacionMaximaWorld_2[3] = 250;
        save.IdiomaActual = "Spanish";
        // Guardar writes to the temp save folder; Restart builds a new LoadAndSave that reads back
        // all four values.
        save.Guardar();
        var again = Restart();
        Assert.NotSame(save, again);
        Assert.Equal((42, 2, 250, "Spanish"), (again.coinsBronze, again.numberStartsWorld_2[3], again.puntuacionMaximaWorld_2[3], again.IdiomaActual));
    }

    [Fact]
    public void J25_FirstStartHasMusicOnTheDeviceLanguageAndNothingSaved()
    {
        Assert.True(save.Music);
        // On a fresh folder nothing is saved, so these counters sum to 0. The language falls back
        // to the device's system language.
        Assert.Equal(0, save.coinsBronze + save.cantStarts + save.numberStartsWorld_1.Sum() + save.puntuacionMaximaWorld_1_Expert.Sum());
        Assert.Equal(Application.systemLanguage.ToString(), Restart().IdiomaActual);
    }

    [Fact]
    public void J26_ReverseNormalsFlipsOnlyItsOwnMesh()
    {
        var shared = new Mesh { normals = new[] { new Vector3(0, 0, 1), new Vector3(0, 1, 0) }, subMeshCount = 1 };
        shared.SetTriangles(new[] { 0, 1, 2, 2, 3, 0 }, 0);
        var go = Scenes.New("Inside", null, active: false);
        var filter = go.AddComponent<MeshFilter>();
        filter.sharedMesh = shared;
        var collider = go.AddComponent<MeshCollider>();
        go.AddComponent<ReverseNormals>();
        go.SetActive(true);
        Engine.Frame();
        // Normals are negated, (0,0,1) to (0,0,-1), and the first two indices of each triangle
        // swap: 0,1,2 becomes 1,0,2 and 2,3,0 becomes 3,2,0.
        Assert.Equal(new[] { new Vector3(0, 0, -1), new Vector3(0, -1, 0) }, filter.mesh.normals);
        Assert.Equal(new[] { 1, 0, 2, 3, 2, 0 }, filter.mesh.GetTriangles(0));
        // The collider uses the changed per-object mesh, while the shared mesh keeps its normals
        // and triangles.
        Assert.Same(filter.mesh, collider.sharedMesh);
        Assert.Equal(new Vector3(0, 0, 1), shared.normals[0]);
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 0 }, shared.GetTriangles(0));
    }

    [Fact]
    public void J26_RandomRotationIsAddedOnEachEnable()
    {
        var go = Scenes.New("Particles", null, active: false);
        go.transform.localEulerAngles = new Vector3(0, 0, 10);
        go.AddComponent<randomParticleRotation>().z = true;
        go.SetActive(true);
        float first = go.transform.localEulerAngles.z;
        // Each enable adds 0 to 360 degrees of z to the current angle: from 10 the first result
        // lies in [10,370], and re-enabling adds again from there.
        Assert.InRange(first, 10, 370);
        go.SetActive(false);
        go.SetActive(true);
        Assert.InRange(go.transform.localEulerAngles.z, first, first + 360);
        Assert.Equal(0, go.transform.localEulerAngles.x);
    }

    [Fact]
    public void J26_KeysAndShieldsKeepAPositiveScale()
    {
        var key = Scenes.New<Keys>("Key", null);
        var shield = Scenes.New<Shield>("Shield", null);
        key.transform.localScale = new Vector3(-2, 1, 1);
        shield.transform.localScale = new Vector3(-1, 3, 1);
        // After a frame a negative x scale becomes positive, with y and z unchanged.
        Engine.Frame();
        Assert.Equal(new Vector3(2, 1, 1), key.transform.localScale);
        Assert.Equal(new Vector3(1, 3, 1), shield.transform.localScale);
    }

    [Fact]
    public void J26_MenuWalkerTurnsAndShowsItsFrameFacingRight()
    {
        var walker = Scenes.New("Walker", null, "Player", active: false);
        var body = walker.AddComponent<Rigidbody2D>();
        walker.AddComponent<Animator>();
        walker.AddComponent<Collider2D>();
        var player = walker.AddComponent<simplePlayer>();
        player.speed = 1.5f;
        player.TextMarco = Scenes.New("Marco", null);
        walker.SetActive(true);
        Engine.Frame();
        // The walker moves at its speed of 1.5 and shows its frame while facing right. After an
        // Obstacle it moves at -1.5 and the frame hides.
        Assert.Equal(1.5f, body.velocity.x);
        Assert.True(player.TextMarco.activeSelf);
        var wall = Scenes.New("Wall", null, "Obstacle");
        wall.AddComponent<Collider2D>();
        Scenes.Contact(walker, wall);
        Engine.Frame();
        Assert.Equal(-1.5f, body.velocity.x);
        Assert.False(player.TextMarco.activeSelf);
    }

    [Fact]
    public void J26_CountersShowPlayersAndCellPoints()
    {
        var level = Level();
        var warriors = Scenes.New<TextMesh>("Warriors", level.root);
        warriors.gameObject.AddComponent<IndicatorCantWarriors>();
        var cells = Scenes.New<ControllerPointsItemsMain>("Cells", null, false);
        cells.pointsSecondTxt = Scenes.New<UnityEngine.UI.Text>("CellsText", null);
        cells.gameObject.SetActive(true);
        var copy = Scenes.New<ControllerPointsItemsMain>("Cells2", null);
        // The counter shows the level's 2 players. A second ControllerPointsItemsMain is destroyed
        // after the frame, leaving the first as the only one.
        Engine.Frame();
        Assert.Equal("2", warriors.text);
        Assert.Equal("= 0", cells.pointsSecondTxt.text);
        Assert.True(copy == null);
        cells.ChangeCellPoints(4);
        Assert.Equal("= 4", cells.pointsSecondTxt.text);
    }

    [Fact]
    public void J26_QuitAndOpenLinkButtons()
    {
        Scenes.New<GenericFncs>("Generic", null).OpenUrl("https://example.org/more-games");
        Assert.Contains("Application.OpenURL: https://example.org/more-games", Debug.messages);
        Scenes.New<ExitApp>("Exit", null).ExitAppFnc();
        Assert.True(Application.quitRequested);
        // The quit flag is cleared so the GenericFncs check cannot pass on ExitApp's earlier
        // request.
        Application.quitRequested = false;
        Scenes.New<GenericFncs>("Generic2", null).ExitAppFnc();
        Assert.True(Application.quitRequested);
    }
}
