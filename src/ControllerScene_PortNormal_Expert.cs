/*
 * Level-select variant whose Start lights stars from the expert world-1 count; music, the canvas
 * delay and scene changes behave as in ControllerScene_PortNormal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScene_PortNormal_Expert : ControllerScene_PortNormal
{
    public override void Start()
    {
        // Music /////////////////////////////////////////////////////////////////
        if (!LoadAndSave.loadAndSave.Music)
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
        ///////////////////////////////////////////////////////////////////////////

        // Disable canvasNormal
        canvasNormal.SetActive(false);

        // Active canvasNormal
        Invoke("OncanvasNormal", 0.8f);

        // Stars
        if (LoadAndSave.loadAndSave.numberStartsWorld_1_Expert[0] > 0)
        {
            for (int i = 0; i < LoadAndSave.loadAndSave.numberStartsWorld_1_Expert[0]; i++)
            {
                starts1_0[i].color = new Color(1, 1, 1);
            }
        }
    }
}
