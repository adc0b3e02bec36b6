/*
 * Toggles a clickable cell between two animator states, charging or refunding its points through
 * the scene controller and flashing a points label. Each click alternates: from unturned it sets
 * IsTurn, subtracts cellPoints and shows a red minus label; from turned it sets IsTurnInverse,
 * adds cellPoints back and shows a blue plus label. Awake caches the Animator before Start may
 * click.
 */
using UnityEngine;

public class TurnController : MonoBehaviour
{
    Animator animator;

    public bool BeginOpen;
    public bool isTurn;
    public bool isTurnInverse;

    public int cellPoints;
    public GameObject textPoints;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        if (BeginOpen)
        {
            // A cell that begins open is marked as touched and clicked once, so its cellPoints are
            // already subtracted at start.
            GetComponent<ObjectDetectedClick>().WasTouchTurn = true;
            IsClicked();
        }
    }

    public void Turn()
    {
        animator.SetBool("IsTurn", true);
    }

    public void StopTurn()
    {
        animator.SetBool("IsTurn", false);
    }

    public void TurnInverse()
    {
        animator.SetBool("IsTurnInverse", true);
    }

    public void StopTurnInverse()
    {
        animator.SetBool("IsTurnInverse", false);
    }

    public void IsClicked()
    {
        if (!isTurn)
        {
            Turn();
            StopTurnInverse();
            isTurn = true;
            isTurnInverse = false;
            ControllerScene.controllerScene.ChangeCellPoints(-cellPoints);
            OnTextPoints(false);
        }
        else if (!isTurnInverse)
        {
            StopTurn();
            TurnInverse();
            isTurn = false;
            isTurnInverse = true;
            ControllerScene.controllerScene.ChangeCellPoints(cellPoints);
            OnTextPoints(true);
        }
    }

    void OnTextPoints(bool more)
    {
        if (more)
        {
            textPoints.GetComponent<TextMesh>().color = new Color(0, 0.447f, 1, 1);
            textPoints.GetComponent<TextMesh>().text = "+" + cellPoints;
        }
        else
        {
            textPoints.GetComponent<TextMesh>().color = new Color(0.8117647f, 0.08235294f, 0.01568628f, 1);
            textPoints.GetComponent<TextMesh>().text = "-" + cellPoints;

        }

        textPoints.SetActive(true);
        // Invoke finds OffTextPoints by name, so renaming that method stops the label from hiding.
        Invoke("OffTextPoints", 0.5f);
    }
    void OffTextPoints()
    {
        textPoints.SetActive(false);
    }
}
