/*
 * Drags an item icon with the pointer and, on release, spawns the item in the world at the drop
 * point. Begin-drag turns off camera touch movement and records screen depth and grab offset;
 * OnDrag follows the pointer at z 0; OnEndDrag spawns the item, shows "-1" for one second, snaps
 * the icon back, tells itemTextCantDrag to subtract one and restores camera movement.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DragItems : MonoBehaviour , IBeginDragHandler , IDragHandler , IEndDragHandler {

	/// <summary>
	/// pantalla's z is the icon's screen depth, reused to turn the pointer back into world space;
	/// offset keeps the grab point under the pointer.
	/// </summary>
	Vector3 pantalla, offset;

	MoveToCameraTouch moveToCamera;

	public GameObject item;
	public GameObject itemTextCantDrag;
	public GameObject TextGeneric;
	public GameObject PositionPotionTime;

	public bool Phase;
	public float ratePhase;

	void Awake () {
		moveToCamera = Camera.main.GetComponent<MoveToCameraTouch>();
	}
	Vector3 PositionIni;
	void Start(){
		// The local position at start is where the icon returns after each drop.
		PositionIni = transform.localPosition;
	}
	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		// The main camera may lack MoveToCameraTouch, so this is checked.
		if (moveToCamera != null) {
			moveToCamera.AmSingle = false;
		}
		pantalla = Camera.main.WorldToScreenPoint (transform.position);
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, pantalla.z));


	}

	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
		Vector3 posicionMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, pantalla.z);
		Vector3 posicionObjeto = Camera.main.ScreenToWorldPoint (posicionMouse) + offset;
		transform.position = new Vector3(posicionObjeto.x, posicionObjeto.y, 0);

		// The local z is forced to 0 as well as the world z.
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 0);
	}

	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{
		Vector3 posicionMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, pantalla.z);
		Vector3 posicionObjeto = Camera.main.ScreenToWorldPoint (posicionMouse) + offset;

		if (Phase) {
			// With Phase set, the drop point moves on x by ratePhase.
			posicionObjeto.x += ratePhase;
			
		}
		// The spawned item may ignore SetPosition, but itemTextCantDrag must handle AddItemTotal
		// or Unity logs an error.
		Instantiate(item,posicionObjeto,Quaternion.identity).SendMessage("SetPosition",PositionPotionTime,SendMessageOptions.DontRequireReceiver);
		GameObject tem = Instantiate (TextGeneric, posicionObjeto, Quaternion.identity);
		tem.GetComponent<TextMesh> ().text = "-1";
		Destroy (tem, 1f);
		transform.localPosition = PositionIni;
		itemTextCantDrag.SendMessage ("AddItemTotal",-1,SendMessageOptions.RequireReceiver);
		if (moveToCamera != null) {
			moveToCamera.AmSingle = true;
		}
	}

	#endregion
}
