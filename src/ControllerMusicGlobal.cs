/*
 * When the saved music setting is off, disables the AudioSource on each listed object that has
 * one; otherwise changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ControllerMusicGlobal : MonoBehaviour {
	
	public GameObject[] ObjectsConAudio;

	void Start () {
	if (LoadAndSave.loadAndSave.Music)
			return;
		foreach (GameObject ObjectConAudio in ObjectsConAudio) {
			if(ObjectConAudio.GetComponent<AudioSource> () !=null)
			ObjectConAudio.GetComponent<AudioSource> ().enabled = false;
				
		}
	}
}
