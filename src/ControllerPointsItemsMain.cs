/*
 * Keeps one static instance that shows pointsBuildSecond as "= n" in pointsSecondTxt;
 * ChangeCellPoints adds to the count and refreshes the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerPointsItemsMain : MonoBehaviour
{
    public Text pointsSecondTxt;

    public int pointsBuildSecond;

    public static ControllerPointsItemsMain controllerPointsItemsMain;

    private void Awake()
    {
        // The first instance to wake becomes the shared one; any later copy destroys its whole
        // GameObject.
        if (controllerPointsItemsMain == null)
        {
            controllerPointsItemsMain = this;
        }
        else if (controllerPointsItemsMain != this)
        {
            Destroy(gameObject);
        }
    }
	void Start () {
        pointsSecondTxt.text = "= " + pointsBuildSecond;
	}
    public void ChangeCellPoints(int value)
    {
        pointsBuildSecond += value;
        pointsSecondTxt.text = "= " + pointsBuildSecond;
    }
}
