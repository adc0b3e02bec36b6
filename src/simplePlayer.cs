/*
 * Walks a character continuously at speed and keeps it upright. On hitting an "Obstacle" or
 * "Player" it reverses its speed and flips its sprite. An optional TextMarco object is shown while
 * the x scale is positive and hidden while it is negative.
 */
using UnityEngine;

public class simplePlayer : MonoBehaviour
{
   public float speed;

   Rigidbody2D rb;
   Animator animator;

   public GameObject TextMarco;

   void Awake()
   {
      rb = GetComponent<Rigidbody2D>();
      animator = GetComponent<Animator>();
   }
   void Update()
   {
      transform.localRotation = Quaternion.identity;

      // Move Player
      rb.velocity = new Vector2(speed, rb.velocity.y);

      // Animator Walking Forward 
      animator.SetBool("IsWalk", true);

      // A zero x scale matches neither check, so TextMarco keeps its previous state.
      if (TextMarco != null)
      {
         if (transform.localScale.x < 0)
         {
            TextMarco.SetActive(false);
         }
      }
      if (TextMarco != null)
      {
         if (transform.localScale.x > 0)
         {
            TextMarco.SetActive(true);
         }
      }
   }
   void OnCollisionEnter2D(Collision2D other)
   {
      if (other.collider.CompareTag("Obstacle") || other.collider.CompareTag("Player"))
      {
         speed *= -1;
         transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
      }
   }
}
