/*
 * Rewrites the attached TextMesh every frame with ControllerScene's cantPlayers count.
 */
using UnityEngine;

public class IndicatorCantWarriors : MonoBehaviour
{
    TextMesh myText;

    void Awake()
    {
        myText = GetComponent<TextMesh>();
    }
    void Update()
    {
        myText.text = string.Empty + ControllerScene.controllerScene.cantPlayers;
    }
}
