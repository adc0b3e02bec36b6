using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Shop : GameTest
{
    readonly GameObject root;

    /// <summary>
    /// The root starts inactive so every component under it is wired up before Unity runs any of
    /// its startup code, which happens only when Button or a test activates the root.
    /// </summary>
    public Shop() => root = Scenes.New("Shop", null, active: false);

    T Label<T>(string name, GameObject itemDrag = null) where T : Component, new()
    {
        var label = Scenes.New<T>(name, root);
        label.gameObject.AddComponent<Text>();
        // Only label types with a field named itemDrag receive the drag object; for other types
        // the lookup returns null and nothing is set.
        label.GetType().GetField("itemDrag")?.SetValue(label, itemDrag);
        return label;
    }

    BuyItem Button(GameObject item, int price)
    {
        var buy = Scenes.New<BuyItem>("Buy", root);
        buy.gameObject.AddComponent<AudioSource>();
        buy.ItemBuy = item;
        buy.TextCoinTotal = Label<CoinsTotal>("CoinsTotal").gameObject;
        // The template sits under an inactive holder, so FindGameObjectsWithTag, which returns
        // only active objects, finds just the spawned popups and never the template.
        var prefabs = Scenes.New("Prefabs", root, active: false);
        buy.TextGeneric = Scenes.New("TextGeneric", prefabs, "TextGeneric");
        buy.TextGeneric.AddComponent<Text>();
        // The marker text shows when a popup got no translated message, as in the French case.
        buy.TextGeneric.GetComponent<Text>().text = "prefab";
        buy.Precio = price;
        root.SetActive(true);
        return buy;
    }

    /// <summary>
    /// Reads the first Text on the component's object or its children.
    /// </summary>
    static string Text(Component c) => c.GetComponentInChildren<Text>().text;

    static string Popup() => Tagged("TextGeneric").GetComponent<Text>().text;

    [Fact]
    public void J09_BuyingSpendsCoinsAndAddsTheItem()
    {
        // With 25 coins and a price of 10, one purchase leaves 15 coins and one shield.
        save.coinsBronze = 25;
        var buy = Button(Label<ShieldUpTotal>("ShieldUpTotal").gameObject, 10);
        buy.BuyItemBoton();

        Assert.Equal(1, save.ShielUp);
        Assert.Equal(15, save.coinsBronze);
        Assert.Equal("1", Text(buy.ItemBuy.transform));
        // Expected popups are "+1" under the button and a red "-10" under the coin total.
        var texts = GameObject.FindGameObjectsWithTag("TextGeneric").Select(t => t.GetComponent<Text>()).ToArray();
        Assert.Equal(new[] { "+1", "-10" }, texts.Select(t => t.text));
        Assert.Same(buy.transform, texts[0].transform.parent);
        Assert.Same(buy.TextCoinTotal.transform, texts[1].transform.parent);
        Assert.Equal(Color.red, texts[1].color);
        // After 1.1 seconds both popups are gone, and Restart shows the new counts were saved.
        Engine.Run(1.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("TextGeneric"));
        var saved = Restart();
        Assert.Equal((1, 15), (saved.ShielUp, saved.coinsBronze));
    }

    [Fact]
    public void J09_TooFewCoinsSpendNothingAndSaySoInTheLanguage()
    {
        // A balance equal to the price is enough, so the first purchase succeeds and leaves 0
        // coins. Every later purchase fails and changes nothing.
        save.coinsBronze = 10;
        var buy = Button(Label<PotionTimeTotal>("PotionTimeTotal").gameObject, 10);
        buy.BuyItemBoton();
        Assert.Equal((1, 0), (save.potionsTime, save.coinsBronze));

        // Waiting lets the previous popup expire, so Popup reads only the newest one.
        Engine.Run(1.1f);
        buy.BuyItemBoton();
        Assert.Equal((1, 0), (save.potionsTime, save.coinsBronze));
        Assert.Equal("Insufficient coins", Popup());
        Engine.Run(1.1f);
        save.IdiomaActual = "Spanish";
        buy.BuyItemBoton();
        Assert.Equal("Monedas insuficientes", Popup());
        Engine.Run(1.1f);
        save.IdiomaActual = "French";
        buy.BuyItemBoton();
        Assert.Equal("prefab", Popup());
    }

    [Fact]
    public void J10_LabelsShowSavedCountsAndDragItemsOnlyWhenOwned()
    {
        // A drag object is active only while its count is above zero, so the book (2) is shown and
        // the shield (0) is hidden.
        save.coinsBronze = 7;
        save.cantStarts = 4;
        save.BookMagic = 2;
        save.ShielFront = 0;
        var bookDrag = Scenes.New("BookMagicDrag", root);
        var shieldDrag = Scenes.New("ShieldFrontDrag", root);
        var coins = Label<CoinsTotal>("CoinsTotal");
        var stars = Label<StartsTotal>("StartsTotal");
        var book = Label<BookMagicTotal>("BookMagicTotal", bookDrag);
        var shield = Label<ShieldFrontTotal>("ShieldFrontTotal", shieldDrag);
        root.SetActive(true);
        Engine.Frame();
        Assert.Equal(("7", "4", "2", "0"), (Text(coins), Text(stars), Text(book), Text(shield)));
        Assert.True(bookDrag.activeSelf);
        Assert.False(shieldDrag.activeSelf);

        // 7+3=10 and 4+1=5. The shield goes from 0 to 1 and appears; the book goes from 2 to 0 and
        // is hidden.
        coins.AddCoinTotal(3);
        stars.AddCoinTotal(1);
        shield.AddItemTotal(1);
        book.AddItemTotal(-2);
        Assert.Equal(("10", "5", "0", "1"), (Text(coins), Text(stars), Text(book), Text(shield)));
        Assert.True(shieldDrag.activeSelf);
        Assert.False(bookDrag.activeSelf);
        var saved = Restart();
        Assert.Equal((10, 5, 0, 1), (saved.coinsBronze, saved.cantStarts, saved.BookMagic, saved.ShielFront));
    }

    [Fact]
    public void J10_DragItemCounterSpendsByTheItemsName()
    {
        // The counter is chosen by its drag object's name: "PotionTimeDrag" spends potionsTime
        // from 1 to 0. An unknown name leaves the "?" text and the drag object untouched.
        save.potionsTime = 1;
        var potion = Label<CantDragItems>("PotionCount");
        // The field is set directly because Label passed null.
        potion.itemDrag = Scenes.New("PotionTimeDrag", root);
        var unknown = Label<CantDragItems>("OtherCount");
        unknown.itemDrag = Scenes.New("OtherDrag", root);
        unknown.GetComponent<Text>().text = "?";
        root.SetActive(true);
        Engine.Frame();
        Assert.Equal("1", Text(potion));
        Assert.True(potion.itemDrag.activeSelf);

        potion.ResCantItem();
        unknown.ResCantItem();
        Assert.Equal("0", Text(potion));
        Assert.False(potion.itemDrag.activeSelf);
        Assert.Equal("?", Text(unknown));
        Assert.True(unknown.itemDrag.activeSelf);
        Assert.Equal(0, Restart().potionsTime);
    }
}
