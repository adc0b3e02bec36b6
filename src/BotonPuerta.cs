/*
 * Drives an Animator through its IsTurn and IsTurnInverse bools, and each IsClicked call swaps
 * which one is set; the public flags mirror the bool that is currently on.
 */
using UnityEngine;

public class BotonPuerta : MonoBehaviour {

	private Animator animator;

		public bool BeginOpen;
		public bool isTurn;
		public bool isTurnInverse;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Awake has already cached the animator, so a door marked BeginOpen can be toggled once here.
	/// </summary>
	void Start () 
	{
		if (BeginOpen == true)
		{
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
		// If both flags start true, neither branch runs and clicking does nothing.
		if(isTurn == false)
	    {
			Turn();
			StopTurnInverse();
			isTurn = true;
			isTurnInverse = false;
	    }
		else if (isTurnInverse == false)
		{
			StopTurn();
			TurnInverse();
			isTurn = false;
			isTurnInverse = true;
		}
	}
}
