/*
 * Acts as a lock opened by a KeyYellow-tagged collider entering its trigger: plays Open on the
 * separate LetreroAuxSound object, destroys the key, spawns a particle effect removed after two
 * seconds, then deactivates itself.
 */
using UnityEngine;

public class BoxCandadoColor : MonoBehaviour
{
    public ParticleSystem Efect_Candado;
    public GameObject LetreroAuxSound;
    public AudioClip Open;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("KeyYellow"))
        {
            LetreroAuxSound.GetComponent<AudioSource>().clip = Open;
            LetreroAuxSound.GetComponent<AudioSource>().Play();
            Destroy(other.gameObject);
            ParticleSystem EfectAux = Instantiate(Efect_Candado, transform.position, Quaternion.identity);
            Destroy(EfectAux.gameObject, 2.0f);
            gameObject.SetActive(false);
        }
    }
}
