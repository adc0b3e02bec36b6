/*
 * Plays a landing sound on spawn and a crash sound on any non-player hit. On player contact it
 * opens, spawns a coin effect, later spawns a text object holding the coin amount, and destroys
 * itself.
 */
using UnityEngine;

public class CofreCoinOpen : MonoBehaviour {

	 public GameObject TextReference;
	 private int cash;
	public ParticleSystem EfectCoin;


	private Animator animator;

    public AudioClip Open;
    public AudioClip Crash;
    public AudioClip Down;
    void Awake(){
    	animator = GetComponent<Animator>();
    }
	void Start () 
    {
        GetComponent<AudioSource>().clip = Down;
        GetComponent<AudioSource>().Play();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
      if(other.collider.CompareTag("Player"))
      {
        GetComponent<AudioSource>().clip = Open;
        GetComponent<AudioSource>().Play();

      	animator.SetTrigger("ChestOpen");
      	// The integer Range excludes its maximum, so cash is 1 to 15.
      	cash = Random.Range(1, 16);
        // This delay must stay under the 1 s Destroy below, or the pending call is lost.
        Invoke("InstatiateText", 0.8f);
      	ParticleSystem particle = Instantiate(EfectCoin, transform.position, Quaternion.identity);
      	Destroy(particle.gameObject, 1f);
      	Destroy(gameObject, 1f);
      }
      else
      {
        GetComponent<AudioSource>().clip = Crash;
        GetComponent<AudioSource>().Play();
      }
    }

    void InstatiateText()
    {
    	GameObject clone = Instantiate(TextReference, transform.position + new Vector3 (0f, 1.5f, 0f), Quaternion.identity);
		clone.SendMessage("coinBronze", cash);
    }
}
