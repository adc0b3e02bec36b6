/*
 * Particle hits on EnemieM-tagged objects send them Dead, which must have a receiver.
 */
using UnityEngine;

public class AtackParticle : MonoBehaviour
{
    void OnParticleCollision(GameObject other)
    {
        if (other.CompareTag("EnemieM"))
        {
            other.SendMessage("Dead", null, SendMessageOptions.RequireReceiver);
        }
    }

}
