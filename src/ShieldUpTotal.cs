/*
 * Shows the ShielUp count held on the shared LoadAndSave instance in this object's Text, and keeps
 * the optional itemDrag object active only while that count is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldUpTotal : MonoBehaviour
{
    Text ItemText;
    public GameObject itemDrag;

    void Awake()
    {
        ItemText = GetComponent<Text>();
    }
    void Start()
    {
        CheckCant();
        ItemText.text = string.Empty + LoadAndSave.loadAndSave.ShielUp;
    }
    public void AddItemTotal(int value)
    {
        LoadAndSave.loadAndSave.ShielUp += value;
        LoadAndSave.loadAndSave.Guardar();
        // Rerunning Start redoes the itemDrag check and the label, so a count that crosses zero
        // changes visibility at once.
        Start();
    }
    void CheckCant()
    {
        if (itemDrag != null)
        {
            if (LoadAndSave.loadAndSave.ShielUp > 0)
            {
                itemDrag.SetActive(true);
            }
            else
            {
                itemDrag.SetActive(false);
            }
        }
    }
}
