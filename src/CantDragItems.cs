/*
 * Shows how many of one stored item the player owns and hides the draggable item when none are
 * left. The item is picked by matching itemDrag's name against four fixed names, each tied to one
 * LoadAndSave counter. Start sets visibility and the label; ResCantItem decrements the matching
 * counter, saves with Guardar and reruns Start to refresh both.
 */
using UnityEngine;
using UnityEngine.UI;
public class CantDragItems : MonoBehaviour {
	public GameObject itemDrag;
	Text textCantItem;


	void Awake(){
		// Caches the Text on this same object before Start writes to it.
		textCantItem = GetComponent<Text> ();
	}



	void Start () {
		 
		// Visibility is set first; a name matching none of the four leaves both visibility and
		// text untouched.
		CheckItemDrag ();
		if (itemDrag.name == "BookMagicDrag") {
			textCantItem.text = ""+LoadAndSave.loadAndSave.BookMagic;
			return;
		}
		if (itemDrag.name == "ShieldFrontDrag") {
			textCantItem.text = ""+LoadAndSave.loadAndSave.ShielFront;
			return;
		}
		if (itemDrag.name == "ShieldUpDrag") {
			textCantItem.text = ""+LoadAndSave.loadAndSave.ShielUp;
			return;
		}
		if (itemDrag.name == "PotionTimeDrag") {
			textCantItem.text = ""+LoadAndSave.loadAndSave.potionsTime;
			return;
		}
	}

	public void ResCantItem(){
		if (itemDrag.name == "BookMagicDrag") {
			LoadAndSave.loadAndSave.BookMagic--;
			LoadAndSave.loadAndSave.Guardar ();
			// Rerunning Start refreshes the label and hides itemDrag at zero, e.g. BookMagic 1
			// becomes 0 and the item disappears.
			Start ();
		}
		if (itemDrag.name == "ShieldFrontDrag") {
			LoadAndSave.loadAndSave.ShielFront--;
			LoadAndSave.loadAndSave.Guardar ();
			Start ();
		}
		if (itemDrag.name == "ShieldUpDrag") {
			LoadAndSave.loadAndSave.ShielUp--;
			LoadAndSave.loadAndSave.Guardar ();
			Start ();
		}
		if (itemDrag.name == "PotionTimeDrag") {
			LoadAndSave.loadAndSave.potionsTime--;
			LoadAndSave.loadAndSave.Guardar ();
			Start ();
		}	
	}

	void CheckItemDrag(){
		if (itemDrag.name == "BookMagicDrag") {
			if(LoadAndSave.loadAndSave.BookMagic >0)
				itemDrag.SetActive(true);
			else
				itemDrag.SetActive(false);
			return;
		}
		if (itemDrag.name == "ShieldFrontDrag") {
			if(LoadAndSave.loadAndSave.ShielFront >0)
				itemDrag.SetActive(true);
			else
				itemDrag.SetActive(false);
			return;
		}
		if (itemDrag.name == "ShieldUpDrag") {
			if(LoadAndSave.loadAndSave.ShielUp >0)
				itemDrag.SetActive(true);
			else
				itemDrag.SetActive(false);
			return;
		}
		if (itemDrag.name == "PotionTimeDrag") {
			if(LoadAndSave.loadAndSave.potionsTime >0)
				itemDrag.SetActive(true);
			else
				itemDrag.SetActive(false);
			return;
		}
	}
}
