/*
 * Floating score label spawned by pickups. One of coinStart, pointsPlayer, coinBronze or
 * CellPoints is sent to it to set the amount, sound, colour, size and destination. After a
 * one-second wait it moves toward that destination each frame. On arrival it hands points, cash
 * and CellPointsCant to ControllerScene and destroys itself; amounts that no handler set stay
 * zero.
 */
using UnityEngine;

public class prefabTextPoints : MonoBehaviour
{
    public Vector3 positionScore;
    public Vector3 positionCoinBronze;
    public Vector3 positionCellPoints;
    public float speed;

    public AudioClip Coin;
    public AudioClip CoinStart;

    int points;
    int cash;
    int CellPointsCant;
    float positionZInitial;
    bool timeForInit = false;

    TextMesh MeText;
    Vector3 positionDestiny;

    void Awake()
    {
        MeText = GetComponent<TextMesh>();
    }
    void Start()
    {
        // BoolTrue sets timeForInit after one second, holding the label at its spawn point until
        // then.
        Invoke("BoolTrue", 1.0f);
    }
    void Update()
    {
        if (timeForInit)
        {
            transform.position = Vector3.MoveTowards(transform.position, positionDestiny, speed * Time.deltaTime);
            // Exact equality is reached because MoveTowards returns the target itself once it is
            // within one step.
            if (transform.position == positionDestiny)
            {
                ControllerScene.controllerScene.AddPoints(points);
                ControllerScene.controllerScene.AddCash(cash);
                ControllerScene.controllerScene.ChangeCellPoints(CellPointsCant);
                Destroy(gameObject);
            }
        }
    }
    void BoolTrue()
    {
        timeForInit = true;
    }
    public void coinStart(float[] ReferenceCoin)
    {
        GetComponent<AudioSource>().clip = CoinStart;
        GetComponent<AudioSource>().volume = 0.5f;
        GetComponent<AudioSource>().Play();
        // ReferenceCoin[0] is truncated to int points, so 12.7 gives 12; entries 1 to 3 are the
        // RGB colour.
        points = (int)ReferenceCoin[0];
        positionDestiny = positionScore;
        MeText.color = new Color(ReferenceCoin[1], ReferenceCoin[2], ReferenceCoin[3]);
        MeText.fontSize = 70;
        MeText.text = "+" + points;
    }
    public void pointsPlayer(int points)
    {
        GetComponent<AudioSource>().clip = Coin;
        GetComponent<AudioSource>().volume = 1.0f;
        GetComponent<AudioSource>().Play();
        this.points = points;
        positionDestiny = positionScore;
        MeText.color = Color.blue;
        MeText.fontSize = 60;
        MeText.text = "+" + points;
    }
    public void coinBronze(int cash)
    {
        GetComponent<AudioSource>().clip = Coin;
        GetComponent<AudioSource>().volume = 1.0f;
        GetComponent<AudioSource>().Play();
        this.cash = cash;
        positionDestiny = positionCoinBronze;
        MeText.color = new Color(0.6226415f, 0.4431373f, 0.2196078f);
        MeText.fontSize = 50;
        MeText.text = "+" + cash;
    }

    public void CellPoints(int CellPointsCant)
    {
        GetComponent<AudioSource>().clip = Coin;
        GetComponent<AudioSource>().volume = 1.0f;
        GetComponent<AudioSource>().Play();
        // Doubles this instance's speed so cell points travel twice as fast; a second call would
        // double it again.
        speed *= 2;
        this.CellPointsCant = CellPointsCant;
        positionDestiny = positionCellPoints;
        MeText.color = new Color(0.6226415f, 0.4431373f, 0.2196078f);
        MeText.fontSize = 50;
        MeText.text = "+" + CellPointsCant;
    }
}
