using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Counts the levels started and shows a video ad each time the count reaches cantLevelsForAd.
/// Kept across scenes; later copies destroy their own GameObject.
/// </summary>
public class ControllerVideoAd : MonoBehaviour
{
    public static ControllerVideoAd controllerVideoAd;

    public int cantLevelsForAd;
    int counterAd;

    void Awake()
    {
        if (controllerVideoAd == null)
        {
            controllerVideoAd = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (controllerVideoAd != this)
        {
            Destroy(gameObject);
        }
    }

    public void AddCounterAd(int value)
    {
        counterAd += value;
        if (counterAd >= cantLevelsForAd)
        {
            Advertisement.Show();
            counterAd = 0;
        }
    }
}
