/*
 * Shop button handler: BuyItemBoton checks the shared coinsBronze balance against Precio. On
 * success it sends AddItemTotal(1) to ItemBuy, deducts the price, calls Guardar and floats a "+1"
 * label and a red "-Precio" label. Otherwise it plays the refusal clip and floats an
 * insufficient-coins message in the current language. Each label is a TextGeneric copy destroyed
 * after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItem : MonoBehaviour
{
    public GameObject ItemBuy;
    public GameObject TextGeneric;
    public int Precio;
    public GameObject TextCoinTotal;
    public AudioClip EfectBuy;
    public AudioClip EfectNoBuy;

    int totalRestCoin;

    public void BuyItemBoton()
    {
        // A price equal to the balance is accepted: with 30 coins and Precio 30 the rest is 0, so
        // the purchase goes ahead and leaves 0.
        totalRestCoin = LoadAndSave.loadAndSave.coinsBronze - Precio;
        if (totalRestCoin >= 0)
        {
            GetComponent<AudioSource>().clip = EfectBuy;
            GetComponent<AudioSource>().Play();
            //Add items
            ItemBuy.SendMessage("AddItemTotal", 1);
            // Restar Monedas
            LoadAndSave.loadAndSave.coinsBronze -= Precio;
            LoadAndSave.loadAndSave.Guardar();

            GameObject changeItem = Instantiate(TextGeneric, transform.position, Quaternion.identity);
            changeItem.transform.SetParent(gameObject.transform);
            changeItem.GetComponent<Text>().text = "+1";
            Destroy(changeItem, 1.0f);

            // Parented under TextCoinTotal so the deduction appears beside the balance display
            // rather than beside the button.
            GameObject RestCoin = Instantiate(TextGeneric, TextCoinTotal.transform.position, Quaternion.identity);
            RestCoin.transform.SetParent(TextCoinTotal.transform);
            RestCoin.GetComponent<Text>().color = Color.red;
            RestCoin.GetComponent<Text>().text = "-"+Precio;
            Destroy(RestCoin, 1.0f);
        }else
        {
            GetComponent<AudioSource>().clip = EfectNoBuy;
            GetComponent<AudioSource>().Play();

            GameObject PopCoin = Instantiate(TextGeneric, transform.position, Quaternion.identity);
            PopCoin.transform.SetParent(gameObject.transform);
            PopCoin.GetComponent<Text>().fontSize = 40;
            PopCoin.GetComponent<Text>().color = new Color(0.5f, 0.32f, 0.091f);

            // Only Spanish and English are handled; for any other IdiomaActual the popup keeps
            // whatever text the TextGeneric prefab already has.
            if (LoadAndSave.loadAndSave.IdiomaActual == "Spanish")
            {
                PopCoin.GetComponent<Text>().text = "Monedas insuficientes";
            }
            else if (LoadAndSave.loadAndSave.IdiomaActual == "English")
            {
                PopCoin.GetComponent<Text>().text = "Insufficient coins";
            }
            Destroy(PopCoin, 1.0f);
        }        
    }
}
