/*
 * Runs the "PORTADA" scene. On start it stops the camera's music if LoadAndSave has music off,
 * hides the main canvas, and shows it again 0.8 seconds later. The scene-change button plays a
 * click, fires the "chanceScene" trigger, hides the canvas, and loads the target scene after a
 * one-second coroutine wait. Two more buttons open the leaderboard and achievements through
 * ManagerGooglePlayGames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScenePortada : MonoBehaviour
{
    [Header("References to PORTADA")]
    public GameObject canvasMain;
    public Animator animMain;

    public GameObject canvasLoading;

    public AudioClip BotonClick;

    #region ================ CANVAS PORTADA ===============
    public void Start()
    {
        // Music /////////////////////////////////////////////////////////////////
        if (!LoadAndSave.loadAndSave.Music)
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
        ///////////////////////////////////////////////////////////////////////////

        // Disable  Canvas_Main
        canvasMain.SetActive(false);

        // Active canvasMain
        Invoke("OncanvasMain", 0.8f);
    }
    public void ChanceScene(string sceneToLoad)
    {
        // Music
        GetComponent<AudioSource>().clip = BotonClick;
        GetComponent<AudioSource>().Play();

        // Animator Discover Portada
        animMain.SetTrigger("chanceScene");

        // Disable Canvas
        canvasMain.SetActive(false);

        // The one-second wait lets the click sound and exit animation play before LoadScene
        // replaces the scene.
        StartCoroutine(chanceToSceneCoroutine(sceneToLoad));
    }
    IEnumerator chanceToSceneCoroutine(string sceneToLoad)
    {
        // Time
        yield return new WaitForSeconds(1);

        // Chance scene
        SceneManager.LoadScene(sceneToLoad);
    }
    void OncanvasMain()
    {
        canvasMain.SetActive(true);
    }
    public void Ranking()
    {
        ManagerGooglePlayGames.managerGooglePlayGames.ShowLeaderBoard();
    }
    public void Logros()
    {
        ManagerGooglePlayGames.managerGooglePlayGames.ShowAchievementsUI();
    }
    #endregion
}
