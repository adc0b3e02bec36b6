/*
 * After StartCoroutine(GameObject) receives the owning player, shows a per-second countdown of
 * timeLife and turns its x scale to face like that player. It destroys MeParent when the count
 * reaches zero.
 */
using System.Collections;
using UnityEngine;

public class TimeLifeArm : MonoBehaviour
{
    public int timeLife;
    public GameObject MeParent;
    private GameObject ParentPlayer;

    private TextMesh timeLifeText;

    void Awake()
    {
        timeLifeText = GetComponent<TextMesh>();
    }
   
    private void Update()
    {
        // Before an owner is set, the scale is left alone.
        if (ParentPlayer == null)
            return;

        if (ParentPlayer.transform.localScale.x < 0)
        {
            if (this.transform.localScale.x > 0)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x *-1, this.transform.localScale.y, this.transform.localScale.z);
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
    /// <summary>
    /// This overload, named like MonoBehaviour's, stores the owner before the countdown starts.
    /// </summary>
    public void StartCoroutine(GameObject ParentPlayer)
    {
        this.ParentPlayer = ParentPlayer;
        timeLifeText.text = "" + timeLife;
        StartCoroutine(TimeToLife());
    }

    public IEnumerator TimeToLife()
    {
        // With timeLife zero or less, the loop never runs and MeParent is kept; 3 shows 2, 1, 0,
        // then destroys it.
        while (timeLife > 0)
        {
            yield return new WaitForSeconds(1f);
            timeLife--;
            timeLifeText.text = "" + timeLife;

            if (timeLife == 0)
            {
                Destroy(MeParent);
            }
        }
    }
}
