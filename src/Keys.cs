/*
 * Keeps the object's x scale non-negative each frame and, through SetParent, attaches it to the
 * first object of a given array at that object's position.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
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
            // A negative x is mirrored to positive; an x of exactly zero stays zero.
            this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
        }
    }

    public void SetParent(GameObject[] gameObjects)
    {
        this.transform.localRotation = RotationIni;
        this.gameObject.transform.parent = gameObjects[0].transform;
        this.transform.position = gameObjects[0].transform.position;
        this.transform.localRotation = RotationIni;
        // Without the Rigidbody2D, physics no longer moves the object apart from its new parent.
        Destroy(GetComponent<Rigidbody2D>());
        Destroy(GetComponentInChildren<ParticleSystem>());
        GetComponent<CapsuleCollider2D>().isTrigger = true;
    }

}
