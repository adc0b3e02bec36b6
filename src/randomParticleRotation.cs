/*
 * On each enable, adds a random 0–360 degree turn around every selected local axis, so repeated
 * enables accumulate rotation.
 */
using UnityEngine;

public class randomParticleRotation : MonoBehaviour
{
    public bool x, y, z;

    void OnEnable()
    {
        if (x)
            transform.localEulerAngles += new Vector3(Random.value * 360, 0f, 0f);
        if (y)
            transform.localEulerAngles += new Vector3(0f, Random.value * 360, 0f);
        if (z)
            transform.localEulerAngles += new Vector3(0f, 0f, Random.value * 360);
    }


}
