using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Waits TimeSceneSplash seconds, then fades a black panel to full opacity and loads the main menu.
/// </summary>
public class Splash_Scene : MonoBehaviour
{

    public GameObject PanelDesvanecer;
    public float RateAlpha; // Rate de densidad opacity
    public float TimeSceneSplash; // Tiempo de duracion de la Scene
    private float Alpha;  // Porecenatje de la opacity
    private bool DesvanecerScene; // Evitar Update Excesivo

    private void Start()
    {
        StartCoroutine(Splash());
    }

    private void Update()
    {

        if (DesvanecerScene)
        {
            PanelDesvanecer.GetComponent<Image>().color = new Color(0f, 0f, 0f, Alpha); // Color negro semitranparente
            // Alpha grows each frame, not each second, so the fade speed depends on frame rate: a
            // RateAlpha of 0.02 turns the panel opaque after 50 frames.
            Alpha += RateAlpha; ///Aumentar la opacidad con estte Rate

            if (Alpha >= 1)
            {
                SceneManager.LoadScene(1); // Indice 1 - main Menu
            }
        }
    }
    private IEnumerator Splash()
    {
        yield return new WaitForSeconds(TimeSceneSplash);
        DesvanecerScene = true;
    }
}
