/*
 * Each frame checks for Escape, which is also the Android back button: on the "PORTADA" scene it
 * quits the application, and on any other scene it loads NameSceneToLoad, set in the Inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerBotonBack : MonoBehaviour
{
   public string NameSceneToLoad;

   void Update()
   {
      if (Input.GetKeyDown(KeyCode.Escape))
      {
         if (SceneManager.GetActiveScene().name == "PORTADA")
         {
            Application.Quit();
         }
         else
         {
            UploadScene(NameSceneToLoad);
         }
      }
   }

   void UploadScene(string NameSceneToLoad)
   {
      SceneManager.LoadScene(NameSceneToLoad);
   }
}
