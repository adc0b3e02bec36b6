/*
 * Lock opened by a KeyYellow-tagged collider: plays Open on LetreroAuxSound, destroys the key,
 * spawns a two-second particle effect, hides itself and activates DoorOpen. While a Player-tagged
 * collider is inside the trigger, ReferenceToKey is shown, and it is hidden again when that
 * collider leaves.
 */
using UnityEngine;

public class CandadoController : MonoBehaviour
{
    public ParticleSystem Efect_Candado;
    public GameObject DoorOpen, ReferenceToKey;
    public GameObject LetreroAuxSound;
    public AudioClip Open;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("KeyYellow"))
        {
            LetreroAuxSound.GetComponent<AudioSource>().clip = Open;
            LetreroAuxSound.GetComponent<AudioSource>().Play();
            Destroy(other.gameObject);
            ParticleSystem EfectAux = Instantiate(Efect_Candado, transform.position, Quaternion.identity);
            Destroy(EfectAux.gameObject, 2.0f);
            gameObject.SetActive(false);
            DoorOpen.SetActive(true);
        }
        if (other.CompareTag("Player"))
        {
            ReferenceToKey.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            ReferenceToKey.SetActive(false);
        }
    }
}
