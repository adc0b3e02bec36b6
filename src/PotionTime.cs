using UnityEngine;

public class PotionTime : MonoBehaviour
{
    private GameObject PositionDestiny;
    public float TimeScale;
    public int TiempoADar;

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.CompareTag("Player"))
        {
            // The time scale is global and stays in effect until PotionTimeCanvas sets it back to
            // 1.
            Time.timeScale = TimeScale;
            // The target is activated before TimeDar because an inactive object gets no message.
            PositionDestiny.SetActive(true);
            PositionDestiny.SendMessage("TimeDar",TiempoADar,SendMessageOptions.RequireReceiver);

            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// This must be called before the player touches the potion.
    /// </summary>
    public void SetPosition(GameObject Position)
    {
        PositionDestiny = Position;
    }
}
