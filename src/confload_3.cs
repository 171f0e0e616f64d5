using UnityEngine;

/// <summary>
/// Confetti: plays the ParticleSystem of its own object.
/// </summary>
public class confload_3 : MonoBehaviour {

	public void Conf_on_3 ()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
