/*
 * Opens or closes a settings panel on alternate presses, and stores a chosen language through
 * LoadAndSave before reloading the "PORTADA" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfigurationBoton : MonoBehaviour
{
   public GameObject panelConfig;
   bool IsClick;

   public void BotonConfig()
   {
      if (!IsClick)
      {
         IsClick = true;
         panelConfig.SetActive(true);
      }
      else
      {
         IsClick = false;
         panelConfig.SetActive(false);
      }
   }

   public void ChanceToIdiom(string idiom)
   {
      // The language is set and saved before the reload, so the new scene reads the updated value.
      LoadAndSave.loadAndSave.IdiomaActual = idiom;
      LoadAndSave.loadAndSave.Guardar();
      SceneManager.LoadScene("PORTADA");
   }
}
