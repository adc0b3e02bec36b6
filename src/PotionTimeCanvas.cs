using System.Collections;
using UnityEngine;

public class PotionTimeCanvas : MonoBehaviour
{

    public TextMesh TextTimeLife;
    private int TimeLifeCount;

    public IEnumerator TimeToLife()
    {
        while (TimeLifeCount > 0)
        {
            // This uses scaled time: with a timeScale of 0.5, each half-second step takes one real
            // second.
            yield return new WaitForSeconds(0.5f);
            TimeLifeCount--;
            TextTimeLife.text = "" + TimeLifeCount;

            if (TimeLifeCount == 0)
            {
                Time.timeScale = 1;                
                this.gameObject.SetActive(false);
            }
        }
    }

    public void TimeDar(int Time)
    {
        // The amount is added to the count, so collecting more potions extends the slow-down; a
        // count that had ended starts again.
        TimeLifeCount += Time;
        if (TimeLifeCount == Time)
            StartCoroutine(TimeToLife());
    }
}
