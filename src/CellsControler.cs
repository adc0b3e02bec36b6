/*
 * Adds nothing to CoinBronzeController; its pickup behaviour is reused as it stands.
 */
using UnityEngine;

public class CellsControler : CoinBronzeController
{
}
