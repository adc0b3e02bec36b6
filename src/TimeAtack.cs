/*
 * After StartCode, counts timeLife down by one each second on its TextMesh and mirrors its x scale
 * to match ParentPlayer's facing. At zero it sends StopAtack to ParentPlayer and reloads the
 * starting value, so the cycle repeats.
 */
using System.Collections;
using UnityEngine;

public class TimeAtack : MonoBehaviour
{
    public int timeLife;
    public GameObject ParentPlayer;

    private TextMesh timeLifeText;
    public int timelifeinitial;

    void Awake()
    {
        timeLifeText = GetComponent<TextMesh>();
    }
    public void StartCode()
    {
        // The starting value is saved here so each cycle restarts from it.
        timelifeinitial = timeLife;
        timeLifeText.text = "" + timeLife;
        StartCoroutine(TimeToLife());
    }

    private void Update()
    {
        if (ParentPlayer == null)
            return;

        // Only the signs are matched; if ParentPlayer's x is zero, nothing changes.
        if (ParentPlayer.transform.localScale.x < 0)
        {
            if (this.transform.localScale.x > 0)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
            }
        }
        else
            if (ParentPlayer.transform.localScale.x > 0)
        {
            if (this.transform.localScale.x < 0)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

    }

    public IEnumerator TimeToLife()
    {
        while (timeLife > 0)
        {
            yield return new WaitForSeconds(1f);
            timeLife--;
            timeLifeText.text = "" + timeLife;

            if (timeLife == 0)
            {
                ParentPlayer.SendMessage("StopAtack", null, SendMessageOptions.RequireReceiver);
                // Resetting keeps timeLife above zero, so the loop runs again; 3 shows 2, 1, 0,
                // sends StopAtack, then restarts from 3.
                timeLife = timelifeinitial;
            }
        }
    }
}
