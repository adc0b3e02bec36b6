/*
 * Shows a short Spanish or English message on this object's UI Text for star or score events, then
 * clears it and deactivates its own GameObject. Each public call plays the effect clip and starts
 * a coroutine that picks the string by the language cached in Start. The coroutine holds the text
 * for TimeLifeText seconds and then empties it. After deactivation the object has to be re-enabled
 * before the next call, because Unity cannot start a coroutine on an inactive object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class MSMForScore : MonoBehaviour
{
   /// <summary>
   /// Read from LoadAndSave once in Start, so a language change later in the same scene is not seen
   /// here.
   /// </summary>
   string idiomaActual;
   Text TextForSituation;
   public float TimeLifeText;
   public AudioClip Efect_Sound;

   [Header("For win 1 start")]
   public string FirtsSpanish;
   public string FirtsEnglish;
   [Header("For win 2 start")]
   public string SecondSpanish;
   public string SecondEnglish;
   [Header("For win 3 start")]
   public string ThirdSpanish;
   public string ThirdEnglish;
   [Header("For total points")]
   public string AwesomeSpanish;
   public string AwesomeEnglish;

   void Awake()
   {
      TextForSituation = GetComponent<Text>();
   }
   void Start()
   {
      idiomaActual = LoadAndSave.loadAndSave.IdiomaActual;
   }
   /// <summary>
   /// The clip is reassigned on every call because all four events share this AudioSource.
   /// </summary>
   void EfectSound()
   {
      GetComponent<AudioSource>().clip = Efect_Sound;
      GetComponent<AudioSource>().Play();
   }
   public void FirstCallSituation()
   {
      EfectSound();
      StartCoroutine(FirstSituation());
   }
   public void SecondCallSituation()
   {
      EfectSound();
      StartCoroutine(SecondSituation());
   }
   public void ThirdCallSituation()
   {
      EfectSound();
      StartCoroutine(ThirdSituation());
   }
   public void AwesomeCallSituation()
   {
      EfectSound();
      StartCoroutine(AwesomeSituation());
   }
   IEnumerator FirstSituation()
   {
      // The one-star message waits 0.2 seconds before it appears; the other three messages show
      // immediately.
      yield return new WaitForSeconds(.2f);
      // A language other than "Spanish" or "English" leaves the text as it was, while the timer
      // and deactivation still run.
      if (idiomaActual == "Spanish")
      {
         TextForSituation.text = FirtsSpanish;
      }
      else if (idiomaActual == "English")
      {
         TextForSituation.text = FirtsEnglish;
      }
      yield return new WaitForSeconds(TimeLifeText);
      TextForSituation.text = string.Empty;

      // Deactivating the object also stops any other of its coroutines that are still running.
      gameObject.SetActive(false);
   }
   IEnumerator SecondSituation()
   {
      if (idiomaActual == "Spanish")
      {
         TextForSituation.text = SecondSpanish;
      }
      else if (idiomaActual == "English")
      {
         TextForSituation.text = SecondEnglish;
      }
      yield return new WaitForSeconds(TimeLifeText);
      TextForSituation.text = string.Empty;

      this.gameObject.SetActive(false);
   }
   IEnumerator ThirdSituation()
   {
      if (idiomaActual == "Spanish")
      {
         TextForSituation.text = ThirdSpanish;
      }
      else if (idiomaActual == "English")
      {
         TextForSituation.text = ThirdEnglish;
      }

      yield return new WaitForSeconds(TimeLifeText);
      TextForSituation.text = string.Empty;

      this.gameObject.SetActive(false);
   }

   IEnumerator AwesomeSituation()
   {
      if (idiomaActual == "Spanish")
      {
         TextForSituation.text = AwesomeSpanish;
      }
      else if (idiomaActual == "English")
      {
         TextForSituation.text = AwesomeEnglish;
      }
      yield return new WaitForSeconds(TimeLifeText);
      TextForSituation.text = string.Empty;

      this.gameObject.SetActive(false);
   }
}
