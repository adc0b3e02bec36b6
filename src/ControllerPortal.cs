/*
 * Spinning portal: a Player or EnemieM entering plays PortalSound and a one-second effect, but
 * only a Player-tagged object is sent Portal with a destination.
 */
using UnityEngine;

public class ControllerPortal : MonoBehaviour
{
    public float RateRotation;
    public GameObject portal_receiver;
    public ParticleSystem InPortal;

    public AudioClip PortalSound;

    public Vector3 DesfaseExitPortal;
    Vector3 positionReceiver;

    void Start()
    {
        // Read once, so moving the receiver afterwards does not change the destination.
        positionReceiver = portal_receiver.transform.position;
    }
    void Update()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * RateRotation);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") || other.CompareTag("EnemieM"))
        {
            GetComponent<AudioSource>().clip = PortalSound;
            GetComponent<AudioSource>().Play();
            ParticleSystem efect = Instantiate(InPortal, transform.position - Vector3.forward, Quaternion.identity);
            Destroy(efect.gameObject, 1.0f);

            if (other.CompareTag("Player"))
            {
                // The offset scales with the player's speed: with DesfaseExitPortal (1,0,0) and
                // speed 5, the target is the receiver position plus (5,0,0).
                other.gameObject.SendMessage("Portal", positionReceiver + DesfaseExitPortal * other.gameObject.GetComponent<PlayerController>().speed);
            }
        }
    }
}
