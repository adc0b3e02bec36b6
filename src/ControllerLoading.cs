using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading canvas: it gets the scene name by ThisScene and loads that scene.
/// </summary>
public class ControllerLoading : MonoBehaviour
{
    public void ThisScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
