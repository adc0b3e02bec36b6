/*
 * Flips the saved music setting, saves it, and reloads "PORTADA". At start and after each toggle
 * it sets the icon sprite, and enables or disables this object's AudioListener to match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MusicOnOff : MonoBehaviour
{
   AudioListener audioListener;
   public Image IconMusic;
   public Sprite IconMusicOff;
   public Sprite IconMusicOn;

   void Awake()
   {
      audioListener = GetComponent<AudioListener>();
   }
   void Start()
   {
      CheckStateMusic();
   }
   public void OnOffMusic()
   {
      LoadAndSave.loadAndSave.Music = !LoadAndSave.loadAndSave.Music;
      LoadAndSave.loadAndSave.Guardar();
      CheckStateMusic();
      SceneManager.LoadScene("PORTADA");
   }

   private void CheckStateMusic()
   {
      if (LoadAndSave.loadAndSave.Music)
      {
         // IconMusic is optional; without it, only the listener state changes.
         if (IconMusic != null)
         {
            IconMusic.sprite = IconMusicOn;
         }
         audioListener.enabled = true;
      }
      else
      {
         if (IconMusic != null)
         {
            IconMusic.sprite = IconMusicOff;
         }
         audioListener.enabled = false;
      }
   }
}
