/*
 * Moves a 2D character that walks on its own once clicked: FixedUpdate sets its tilt and drives
 * its horizontal velocity from speed. Collision tags decide sliding, tilting, reversing, item
 * pickup and attack. Other objects drive it through public calls for jumps, portals, finishing and
 * death. It keeps ControllerScene.cantPlayers in step by incrementing it in Start and decrementing
 * it on finish or death, each decrement followed by CheckFinishGame.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
   Rigidbody2D rb;
   Animator animator;
   /// <summary>
   /// While false, FixedUpdate leaves the velocity to physics; clicks, contact with another player,
   /// and landing after SaltarinAction set it true.
   /// </summary>
   public bool IsClicked;
   bool isSlide;
   /// <summary>
   /// These tilt flags are set by "Inc_Up_Positive" and "Inc_Up_Negative" contacts and cleared by
   /// any "Ground" contact.
   /// </summary>
   bool RotationBoolPositive;
   bool RotationBoolNegative;

   /// <summary>
   /// Makes the death path run once, so cantPlayers drops only one time even if several kill calls
   /// arrive.
   /// </summary>
   bool WasKill;
   public float GradosARotar;
   public GameObject textPoints;

   [Header("EFECTS_SOUNDS")]
   public AudioClip Hit;
   public AudioClip Dead;
   public AudioClip SlideEfect;

   [Header("Slides")]
   public ParticleSystem smoke_slide;
   public ParticleSystem dead_Player;

   [Header("Dynamics")]
   public float speed;
   public float forceJump;
   public bool JumpSpeed;

   public float timeDestroy;
   public int points;
   public float rateTimeTouchPlayer;

   [Header("Portals")]
   public float timeReactivePortal;

   [Header("ItemsWapons")]
   public GameObject Shield_Front_Position;
   public GameObject Shield_Up_Position;
   public GameObject KeyPosition;
   public GameObject EfectAtack;

   void Awake()
   {
      rb = GetComponent<Rigidbody2D>();
      animator = GetComponent<Animator>();
   }
   void Start()
   {
      ControllerScene.controllerScene.cantPlayers += 1;
   }

   void FixedUpdate()
   {
      // While sliding, rotation is left to physics. Otherwise a tilt flag sets plus or minus
      // GradosARotar degrees around z, with positive taking precedence, and no flag resets the
      // rotation to upright.
      if (!RotationBoolPositive && !RotationBoolNegative && !isSlide)
      {
         transform.localRotation = Quaternion.identity;
      }
      else if (!isSlide)
      {
         if (RotationBoolPositive)
         {
            transform.localRotation = Quaternion.Euler(0f, 0f, GradosARotar);
         }
         else if (RotationBoolNegative)
         {
            transform.localRotation = Quaternion.Euler(0f, 0f, -GradosARotar);
         }
      }


      if (IsClicked && !isSlide)
      {
         // Move Player
         rb.velocity = new Vector2(speed, rb.velocity.y);

         // Animator Walking Forward 
         animator.SetBool("IsWalk", true);
      }
   }
   void OnCollisionEnter2D(Collision2D other)
   {
      if (other.collider.CompareTag("Ground"))
      {
         isSlide = false;
         RotationBoolNegative = false;
         RotationBoolPositive = false;
         smoke_slide.gameObject.SetActive(false);
         animator.SetBool("IsSlide", false);

         // JumpSpeed is set by SaltarinAction, which also clears IsClicked, so touching ground
         // again restores walking.
         if (JumpSpeed)
         {
            IsClicked = true;
            JumpSpeed = false;
         }
      }

      if (other.collider.CompareTag("Obstacle"))
      {
         GetComponent<AudioSource>().clip = Hit;
         GetComponent<AudioSource>().volume = .2f;
         GetComponent<AudioSource>().Play();
         ChangeOrientation();
         smoke_slide.gameObject.SetActive(false);
      }
      else if (other.collider.CompareTag("Obstacle_offSound"))
      {
         ChangeOrientation();
         smoke_slide.gameObject.SetActive(false);
      }

      if (other.collider.CompareTag("Player"))
      {
         GetComponent<AudioSource>().clip = Hit;
         GetComponent<AudioSource>().volume = .2f;
         GetComponent<AudioSource>().Play();

         // Each player reverses after its own random delay between 0.08 and rateTimeTouchPlayer
         // seconds; a player that was still idle starts walking.
         Invoke("ChangeOrientation", Random.Range(.08f, rateTimeTouchPlayer));
         smoke_slide.gameObject.SetActive(false);
         IsClicked = true;
      }

      if (other.collider.CompareTag("Ground_Incli"))
      {
         GetComponent<AudioSource>().clip = SlideEfect;
         GetComponent<AudioSource>().volume = .5f;
         GetComponent<AudioSource>().Play();

         isSlide = true;
         smoke_slide.gameObject.SetActive(true);

         animator.SetBool("IsSlide", true);
      }

      if (other.collider.CompareTag("Shield_Front"))
      {
         GetComponent<AudioSource>().clip = Hit;
         GetComponent<AudioSource>().volume = .2f;
         GetComponent<AudioSource>().Play();

         // The item receives a two-element array through the SetParent message: the anchor on this
         // player first, then the player itself.
         GameObject[] finishAndPlayer = {Shield_Front_Position, this.gameObject};
         other.collider.gameObject.SendMessage("SetParent", finishAndPlayer);
      }
      else if (other.collider.CompareTag("Shield_Up"))
      {
         GetComponent<AudioSource>().clip = Hit;
         GetComponent<AudioSource>().volume = .2f;
         GetComponent<AudioSource>().Play();

         GameObject[] finishAndPlayer = {Shield_Up_Position, this.gameObject};
         other.collider.gameObject.SendMessage("SetParent", finishAndPlayer);
      }
      else if (other.collider.CompareTag("KeyYellow"))
      {
         GetComponent<AudioSource>().clip = Hit;
         GetComponent<AudioSource>().volume = .2f;
         GetComponent<AudioSource>().Play();

         GameObject[] finishAndPlayer = {KeyPosition, this.gameObject};
         other.collider.gameObject.SendMessage("SetParent", finishAndPlayer);
      }
      else if (other.collider.CompareTag("BookMagic"))
      {
         Destroy(other.collider.gameObject);

         // Another book picked up mid-attack extends the attack: with timelifeinitial 5 and 2
         // seconds left, timeLife becomes 7.
         if (animator.GetBool("IsAtack"))
         {
            EfectAtack.GetComponentInChildren<TimeAtack>().timeLife += EfectAtack.GetComponentInChildren<TimeAtack>().timelifeinitial;
         }
         else if (!animator.GetBool("IsAtack"))
         {
            animator.SetBool("IsAtack", true);
            EfectAtack.SetActive(true);
            EfectAtack.GetComponentInChildren<TimeAtack>().StartCode();
         }
      }

      if (other.collider.CompareTag("Inc_Up_Positive"))
      {
         RotationBoolPositive = true;
      }
      if (other.collider.CompareTag("Inc_Up_Negative"))
      {
         RotationBoolNegative = true;
      }
   }
   public void GradosTurn(float gradosTurn)
   {
      GradosARotar = gradosTurn;
   }
   public void Jump(float chanceForceInX)
   {
      // Zero for all velocities
      rb.velocity = Vector2.zero;

      // Animator with velocity
      rb.AddForce(new Vector2((forceJump / chanceForceInX) * speed, forceJump * chanceForceInX));

      // Bool Is Jump;
      animator.SetTrigger("IsJump");
   }
   public void SaltarinAction(float[] ForceJump)
   {
      JumpSpeed = true;
      // Zero for all velocities
      rb.velocity = Vector2.zero;
      rb.AddForce(Vector2.zero);
      // Clearing IsClicked stops FixedUpdate from overwriting x velocity during the flight.
      IsClicked = false;

      // Animator with velocity
      rb.AddForce(new Vector2(forceJump * ForceJump[0] * speed, forceJump * ForceJump[1]));

      // Bool Is Jump;
      animator.SetTrigger("IsJump");
   }
   public void Portal(Vector3 positionFinish)
   {
      transform.position = positionFinish;
   }
   void ChangeOrientation()
   {
      // Negating speed and the x scale together keeps the walking direction and sprite facing
      // matched.
      speed *= -1;
      transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
   }

   public void FinishDoor()
   {
      // Spawns the points label 1.5 units above the player and passes it the points value through
      // a "pointsPlayer" message.
      Instantiate(textPoints, transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity).SendMessage("pointsPlayer", points);
      // No movement
      IsClicked = false;
      rb.velocity = Vector2.zero;

      // Animator Stop Forward 
      animator.SetBool("IsFinish", true);

      // The kinematic body and removed collider stop further physics and collisions while the
      // finish animation plays until the delayed Destroy.
      GetComponent<Rigidbody2D>().isKinematic = true;
      Destroy(GetComponent<Collider2D>());

      ControllerScene.controllerScene.cantPlayers -= 1;
      ControllerScene.controllerScene.CheckFinishGame();

      Destroy(gameObject, timeDestroy);
   }

   public void DestroyPlayer()
   {
      if (WasKill)
      {
         return;
      }
      // This decrement and CheckFinishGame run before WasKill is set; the early return above still
      // blocks any repeat call.
      ControllerScene.controllerScene.cantPlayers -= 1;
      ControllerScene.controllerScene.CheckFinishGame();
      WasKill = true;
      Destroy(gameObject, 1);
   }

   public void IsDestroyByDead()
   {
      if (WasKill)
      {
         return;
      }

      GetComponent<AudioSource>().clip = Dead;
      GetComponent<AudioSource>().volume = .2f;
      GetComponent<AudioSource>().Play();

      // AnimationDestroyDead can also be called directly for a death without this sound.
      AnimationDestroyDead();
   }

   public void AnimationDestroyDead()
   {
      if (WasKill)
      {
         return;
      }

      IsClicked = false;
      rb.velocity = Vector2.zero;

      // Animator To Dead
      animator.SetTrigger("IsDead");

      GetComponent<Rigidbody2D>().isKinematic = true;

      // Particulas

      ParticleSystem smokedead = Instantiate(dead_Player, transform.position - Vector3.forward, Quaternion.identity);
      Destroy(smokedead.gameObject, 1.2f);

      DestroyPlayer();
   }

   /// <summary>
   /// Clears the animator flag that the BookMagic branch checks, so the next book starts a fresh
   /// attack.
   /// </summary>
   public void StopAtack()
   {
      animator.SetBool("IsAtack", false);
      EfectAtack.SetActive(false);
   }
}
