/*
 * Pickup that, when a Player-tagged collider enters its trigger, spawns a floating text 1.5 units
 * above itself and sends it the method named in MetodoALlamar with cash, then plays a one-second
 * particle effect and destroys itself.
 */
using UnityEngine;

public class CoinBronzeController : MonoBehaviour
{
    public int cash;
    public GameObject textPoints;
    public ParticleSystem EfectCoin;
    public string MetodoALlamar;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject newTextPoints = Instantiate(textPoints, transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
            newTextPoints.SendMessage(MetodoALlamar, cash);

            ParticleSystem EfectCoinAux = Instantiate(EfectCoin, transform.position, Quaternion.identity);
            Destroy(EfectCoinAux.gameObject, 1);
            Destroy(gameObject);
        }
    }
}
