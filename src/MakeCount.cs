using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the object tagged "Blocks": every hazard sets GameOver to -1 when it ends the round, and the
/// Insect writes its answer into T2.
/// </summary>
public class MakeCount : MonoBehaviour {

	public int GameOver;
	public Text T2;
}
