/*
 * A shield that SetParent attaches to a player and that, from then on, bounces its owner on enemy
 * or player hits. SetParent works only once, guarded by WasTouch, and starts the ChildText
 * countdown with the owner as argument; until it runs, collisions do nothing.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
    private GameObject ParentPlayer;
    public GameObject ChildText;
    public AudioClip Impact;
    private bool WasTouch;

    private Quaternion RotationIni;
    void Awake()
    {
        RotationIni = this.transform.rotation;
    }

    void Update()
    {
        if (this.transform.localScale.x > 0)
        {
            return;
        }
        else
        {
            this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
        }
    }

    public void SetParent(GameObject[] gameObjects)
    {
        // Later calls are ignored, so the shield keeps its first owner.
        if (WasTouch)
            return;

        // gameObjects[0] is the attach point and gameObjects[1] the owner, so the array needs at
        // least two elements.
        this.gameObject.transform.parent = gameObjects[0].transform;
        this.transform.position = gameObjects[0].transform.position;
        this.transform.localRotation = RotationIni;
        ParentPlayer = gameObjects[1];
        Destroy(GetComponent<Rigidbody2D>());
        Destroy(GetComponentInChildren<ParticleSystem>());
        // TimeLifeArm defines a StartCoroutine method taking the owner, which this message can
        // reach.
        ChildText.SendMessage("StartCoroutine", ParentPlayer);
        WasTouch = true;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // EnemieS and EnemieM hits bounce the owner once the shield has been picked up; before
        // that there is no owner.
        if (WasTouch && (other.collider.CompareTag("EnemieS") || other.collider.CompareTag("EnemieM")))
        {
            ParentPlayer.SendMessage("ChangeOrientation", null, SendMessageOptions.RequireReceiver);

            GetComponent<AudioSource>().clip = Impact;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            if (WasTouch && other.collider.CompareTag("Player"))
            {
                // Hitting another player flips both that player and the owner.
                other.collider.SendMessage("ChangeOrientation", null, SendMessageOptions.RequireReceiver);
                ParentPlayer.SendMessage("ChangeOrientation", null, SendMessageOptions.RequireReceiver);

                GetComponent<AudioSource>().clip = Impact;
                GetComponent<AudioSource>().Play();
            }
        }

    }
}
