/*
 * Each physics step mirrors MeTurn's WasTouchTurn flag onto whether MeCollider is active.
 */
using UnityEngine;

public class CheckTurn : MonoBehaviour {
	public GameObject MeTurn;
	public GameObject MeCollider;
	
	void FixedUpdate () {
		if (MeTurn.GetComponent<ObjectDetectedClick> ().WasTouchTurn) {
			MeCollider.SetActive (true);
		} else {
			MeCollider.SetActive (false);
		}
	}

}
