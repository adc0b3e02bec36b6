/*
 * Once after start, waits a random 5 to 10 seconds, then by chance spawns one CofreCoin at a
 * random x between SpawnPosition4[0] and [1], with y and z taken from [2] and [3].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControllerCofreCoins : MonoBehaviour
{
    public GameObject CofreCoin;
    public float[] SpawnPosition4;

    float TimeSpawnCofre;
    public int ProbaSpawn;

    void Start()
    {
        StartCoroutine(SpawnCofre());
    }
    IEnumerator SpawnCofre()
    {
        TimeSpawnCofre = Random.Range(5, 10.0f);
        yield return new WaitForSeconds(TimeSpawnCofre);

        // Determina la probabilidad entre 0 y 99
        int Probability = Random.Range(0, 100);
        // Probability runs 0 to 99 and the test is inclusive, so ProbaSpawn 30 spawns on 31 of 100
        // values; 99 or more always spawns, below 0 never.
        if (Probability <= ProbaSpawn)
        {
            // Determina la posición de spawn
            Vector3 CofreSpawn = new Vector3(Random.Range(SpawnPosition4[0], SpawnPosition4[1]), SpawnPosition4[2], SpawnPosition4[3]);
            // Instancia el cofre en la posicion correspondiente
            Instantiate(CofreCoin, CofreSpawn, Quaternion.identity);
        }else
        {
            yield return null;
        }
    }
}
