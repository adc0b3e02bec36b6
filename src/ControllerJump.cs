/*
 * Bouncer: when a Player- or EnemieM-tagged collider hits it, plays EfectJump, sends Jump with
 * forceJump to that object, and fires the IsJump trigger on the Animator found on this object or a
 * parent.
 */
using UnityEngine;

public class ControllerJump : MonoBehaviour
{
    Animator animator;

    public AudioClip EfectJump;
    public float forceJump = 1.0f;

    void Awake()
    {
        animator = GetComponentInParent<Animator>();
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.CompareTag("Player") || other.collider.CompareTag("EnemieM"))
        {
            GetComponent<AudioSource>().clip = EfectJump;
            GetComponent<AudioSource>().Play();
            other.collider.gameObject.SendMessage("Jump", forceJump);
            animator.SetTrigger("IsJump");
        }
    }
}
