using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J09_Shop : GameTest
{
    [Fact]
    public void J09_BuyingSpendsCoinsAndAddsTheItem()
    {
        var root = Scenes.New("Shop", null);
        var coins = Scenes.New<CoinsTotal>("CoinsTotal", root, false);
        coins.gameObject.AddComponent<Text>();
        var item = Scenes.New<BookMagicTotal>("BookMagicTotal", root, false);
        item.gameObject.AddComponent<Text>();
        var buy = Scenes.New<BuyItem>("BuyBook", root);
        buy.gameObject.AddComponent<AudioSource>();
        buy.ItemBuy = item.gameObject;
        buy.TextCoinTotal = coins.gameObject;
        buy.TextGeneric = Scenes.New<Text>("TextGeneric", Scenes.New("Prefabs", root, active: false)).gameObject;
        buy.Precio = 10;
        coins.gameObject.SetActive(true);
        item.gameObject.SetActive(true);
        save.coinsBronze = 15;

        buy.BuyItemBoton();

        Assert.Equal(1, save.BookMagic);
        Assert.Equal(5, save.coinsBronze);
        Assert.Contains("\"coinsBronze\":5", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "partida.json")));
        Assert.Equal("1", item.GetComponent<Text>().text);
        Assert.Equal("+1", buy.transform.GetComponentInChildren<Text>().text);
    }
}
