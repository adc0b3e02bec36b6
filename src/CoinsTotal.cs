/*
 * Shows the shared coinsBronze balance in this object's Text; AddCoinTotal changes the balance,
 * calls Guardar and refreshes the label through ActuText, which is public so the label can be
 * refreshed alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsTotal : MonoBehaviour
{
    Text CoinTotal;
    void Awake()
    {
        CoinTotal = GetComponent<Text>();
    }
    void Start()
    {
        CoinTotal.text = string.Empty + LoadAndSave.loadAndSave.coinsBronze;
    }
    public void AddCoinTotal(int value)
    {
        LoadAndSave.loadAndSave.coinsBronze += value;
        LoadAndSave.loadAndSave.Guardar();

        ActuText();
    }
    public void ActuText()
    {
        CoinTotal.text = string.Empty + LoadAndSave.loadAndSave.coinsBronze;
    }
}
