/*
 * When the player touches this button, it plays its own and the down button's sounds, shows the
 * down button and its sprite, and sends it IsClicked. It then hides itself.
 */
using UnityEngine;

public class BotonPuertaUp : MonoBehaviour {

     public GameObject BotonDown;
     public GameObject BotonDownSprite;
	 private AudioSource audioSource;

	void Awake () 
    {
		audioSource = GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
      if (other.collider.CompareTag("Player"))
      {
      	BotonDown.GetComponent<AudioSource>().Play();
      	audioSource.Play();

		BotonDown.SetActive(true);
      	BotonDownSprite.SetActive(true);

      	//Notify BotonDown that I was clicked
      	BotonDown.SendMessage("IsClicked");

       	gameObject.SetActive(false);
      }
	}
}
