/*
 * Controls a level-select screen. Start mutes the camera music when LoadAndSave has music off,
 * hides canvasNormal and shows it again after 0.8 seconds, then lights star images from the
 * world-1 star count. Both button handlers share the same exit: a click sound, the "chanceScene"
 * trigger, a hidden canvas, and a one-second coroutine. That coroutine either loads the scene
 * directly or activates canvasLoading and sends it the scene name. Subclasses override Start to
 * read a different star array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControllerScene_PortNormal : MonoBehaviour
{
   public RawImage[] starts1_0;

   public Animator animNormal;
   public GameObject canvasNormal;

   public GameObject canvasLoading;

   public AudioClip BotonClick;

   #region ================ CANVAS PORTADANORMAL ===============
   /// <summary>
   /// Virtual so that subclasses can swap the star source; the shown overrides do not call base, so
   /// they repeat the music and canvas steps themselves.
   /// </summary>
   public virtual void Start()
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
      if (LoadAndSave.loadAndSave.numberStartsWorld_1[0] > 0)
      {
         // A stored count of 3 whitens starts1_0[0] through [2]; images beyond the count keep the
         // colour set in the scene.
         for (int i = 0; i < LoadAndSave.loadAndSave.numberStartsWorld_1[0]; i++)
         {
            starts1_0[i].color = new Color(1, 1, 1);
         }
      }
   }
   public void ChanceScene(string scene)
   {
      // Music
      GetComponent<AudioSource>().clip = BotonClick;
      GetComponent<AudioSource>().Play();

      // Animator Exit Portada Normal
      animNormal.SetTrigger("chanceScene");

      // Disable canvasNormal
      canvasNormal.SetActive(false);

      StartCoroutine(chanceToSceneCoroutine(scene));
   }
   IEnumerator chanceToSceneCoroutine(string scene)
   {
      // Time
      yield return new WaitForSeconds(1);

      // Chance scene
      SceneManager.LoadScene(scene);
   }
   void OncanvasNormal()
   {
      canvasNormal.SetActive(true);
   }
   /// <summary>
   /// Same exit sequence as ChanceScene, except that the scene is handed to the loading canvas
   /// rather than loaded here.
   /// </summary>
   public void ChanceSceneWithLoading(string scene)
   {
      // Music
      GetComponent<AudioSource>().clip = BotonClick;
      GetComponent<AudioSource>().Play();

      // Animator Exit Portada Normal
      animNormal.SetTrigger("chanceScene");

      // Disable canvasNormal
      canvasNormal.SetActive(false);

      StartCoroutine(chanceToSceneCoroutineWithLoading(scene));
   }
   IEnumerator chanceToSceneCoroutineWithLoading(string scene)
   {
      // Time
      yield return new WaitForSeconds(1);

      canvasLoading.SetActive(true);

      // The canvas is activated first, then the scene name goes to whichever component on it
      // defines a ThisScene method.
      canvasLoading.SendMessage("ThisScene", scene);
   }
   #endregion
}
