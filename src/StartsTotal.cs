/*
 * Shows the shared cantStarts count in this object's Text; AddCoinTotal adds to cantStarts, calls
 * Guardar and refreshes the label through the public ActuText.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartsTotal : MonoBehaviour
{
    Text StartTotal;
    void Awake()
    {
        StartTotal = GetComponent<Text>();
    }
    void Start()
    {
        StartTotal.text = string.Empty + LoadAndSave.loadAndSave.cantStarts;
    }
    public void AddCoinTotal(int value)
    {
        LoadAndSave.loadAndSave.cantStarts += value;
        LoadAndSave.loadAndSave.Guardar();
        ActuText();
    }
    public void ActuText()
    {
        StartTotal.text = string.Empty + LoadAndSave.loadAndSave.cantStarts;
    }
}
