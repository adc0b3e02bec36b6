/*
 * Covers the in-level items on a woken level built by the shared base: dragging a stored magic
 * book into the world, the front shield, keys with padlocks and colour boxes, the magic-book
 * attack, the time potion, the door button and the bonus chest. Each test builds only the objects
 * and fields the component under test reads. It then drives that component through Contact, Tap,
 * direct event calls, Engine.Frame and Engine.Run, and checks positions, texts, animator flags and
 * saved counters. Timed steps are checked just before and just after their expected moment, so the
 * fractions passed to Engine.Run matter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Items : GameTest
{
    /// <summary>
    /// The icon sits at (3,-4) and is grabbed at (3.5,-4), a grab offset of (-0.5,0). Moving the
    /// pointer to (1.5,1) must put the icon at (1,1), so the offset is kept through the drag.
    /// </summary>
    [Fact]
    public void J17_DroppingAnItemSpawnsItAndUsesOneUp()
    {
        var level = Level();
        // The panning component lets the test see camera panning switched off for the drag and
        // back on after the drop.
        var panning = Camera.main.gameObject.AddComponent<MoveToCameraTouch>();
        // Two books are stored, so one drop should leave 1 on the label and 1 in the save.
        save.BookMagic = 2;
        // The label is created inactive so that itemDrag and the drag fields are all set before it
        // wakes at SetActive(true).
        var label = Scenes.New<BookMagicTotal>("BookMagicTotal", level.root, false);
        label.gameObject.AddComponent<Text>();
        var icon = Scenes.New("BookMagicDrag", level.root, active: false);
        icon.transform.position = new Vector3(3, -4, 0);
        label.itemDrag = icon;
        var drag = icon.AddComponent<DragItems>();
        // Tagged later expects exactly one object per tag, so the final checks pass only if these
        // prefabs under level.prefabs are not counted next to the spawned copies.
        drag.item = Scenes.New("Book", level.prefabs, "BookMagic");
        drag.itemTextCantDrag = label.gameObject;
        drag.TextGeneric = Scenes.New("TextGeneric", level.prefabs, "TextGeneric");
        drag.TextGeneric.AddComponent<TextMesh>();
        label.gameObject.SetActive(true);
        Engine.Frame();

        var camera = Camera.main;
        // Pointer positions are given in world units and turned into screen points through the
        // main camera, which is what the drag handler reads.
        Input.mousePosition = camera.WorldToScreenPoint(new Vector3(3.5f, -4, 0));
        drag.OnBeginDrag(new PointerEventData());
        Assert.False(panning.AmSingle);
        Input.mousePosition = camera.WorldToScreenPoint(new Vector3(1.5f, 1, 0));
        drag.OnDrag(new PointerEventData());
        Assert.Equal(new Vector3(1, 1, 0), icon.transform.position);
        // Ending the drag spawns a book at the drop point (1,1) and shows a -1 text. It also sends
        // the icon home to (3,-4), resumes panning and spends one book. The fresh LoadAndSave from
        // Restart still reads 1, so the count was written to the save folder.
        drag.OnEndDrag(new PointerEventData());

        Assert.Equal(new Vector3(1, 1, 0), Tagged("BookMagic").transform.position);
        Assert.Equal("-1", Tagged("TextGeneric").GetComponent<TextMesh>().text);
        Assert.Equal(new Vector3(3, -4, 0), icon.transform.position);
        Assert.True(panning.AmSingle);
        Assert.Equal("1", label.GetComponent<Text>().text);
        Assert.Equal(1, Restart().BookMagic);
    }

    /// <summary>
    /// The enemy touches the shield before pickup, while it is still loose at (5,0,0); nothing is
    /// asserted for that contact.
    /// </summary>
    [Fact]
    public void J18_ShieldSticksToTheCharacterAndExpires()
    {
        var level = Level();
        var player = level.players[0];
        player.Shield_Front_Position = Scenes.New("ShieldPosition", player.gameObject);
        player.Shield_Front_Position.transform.localPosition = new Vector3(0.5f, 0, 0);
        var prefab = Solid("ShieldFront", level.prefabs, "Shield_Front");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<AudioSource>();
        var time = Scenes.New<TextMesh>("Time", prefab);
        var arm = time.gameObject.AddComponent<TimeLifeArm>();
        arm.timeLife = 2;
        arm.MeParent = prefab;
        prefab.AddComponent<Shield>().ChildText = time.gameObject;
        var shield = Object.Instantiate(prefab, new Vector3(5, 0, 0), Quaternion.identity);
        var enemy = Solid("EnemyS", level.root, "EnemieS");
        Contact(shield.transform, enemy);

        Contact(player, shield);
        Assert.Same(player.Shield_Front_Position.transform, shield.transform.parent);
        // (-3.5,0,0) is the front position's local offset of 0.5 added to the player's place, so
        // the shield is moved to the player rather than left at (5,0,0).
        Assert.Equal(new Vector3(-3.5f, 0, 0), shield.transform.position);
        Assert.Equal("2", shield.GetComponentInChildren<TextMesh>().text);
        // Only the spawned copy shows the countdown; the prefab's own TextMesh keeps a null text.
        Assert.Null(time.text);
        Engine.Frame();
        // One frame after pickup the attached shield no longer has a Rigidbody2D.
        Assert.Null(shield.GetComponent<Rigidbody2D>());

        Contact(shield.transform, enemy);
        // Once attached, an enemy hit on the shield leaves the player with speed -2.
        Assert.Equal(-2, player.speed);
        // timeLife 2 counts down once per second: 1 is shown after the first second, and the
        // shield is destroyed after the second while the prefab survives.
        Engine.Run(1);
        Assert.Equal("1", shield.GetComponentInChildren<TextMesh>().text);
        Engine.Run(1);
        Assert.True(shield == null);
        Assert.True(prefab != null);
    }

    [Fact]
    public void J18_KeyOpensALockAndItsDoor()
    {
        var level = Level();
        var player = level.players[0];
        player.KeyPosition = Scenes.New("KeyPosition", player.gameObject);
        var key = Scenes.New("Key", level.root, "KeyYellow");
        key.AddComponent<CapsuleCollider2D>();
        key.AddComponent<Rigidbody2D>();
        key.AddComponent<Keys>();
        var candado = Solid("Candado", level.root, trigger: true);
        var controller = candado.AddComponent<CandadoController>();
        controller.Efect_Candado = level.particle.GetComponent<ParticleSystem>();
        controller.DoorOpen = Scenes.New("DoorOpen", level.root, active: false);
        controller.ReferenceToKey = Scenes.New("ReferenceToKey", level.root, active: false);
        controller.LetreroAuxSound = Scenes.New<AudioSource>("Sound", level.root).gameObject;

        // Being inside the padlock's trigger shows the key hint. Sending OnTriggerExit2D through
        // SendMessage stands for the player leaving, and the hint is hidden again.
        Contact(player, candado);
        Assert.True(controller.ReferenceToKey.activeSelf);
        candado.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        Assert.False(controller.ReferenceToKey.activeSelf);

        // The picked-up key is parented to KeyPosition and becomes a trigger. Its touch with the
        // padlock hides the padlock and shows the open door, and the key is gone after the next
        // frame.
        Contact(player, key);
        Assert.Same(player.KeyPosition.transform, key.transform.parent);
        Assert.True(key.GetComponent<Collider2D>().isTrigger);
        Contact(key.transform, candado);
        Assert.False(candado.activeSelf);
        Assert.True(controller.DoorOpen.activeSelf);
        Engine.Frame();
        Assert.True(key == null);

        var box = Solid("Box", level.root, trigger: true);
        var boxLock = box.AddComponent<BoxCandadoColor>();
        boxLock.Efect_Candado = controller.Efect_Candado;
        boxLock.LetreroAuxSound = controller.LetreroAuxSound;
        // The player alone leaves the colour box closed. Any solid tagged KeyYellow, even one with
        // no Keys component, deactivates it.
        Contact(player, box);
        Assert.True(box.activeSelf);
        Contact(Solid("Key2", level.root, "KeyYellow").transform, box);
        Assert.False(box.activeSelf);
    }

    [Fact]
    public void J18_MagicBookAttacksUntilItsTimeRunsOut()
    {
        var level = Level();
        var player = level.players[0];
        player.EfectAtack = Scenes.New("EfectAtack", player.gameObject, active: false);
        var attack = Scenes.New<TextMesh>("AtackTime", player.EfectAtack).gameObject.AddComponent<TimeAtack>();
        attack.timeLife = 2;
        attack.ParentPlayer = player.gameObject;
        var book = Solid("Book", level.root, "BookMagic");

        // Touching the book sets IsAtack and shows the attack effect; one second later the book is
        // gone and the count reads 1.
        Contact(player, book);
        var animator = player.GetComponent<Animator>();
        Assert.True(animator.GetBool("IsAtack"));
        Assert.True(player.EfectAtack.activeSelf);
        Engine.Run(1);
        Assert.True(book == null);
        Assert.Equal("1", attack.GetComponent<TextMesh>().text);
        var second = Solid("Book2", level.root, "BookMagic");
        // The second book is taken with 1 second left. The attack is still on after 2 more seconds
        // and off after one more, which matches its 2 seconds being added to the 1 remaining. At
        // the end the effect is hidden and timeLife is back at 2.
        Contact(player, second);
        Engine.Run(2);
        Assert.True(animator.GetBool("IsAtack"));
        Engine.Run(1);
        Assert.False(animator.GetBool("IsAtack"));
        Assert.False(player.EfectAtack.activeSelf);
        Assert.Equal(2, attack.timeLife);
    }

    [Fact]
    public void J18_TimePotionSlowsTimeUntilItsCountEnds()
    {
        var level = Level();
        var canvas = Scenes.New("PotionTimeCanvas", level.root, active: false);
        canvas.AddComponent<PotionTimeCanvas>().TextTimeLife = canvas.AddComponent<TextMesh>();
        GameObject Potion(int steps)
        {
            var potion = Solid("Potion", level.root);
            var time = potion.AddComponent<PotionTime>();
            time.TimeScale = 0.5f;
            time.TiempoADar = steps;
            // SendMessage hands the countdown canvas to the potion before it is touched.
            potion.SendMessage("SetPosition", canvas);
            return potion;
        }

        Contact(level.players[0], Potion(4));
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(canvas.activeSelf);
        // Time.timeScale stays at 0.5 the whole time, yet the count of 4 ends between 3.95 and
        // 4.15 seconds of Engine.Run. The count therefore does not slow down with the potion's own
        // scale.
        Engine.Run(1.05f);
        Assert.Equal("3", canvas.GetComponent<TextMesh>().text);
        Engine.Run(2.9f);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(canvas.activeSelf);

        // A second potion drunk after the first has ended starts fresh: its count of 2 ends
        // between 1.9 and 2.1 seconds.
        Contact(level.players[0], Potion(2));
        Engine.Run(1.9f);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J19_CharacterOnTheUpButtonTogglesTheDoor()
    {
        var root = Scenes.New("Level", null);
        var down = Scenes.New("BotonDown", root, active: false);
        down.AddComponent<AudioSource>();
        var animator = down.AddComponent<Animator>();
        var door = down.AddComponent<BotonPuerta>();
        var up = Solid("BotonUp", root);
        up.AddComponent<AudioSource>();
        var button = up.AddComponent<BotonPuertaUp>();
        button.BotonDown = down;
        button.BotonDownSprite = Scenes.New("BotonDownSprite", root, active: false);
        Engine.Frame();

        // A Player-tagged solid on the up button swaps it for the down button and its sprite, and
        // sets IsTurn.
        Contact(Solid("Player", root, "Player").transform, up);
        Assert.True(down.activeSelf && button.BotonDownSprite.activeSelf);
        Assert.False(up.activeSelf);
        Assert.True(animator.GetBool("IsTurn"));
        // Each IsClicked flips the door animation, from IsTurn to IsTurnInverse and back.
        door.IsClicked();
        Assert.False(animator.GetBool("IsTurn"));
        Assert.True(animator.GetBool("IsTurnInverse"));
        door.IsClicked();
        Assert.True(animator.GetBool("IsTurn"));

        var open = Scenes.New("OpenDoor", root, active: false);
        var openAnimator = open.AddComponent<Animator>();
        // BeginOpen is set before activation, so the first frame already sets IsTurn without any
        // click.
        open.AddComponent<BotonPuerta>().BeginOpen = true;
        open.SetActive(true);
        Engine.Frame();
        Assert.True(openAnimator.GetBool("IsTurn"));
    }

    [Fact]
    public void J20_BonusChestSpawnsAndPaysBronzeCoins()
    {
        var level = Level();
        var chest = Solid("Cofre", level.prefabs, "Cofre");
        chest.AddComponent<Animator>();
        chest.AddComponent<AudioSource>();
        var open = chest.AddComponent<CofreCoinOpen>();
        open.TextReference = level.textPoints;
        open.EfectCoin = level.particle.GetComponent<ParticleSystem>();
        var spawner = Scenes.New<ControllerCofreCoins>("Cofres", level.root);
        spawner.CofreCoin = chest;
        // The first two values bound the chest's x and the third gives its y, as the checks below
        // show; the fourth value is not checked.
        spawner.SpawnPosition4 = new float[] { -2, 2, 1, 0 };
        spawner.ProbaSpawn = 99;

        // No chest exists at 4.9 seconds, and exactly one exists by 10.1 seconds.
        Engine.Run(4.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Cofre"));
        Engine.Run(5.2f);
        var spawned = Tagged("Cofre");
        Assert.InRange(spawned.transform.position.x, -2, 2);
        Assert.Equal(1, spawned.transform.position.y);

        Contact(level.players[0], spawned);
        // Touching the chest triggers ChestOpen; the chest is destroyed within 1.1 seconds.
        Assert.Contains("ChestOpen", spawned.GetComponent<Animator>().triggers);
        Engine.Run(1.1f);
        Assert.True(spawned == null);
        Engine.Run(1.5f);
        // The bronze coin text has the form ": n", as J14 shows, so Substring(2) drops the prefix;
        // the chest paid between 1 and 15 coins.
        Assert.InRange(int.Parse(level.scene.textCoinBronzeCanvasInit.text.Substring(2)), 1, 15);
    }
}
