using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level clock: disabled until the level intro enables it, then counts timeLevel seconds down in
/// its Text. At 0 the level ends as time up.
/// </summary>
public class timeCanvas : MonoBehaviour
{
    public int timeLevel;
    // What the time left is worth at the end of the level: the seconds left.
    public int timePoints;

    Text timeText;

    void Awake()
    {
        timeText = GetComponent<Text>();
    }
    void Start()
    {
        // Started by name, so that ControllerScene can stop it by name.
        StartCoroutine("StartTime");
    }
    IEnumerator StartTime()
    {
        timePoints = timeLevel;
        timeText.text = string.Empty + timePoints;
        while (timePoints > 0)
        {
            // Game time: pause and the x2/x4 speeds apply.
            yield return new WaitForSeconds(1f);
            timePoints--;
            timeText.text = string.Empty + timePoints;
        }
        ControllerScene.controllerScene.CheckFinishGame("timeOverflow");
    }
}
