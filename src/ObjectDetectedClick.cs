/*
 * Routes pointer clicks by this object's tag. On "Player" it plays a sound and starts the linked
 * PlayerController on the first click. On "Turn" it toggles the linked TurnController when the
 * scene's cellPoints reach the turn's cost or the turn is already on; otherwise it shows a red
 * warning text for 1.2 seconds. On "Help" it toggles an info bubble.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectDetectedClick : MonoBehaviour, IPointerClickHandler
{
   public PlayerController playerController;
   public TurnController turnController;

   [Header("References to GameObjects")]
   public GameObject BurbujaInformation;
   bool ControlHelp;
   public GameObject TextGeneric;

   [Header("References to Audio")]
   public AudioClip Player_Touch;
   public AudioClip Turn_Clip;
   public AudioClip Turn_Error;
   bool WasFirstTouchPlayer;
   public bool WasTouchTurn;

   public void OnPointerClick(PointerEventData eventData)
   {
      if (gameObject.tag == "Player" && playerController != null)
      {
         GetComponent<AudioSource>().clip = Player_Touch;
         GetComponent<AudioSource>().Play();
         // The sound plays on every click, but IsClicked is set only once, so later clicks do not
         // restart a player that has stopped.
         if (WasFirstTouchPlayer)
         {
            return;
         }
         playerController.IsClicked = true;
         WasFirstTouchPlayer = true;

         return;
      }

      if (gameObject.tag == "Turn" && turnController != null)
      {
         // WasTouchTurn lets an active turn be switched back off regardless of points. With 3
         // points and a cost of 5, an inactive turn is refused, but an active one still toggles
         // off. No points are deducted here.
         if (ControllerScene.controllerScene.cellPoints >= turnController.cellPoints || WasTouchTurn)
         {
            GetComponent<AudioSource>().clip = Turn_Clip;
            GetComponent<AudioSource>().Play();
            turnController.IsClicked();
            WasTouchTurn = !WasTouchTurn;
         }
         else if (ControllerScene.controllerScene.cellPoints < turnController.cellPoints)
         {
            GetComponent<AudioSource>().clip = Turn_Error;
            GetComponent<AudioSource>().Play();

            GameObject pointsFew = Instantiate(TextGeneric, transform.position, Quaternion.identity);
            pointsFew.GetComponent<TextMesh>().color = new Color(.6415f, .1176f, .1176f);
            pointsFew.GetComponent<TextMesh>().fontSize = 35;

            if (LoadAndSave.loadAndSave.IdiomaActual == "Spanish")
            {
               pointsFew.GetComponent<TextMesh>().text = "Faltan puntos";
            }
            else if (LoadAndSave.loadAndSave.IdiomaActual == "English")
            {
               pointsFew.GetComponent<TextMesh>().text = "Few points";
            }
            Destroy(pointsFew, 1.2f);
         }

         return;
      }

      if (gameObject.tag == "Help")
      {
         if (!ControlHelp)
         {
            BurbujaInformation.SetActive(true);
         }
         else
         {
            BurbujaInformation.SetActive(false);
         }

         ControlHelp = !ControlHelp;
         // The Help object's Animator is disabled on the first click and never re-enabled here.
         GetComponent<Animator>().enabled = false;
      }
   }
}
