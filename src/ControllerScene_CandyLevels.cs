/*
 * Repeats the base level-select start-up, but lights the star images from the world-2 count; scene
 * changes come from ControllerScene_PortNormal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScene_CandyLevels : ControllerScene_PortNormal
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
      if (LoadAndSave.loadAndSave.numberStartsWorld_2[0] > 0)
      {
         // Each star earned whitens one RawImage. A count of 2 colours starts1_0[0] and [1].
         for (int i = 0; i < LoadAndSave.loadAndSave.numberStartsWorld_2[0]; i++)
         {
            starts1_0[i].color = new Color(1, 1, 1);
         }
      }
   }
}
