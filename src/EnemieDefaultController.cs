/*
 * Drives an enemy along the x axis at a signed Speed each physics step, turning it around and
 * mirroring its sprite when it touches any of the listed tags, and sending a player it hits an
 * IsDestroyByDead message. The public Jump and Portal methods override its motion or position, and
 * Dead spawns a particle effect destroyed after one second before removing the enemy.
 */
using UnityEngine;

public class EnemieDefaultController : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Speed;
    public ParticleSystem DeadPS;
    public float forceJump;
 
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Resetting rotation every step keeps collisions from tipping the body over.
        transform.localRotation = Quaternion.identity;
        // Only x is overwritten, so gravity and jump impulses still shape the vertical motion.
        rb.velocity = new Vector2(Speed, rb.velocity.y);
    }

    public void Jump(float chanceForceInX)
    {
        // Clearing velocity first makes each jump the same size, whatever the enemy was doing.
        rb.velocity = Vector2.zero; 
        // The horizontal push takes Speed's sign, so the jump goes the way the enemy faces;
        // forceJump 300, chanceForceInX 2 and Speed -3 give (-450, 300).
        rb.AddForce(new Vector2(forceJump/chanceForceInX*Speed, forceJump));
    }
    public void Portal(Vector3 positionFinish)
    {
        // Offsets the exit in the facing direction; Speed 2 places the enemy 1.5 units right of
        // positionFinish.
        transform.position = positionFinish + Vector3.right * Speed * 0.75f ;
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.CompareTag ("Obstacle") ||other.collider.CompareTag ("EnemieM") ||other.collider.CompareTag ("Shield_Front") ||other.collider.CompareTag ("Shield_Up") || other.collider.CompareTag ("KeyYellow")||other.collider.CompareTag ("BookMagic")||other.collider.CompareTag ("Ground_Incli"))
        {
            Speed *= -1;
            // Negating x scale mirrors the sprite to match the reversed Speed.
            transform.localScale =  new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        if (other.collider.CompareTag("Player"))
        {
            other.collider.SendMessage("IsDestroyByDead");
 
        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Trigger colliders tagged this way turn the enemy without any physical contact.
        if (other.CompareTag ("EnemieObstacle") )
        {
            Speed *= -1;
            transform.localScale =  new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
       
    }

    public void Dead()
    {
        var DeadPsV = Instantiate(DeadPS, transform.position, Quaternion.identity);
        Destroy(DeadPsV.gameObject, 1f);
        Destroy(gameObject);
    }

}
