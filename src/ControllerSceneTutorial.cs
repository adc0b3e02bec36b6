/*
 * Skip button: plays the click through the scene controller's AudioSource, hides this tutorial and
 * clears InitTuto, releasing initScene's wait.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerSceneTutorial : MonoBehaviour {
	public ControllerScene ControllerSceneMain;
	public AudioClip BotonClick;
	public void ButtonSkip(){
		ControllerSceneMain.GetComponent<AudioSource> ().clip = BotonClick;
		ControllerSceneMain.GetComponent<AudioSource> ().Play ();
		this.gameObject.SetActive (false);
		ControllerSceneMain.InitTuto = false;
	}
}
