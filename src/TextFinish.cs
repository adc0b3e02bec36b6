/*
 * Shows an end-of-level message picked by whichever public method is called: Nothing, First,
 * Second, Third or Awesome. Each one first moves the text to the given position, then chooses the
 * Spanish or English string set in the Inspector. The language is read from LoadAndSave once in
 * Start, so a later change is not seen. A call made before Start finds no language and leaves the
 * text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFinish : MonoBehaviour
{
    string idiomaActual;
    Text TextForSituation;

    [Header("For Nothing start")]
    public string NothingSpanish;
    public string NothingEnglish;
    [Header("For win 1 start")]
    public string FirtsSpanish;
    public string FirtsEnglish;
    [Header("For win 2 start")]
    public string SecondSpanish;
    public string SecondEnglish;
    [Header("For win 3 start")]
    public string ThirdSpanish;
    public string ThirdEnglish;
    [Header("For total points")]
    public string AwesomeSpanish;
    public string AwesomeEnglish;

    void Awake()
    {
        TextForSituation = GetComponent<Text>();
    }
    void Start()
    {
        idiomaActual = LoadAndSave.loadAndSave.IdiomaActual;
    }
    public void Nothing(Vector2 Position)
    {
        PositionNew(Position);
        // Any language other than Spanish or English leaves the previous text in place.
        if (idiomaActual == "Spanish")
        {
            TextForSituation.text = NothingSpanish;
        }else if(idiomaActual == "English")
        {
            TextForSituation.text = NothingEnglish;
        }
    }
    public void First(Vector2 Position)
    {
        PositionNew(Position);
        if (idiomaActual == "Spanish")
        {
            TextForSituation.text = FirtsSpanish;
        }
        else if (idiomaActual == "English")
        {
            TextForSituation.text = FirtsEnglish;
        }
    }
    public void Second(Vector2 Position)
    {
        PositionNew(Position);
        if (idiomaActual == "Spanish")
        {
            TextForSituation.text = SecondSpanish;
        }
        else if (idiomaActual == "English")
        {
            TextForSituation.text = SecondEnglish;
        }
    }
    public void Third(Vector2 Position)
    {
        PositionNew(Position);
        if (idiomaActual == "Spanish")
        {
            TextForSituation.text = ThirdSpanish;
        }
        else if (idiomaActual == "English")
        {
            TextForSituation.text = ThirdEnglish;
        }
    }
    public void Awesome(Vector2 Position)
    {
        PositionNew(Position);
        if (idiomaActual == "Spanish")
        {
            TextForSituation.text = AwesomeSpanish;
        }
        else if (idiomaActual == "English")
        {
            TextForSituation.text = AwesomeEnglish;
        }
    }
    void PositionNew(Vector2 Position)
    {
        // x and y are set as local coordinates, while z is copied from the current world position.
        transform.localPosition = new Vector3(Position.x,Position.y,transform.position.z);
    }
}
