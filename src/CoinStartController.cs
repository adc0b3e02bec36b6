/*
 * On contact with a Player-tagged collider, spawns a floating text above itself, passes it
 * ReferenceCoin through coinStart, shows a one-second particle effect and destroys itself.
 */
using UnityEngine;

public class CoinStartController : MonoBehaviour
{
    public GameObject textPoints;
    public ParticleSystem EfectCoin;

    /// <summary>
    /// coinStart reads this as points, red, green, blue, so it needs at least four entries.
    /// </summary>
    public float[] ReferenceCoin;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject newTextPoints = Instantiate(textPoints, transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
            newTextPoints.SendMessage("coinStart", ReferenceCoin);

            ParticleSystem EfectCoinAux = Instantiate(EfectCoin, transform.position, Quaternion.identity);
            Destroy(EfectCoinAux.gameObject, 1);
            Destroy(gameObject);
        }
    }
}
