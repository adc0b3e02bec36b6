/*
 * Level exit: when a Player-tagged collider enters, plays Salvar, shows a two-second particle
 * effect at the door's position with z minus one, and sends FinishDoor to the player object.
 */
using UnityEngine;

public class finishDoorController : MonoBehaviour
{
    public ParticleSystem efect_finish;

    public AudioClip Salvar;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GetComponent<AudioSource>().clip = Salvar;
            GetComponent<AudioSource>().Play();

            ParticleSystem ParticleAux = Instantiate(efect_finish, transform.position - Vector3.forward, Quaternion.identity);
            Destroy(ParticleAux.gameObject, 2.0f);
            other.gameObject.SendMessage("FinishDoor");
        }
    }
}
